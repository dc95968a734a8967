/*
 * A relay command whose action ignores its parameter and looks up Application.Current.MainWindow
 * each time it runs.
 */
using System.Windows;
using AbCommons.Commands;

namespace CleverBuy.ViewModel.Commands
{
    /// <summary>
    /// Minimizes the main window.
    /// </summary>
    public class MinimizeApplicationCommand : RelayCommand
    {
        public MinimizeApplicationCommand() : base(_ => Application.Current.MainWindow.WindowState = WindowState.Minimized)
        {
        }
    }
}
