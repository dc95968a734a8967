/*
 * Wraps Application.Current.Shutdown in a RelayCommand so a view can bind to it.
 */
using System.Windows;
using AbCommons.Commands;

namespace CleverBuy.ViewModel.Commands
{
    /// <summary>
    /// Shuts the application down.
    /// </summary>
    public class CloseApplicationCommand : RelayCommand
    {
        /// <summary>
        /// The command parameter is ignored, and RelayCommand always reports that the command can
        /// run.
        /// </summary>
        public CloseApplicationCommand() : base(_ => Application.Current.Shutdown())
        {
        }
    }
}
