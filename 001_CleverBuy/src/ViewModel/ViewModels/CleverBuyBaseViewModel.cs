/*
 * Root view model that creates and holds the manager and the child view models, passing them one
 * shared log. The order of construction matters: the tutorial view model exists before the main
 * window view model that receives it. The main view view model is created last and receives this
 * instance, so every other property is already set when it reads them.
 */
using AbCommons.ViewModels;
using AbLog.Commons.Interfaces;
using CleverBuy.Model;

namespace CleverBuy.ViewModel.ViewModels
{
    public class CleverBuyBaseViewModel : BaseViewModel
    {
        private readonly IAbLog _log;
        public CleverBuyManager CleverBuyManager { get; private set; }
        public BrowserViewModel GoogleChromeBrowserViewModel { get; private set; }
        public BrowserViewModel OperaBrowserViewModel { get; private set; }
        public MainWindowViewModel MainWindowViewModel { get; private set; }
        public MainViewViewModel MainViewViewModel { get; private set; }
        public SettingsViewModel SettingsViewModel { get; private set; }
        public TutorialViewModel TutorialViewModel { get; private set; }

        public CleverBuyBaseViewModel(IAbLog log)
        {
            _log = log;
            SettingsViewModel = new SettingsViewModel();
            TutorialViewModel = new TutorialViewModel();

            CleverBuyManager = new CleverBuyManager(_log);
            // There is one browser view model per supported type, and each looks up its own entity
            // in its constructor.
            GoogleChromeBrowserViewModel = new BrowserViewModel(_log, AntiBrowserSpyLibrary.Utils.BrowserType.Chrome);
            OperaBrowserViewModel = new BrowserViewModel(_log, AntiBrowserSpyLibrary.Utils.BrowserType.Opera);
            MainWindowViewModel = new MainWindowViewModel(_log, TutorialViewModel);
            MainViewViewModel = new MainViewViewModel(this, _log);
        }
    }
}
