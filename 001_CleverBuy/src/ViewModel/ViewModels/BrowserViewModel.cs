/*
 * Wraps one browser entity from the application's library entity manager, selected by browser
 * type, and exposes its state and per-browser launch arguments to the view. Status changes from
 * the entity are relayed in two ways: as property-change notifications for bindings and as this
 * class's own events, which carry the browser type and the new value. One command opens a
 * language-dependent install link. The other closes the running browser processes on a background
 * task. Only Chrome and Opera have arguments, links and close actions; any other type yields null
 * or does nothing.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using AbCommons.Commands;
using AbCommons.ViewModels;
using AbLog.Commons.Interfaces;
using AntiBrowserSpyLibrary;
using AntiBrowserSpyLibrary.Models;
using AntiBrowserSpyLibrary.Utils;
using AntiBrowserSpyLibrary.Utils.Delegates;
using CleverBuy.Helper;

namespace CleverBuy.ViewModel.ViewModels
{
    public class BrowserViewModel : BaseViewModel
    {
        private readonly IAbLog _log;

        private readonly BrowserEntity _browserEntity;

        /// <summary>
        /// Both browsers use the same user-agent prefix; only the incognito flags differ.
        /// </summary>
        private static readonly string ChromeIncognitoArgument = "--incognito";
        private static readonly string ChromeUserAgentPrefix = "--user-agent=";
        private static readonly string ChromeInstallLinkDe = "https://go.vendor.example/cleverbuy-chrome";
        private static readonly string ChromeInstallLinkEn = "https://go.vendor.example/cleverbuy-chrome-en";

        private static readonly string OperaIncognitoArgument = "--private";
        private static readonly string OperaUserAgentPrefix = "--user-agent=";
        private static readonly string OperaInstallLinkDe = "https://go.vendor.example/cleverbuy-opera";
        private static readonly string OperaInstallLinkEn = "https://go.vendor.example/cleverbuy-opera-en";

        public event BrowserTypeDelegate ActiveStatusChanged;
        public event BrowserTypeDelegate InstallStatusChanged;
        /// <summary>
        /// Subscribers receive the browser type with the new status, so one handler can serve
        /// several instances and still tell them apart.
        /// </summary>
        public delegate void BrowserTypeDelegate(BrowserType browserType, bool status);

        public ICommand InstallBrowserCommand { get; set; }
        public ICommand CloseBrowserCommand { get; set; }

        /// <summary>
        /// These getters read the entity on every call, so they reflect its current state; in
        /// design mode the entity is never set, so reading them there would throw
        /// NullReferenceException.
        /// </summary>
        public BrowserType BrowserType => _browserEntity.BrowserType;

        public string Name => _browserEntity.Name;

        public string Version => _browserEntity.Version;

        public bool IsActive => _browserEntity.IsActive;

        public bool IsInstalled => _browserEntity.IsInstalled;

        public string Executable => _browserEntity.Executable;

        /// <summary>
        /// Returns null for any type other than Chrome or Opera, so callers that build a command
        /// line from it must handle null.
        /// </summary>
        public string IncognitoArgument
        {
            get
            {
                switch (BrowserType)
                {
                    case BrowserType.Chrome:
                        return ChromeIncognitoArgument;

                    case BrowserType.Opera:
                        return OperaIncognitoArgument;

                    default:
                        return null;
                }
            }
        }

        public string UserAgentPrefix
        {
            get
            {
                switch (BrowserType)
                {
                    case BrowserType.Chrome:
                        return ChromeUserAgentPrefix;

                    case BrowserType.Opera:
                        return OperaUserAgentPrefix;

                    default:
                        return null;
                }
            }
        }

        public BrowserViewModel(IAbLog log, BrowserType browserType)
        {
            // In the designer the constructor stops here, leaving the entity, the log and both
            // command properties null.
            if (HelpProvider.IsDesign)
                return;

            _log = log;
            // The entity is looked up through the application-wide library manager, and its two
            // status events feed the handlers below.
            _browserEntity = App.LibraryManager.EntityManager.GetBrowserByType(browserType);
            _browserEntity.InstallStatusChanged += OnInstallChanged;
            _browserEntity.ActiveStatusChanged += OnActiveChanged;

            InitCommands();
        }

        private void InitCommands()
        {
            InstallBrowserCommand = new RelayCommand(InstallBrowser);
            CloseBrowserCommand = new RelayCommand(CloseBrowser);
        }

        private void OnInstallChanged(object sender)
        {
            // Raises the property change first and then the relayed event; both read the entity's
            // current value.
            InvokePropertyChanged(nameof(IsInstalled));
            InstallStatusChanged?.Invoke(_browserEntity.BrowserType, IsInstalled);
        }

        private void OnActiveChanged(object sender)
        {
            InvokePropertyChanged(nameof(IsActive));
            ActiveStatusChanged?.Invoke(_browserEntity.BrowserType, IsActive);
        }

        private void InstallBrowser(object obj)
        {
            // Failures are logged and not rethrown, so a failed link does not propagate out of the
            // command.
            try
            {
                switch (BrowserType)
                {
                    case BrowserType.Chrome:
                        // The German or English link is chosen by the language selected at the
                        // moment the command runs.
                        var chromeLink = AbDefault.AbstractApplication.Language.IsGermanSelected ? ChromeInstallLinkDe : ChromeInstallLinkEn;
                        _log.Info($"Open install link for browser - {Name} ({chromeLink})");
                        // Process.Start is given the link string rather than an executable path.
                        Process.Start(chromeLink);
                        break;
                    case BrowserType.Opera:
                        var operaLink = AbDefault.AbstractApplication.Language.IsGermanSelected ? OperaInstallLinkDe : OperaInstallLinkEn;
                        _log.Info($"Open install link for browser - {Name} ({operaLink})");
                        Process.Start(operaLink);
                        break;
                }
            }
            catch (Exception ex)
            {
                _log.Error("Error while opening install link.", ex);
            }
        }

        private void CloseBrowser(object obj)
        {
            // Closing runs on a thread-pool task so the caller does not wait. The task is not
            // awaited, so exceptions thrown inside it are not observed here.
            Task.Factory.StartNew(() =>
             {
                 switch (BrowserType)
                 {
                     case BrowserType.Chrome:
                         // Both cases pass the same two arguments and differ only in the known
                         // process they target.
                         ProcessCloser.CloseRunningProcess(AntiBrowserSpyLibrary.ProcessManager.KnownProcess.Chrome, false, 10);
                         break;
                     case BrowserType.Opera:
                         ProcessCloser.CloseRunningProcess(AntiBrowserSpyLibrary.ProcessManager.KnownProcess.Opera, false, 10);
                         break;
                 }
             });
        }

        public override string ToString()
        {
            return $"BrowserViewModel - Type: {BrowserType}";
        }
    }
}
