// Stand-in for the AntiBrowserSpyLibrary library: one browser, found on disk and watched while it runs.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using AntiBrowserSpyLibrary.Utils;
using AntiBrowserSpyLibrary.Utils.Delegates;
using Microsoft.Win32;

namespace AntiBrowserSpyLibrary.Models
{
    public class BrowserEntity
    {
        private static readonly TimeSpan CheckInterval = TimeSpan.FromSeconds(2);

        private readonly string _processName;
        private readonly string[] _candidatePaths;
        private readonly Timer _timer;

        public event StatusChangedDelegate InstallStatusChanged;
        public event StatusChangedDelegate ActiveStatusChanged;

        public BrowserType BrowserType { get; }
        public string Name { get; }
        public string Version { get; private set; }
        public bool IsActive { get; private set; }
        public bool IsInstalled { get; private set; }
        public string Executable { get; private set; }

        public BrowserEntity(BrowserType browserType, string name, string processName, params string[] candidatePaths)
        {
            BrowserType = browserType;
            Name = name;
            _processName = processName;
            _candidatePaths = candidatePaths;
            Check();
            _timer = new Timer(_ => Check(), null, CheckInterval, CheckInterval);
        }

        /// <summary>
        /// Looks for the executable, its version and a running process, and raises the events of
        /// the values that changed.
        /// </summary>
        private void Check()
        {
            var executable = FindExecutable();
            var installed = executable != null;
            var active = Process.GetProcessesByName(_processName).Length > 0;

            Executable = executable;
            Version = installed ? FileVersionInfo.GetVersionInfo(executable).ProductVersion : null;

            if (installed != IsInstalled)
            {
                IsInstalled = installed;
                InstallStatusChanged?.Invoke(this);
            }

            if (active != IsActive)
            {
                IsActive = active;
                ActiveStatusChanged?.Invoke(this);
            }
        }

        private string FindExecutable()
        {
            // Windows registers installed programs under App Paths; the default value is the executable.
            using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + _processName + ".exe"))
            {
                if (key?.GetValue(null) is string registered && File.Exists(registered.Trim('"')))
                    return registered.Trim('"');
            }

            return _candidatePaths.Select(Environment.ExpandEnvironmentVariables).FirstOrDefault(File.Exists);
        }
    }
}
