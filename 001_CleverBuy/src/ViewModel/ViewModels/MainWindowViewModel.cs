using AbCommons.ViewModels;
using AbLog.Commons.Interfaces;

namespace CleverBuy.ViewModel.ViewModels
{
    /// <summary>
    /// Hands the tutorial on to the main window.
    /// </summary>
    public class MainWindowViewModel : BaseViewModel
    {
        private readonly IAbLog _log;

        public TutorialViewModel TutorialViewModel { get; }

        public MainWindowViewModel(IAbLog log, TutorialViewModel tutorialViewModel)
        {
            _log = log;
            TutorialViewModel = tutorialViewModel;
        }
    }
}
