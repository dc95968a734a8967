using AbCommons.ViewModels;
using AbLog.Commons.Interfaces;

namespace CleverBuy.ViewModel.ViewModels
{
    /// <summary>
    /// Hands the browser view models of the root view model on to the main view's rows.
    /// </summary>
    public class MainViewViewModel : BaseViewModel
    {
        private readonly IAbLog _log;

        public BrowserViewModel GoogleChromeBrowserViewModel { get; }
        public BrowserViewModel OperaBrowserViewModel { get; }

        public MainViewViewModel(CleverBuyBaseViewModel baseViewModel, IAbLog log)
        {
            _log = log;
            GoogleChromeBrowserViewModel = baseViewModel.GoogleChromeBrowserViewModel;
            OperaBrowserViewModel = baseViewModel.OperaBrowserViewModel;
        }
    }
}
