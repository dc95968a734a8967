/*
 * Stores the log handed to its constructor; it has no other state.
 */
using AbLog.Commons.Interfaces;

namespace CleverBuy.Model
{
    public class CleverBuyManager
    {
        private readonly IAbLog _log;

        public CleverBuyManager(IAbLog log)
        {
            _log = log;
        }
    }
}
