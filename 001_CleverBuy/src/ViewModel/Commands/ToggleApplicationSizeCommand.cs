using System.Windows;
using AbCommons.Commands;

namespace CleverBuy.ViewModel.Commands
{
    /// <summary>
    /// Maximizes the main window, or brings a maximized one back to normal.
    /// </summary>
    public class ToggleApplicationSizeCommand : RelayCommand
    {
        public ToggleApplicationSizeCommand() : base(_ => Toggle(Application.Current.MainWindow))
        {
        }

        private static void Toggle(Window window)
        {
            window.WindowState = window.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
        }
    }
}
