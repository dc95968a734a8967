using System;
using System.IO;
using System.Windows;
using AbDefault;
using AbLog;
using AbLog.Commons.Interfaces;
using AntiBrowserSpyLibrary;
using CleverBuy.Helper;
using CleverBuy.Model;
using CleverBuy.Properties;
using CleverBuy.View;
using CleverBuy.ViewModel.ViewModels;

namespace CleverBuy
{
    public partial class App : AbstractApplication
    {
        private const int MaxStarts = 30;

        private IAbLog _log;

        /// <summary>
        /// Shared by every browser view model, so it is set up before any of them is built.
        /// </summary>
        public static LibraryManager LibraryManager { get; private set; }

        /// <summary>
        /// Counts this start and shows the trial screen. With starts left the main window comes up
        /// when the screen closes; without, the program ends.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            _log = new FileLog(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CleverBuy", "CleverBuy.log"));
            LibraryManager = new LibraryManager();

            Settings.Default.StartCount++;
            Settings.Default.Save();
            var trialParameter = new CleverBuyTrialScreenParameter(MaxStarts, Settings.Default.StartCount);
            _log.Info($"Start {Settings.Default.StartCount}, {trialParameter.StartsLeft} of {MaxStarts} starts left");

            new TrialRunningScreen { DataContext = new CleverBuyTrialRunningScreenViewModel(trialParameter, _log) }.ShowDialog();
            if (trialParameter.StartsLeft == 0)
            {
                Shutdown();
                return;
            }

            MainWindow = new MainWindow { DataContext = new CleverBuyBaseViewModel(_log) };
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            CommandHelper.ShowApplication.Execute(null);
        }
    }
}
