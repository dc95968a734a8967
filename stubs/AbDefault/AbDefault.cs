// Stand-in for the AbDefault library: the application base, its show command, the trial screen's
// base classes and the table of known prices.
using System.Linq;
using System.Windows;
using AbCommons.ViewModels;
using AbLanguage;
using AbLog.Commons.Interfaces;

namespace AbDefault
{
    public abstract class AbstractApplication : Application
    {
        public static LanguageManager Language { get; } = new LanguageManager();
    }
}

namespace AbDefault.ViewModel.Commands
{
    /// <summary>
    /// Shows the main window, restores it when minimized and brings it to the front.
    /// </summary>
    public class ShowApplicationCommand : AbCommons.Commands.RelayCommand
    {
        public ShowApplicationCommand() : base(_ => Show(Application.Current.MainWindow))
        {
        }

        private static void Show(Window window)
        {
            window.Show();
            if (window.WindowState == WindowState.Minimized)
                window.WindowState = WindowState.Normal;
            window.Activate();
        }
    }
}

namespace AbDefault.Model.TrialScreen
{
    public class TrialScreenParameter
    {
    }
}

namespace AbDefault.ViewModel.ViewModels
{
    public class TrialRunningScreenViewModel : BaseViewModel
    {
        public TrialRunningScreenViewModel(Model.TrialScreen.TrialScreenParameter parameter, IAbLog log)
        {
        }
    }
}

namespace AbDefault.Helper
{
    public static class DiscountAndUrlHelper
    {
        private static readonly double[] KnownPrices = { 4.99, 9.99, 14.99, 19.99, 24.99, 29.99, 39.99, 49.99 };

        public static bool IsPriceValid(double price) => KnownPrices.Contains(price);
    }
}
