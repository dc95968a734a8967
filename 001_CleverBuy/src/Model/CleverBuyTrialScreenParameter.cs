using System;
using AbDefault.Model.TrialScreen;

namespace CleverBuy.Model
{
    public class CleverBuyTrialScreenParameter : TrialScreenParameter
    {
        public int MaxStarts { get; }

        /// <summary>
        /// MaxStarts less the starts counted so far, never below 0.
        /// </summary>
        public int StartsLeft { get; }

        public CleverBuyTrialScreenParameter(int maxStarts, int startsCounted)
        {
            MaxStarts = maxStarts;
            StartsLeft = Math.Max(0, maxStarts - startsCounted);
        }
    }
}
