using AbDefault.ViewModel.ViewModels;
using AbLog.Commons.Interfaces;
using CleverBuy.Model;

namespace CleverBuy.ViewModel.ViewModels
{
    public class CleverBuyTrialRunningScreenViewModel : TrialRunningScreenViewModel
    {
        private readonly CleverBuyTrialScreenParameter _parameter;

        #region Labels
        /// <summary>
        /// Read from the parameter on each get, never cached here.
        /// </summary>
        public int MaxStarts
        {
            get { return _parameter.MaxStarts; }
        }

        public int StartsLeft
        {
            get { return _parameter.StartsLeft; }
        }
        #endregion

        /// <summary>
        /// Keeps the concrete parameter so the CleverBuy-only start counts stay readable; the base
        /// receives the same object as a TrialScreenParameter.
        /// </summary>
        public CleverBuyTrialRunningScreenViewModel(CleverBuyTrialScreenParameter parameter, IAbLog log) : base(parameter, log)
        {
            _parameter = parameter;
        }
    }
}
