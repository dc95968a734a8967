// Stand-in for the AntiBrowserSpyLibrary library: the browsers it knows, and the closing of their processes.
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using AntiBrowserSpyLibrary.Models;
using AntiBrowserSpyLibrary.ProcessManager;
using AntiBrowserSpyLibrary.Utils;

namespace AntiBrowserSpyLibrary
{
    public class LibraryManager
    {
        public EntityManager EntityManager { get; } = new EntityManager();
    }

    public class EntityManager
    {
        private readonly Dictionary<BrowserType, BrowserEntity> _browsers = new Dictionary<BrowserType, BrowserEntity>
        {
            [BrowserType.Chrome] = new BrowserEntity(BrowserType.Chrome, "Google Chrome", "chrome",
                @"%ProgramFiles%\Google\Chrome\Application\chrome.exe",
                @"%ProgramFiles(x86)%\Google\Chrome\Application\chrome.exe",
                @"%LocalAppData%\Google\Chrome\Application\chrome.exe"),
            [BrowserType.Opera] = new BrowserEntity(BrowserType.Opera, "Opera", "opera",
                @"%LocalAppData%\Programs\Opera\opera.exe",
                @"%ProgramFiles%\Opera\opera.exe",
                @"%ProgramFiles(x86)%\Opera\opera.exe")
        };

        public BrowserEntity GetBrowserByType(BrowserType browserType) => _browsers[browserType];
    }

    public static class ProcessCloser
    {
        /// <summary>
        /// Closes every process of the browser. Unless forced, each is first asked to close its
        /// window; whatever still runs after the given seconds is killed.
        /// </summary>
        public static void CloseRunningProcess(KnownProcess knownProcess, bool force, int timeoutSeconds)
        {
            var processes = Process.GetProcessesByName(knownProcess.ToString().ToLowerInvariant());
            if (!force)
            {
                foreach (var process in processes)
                    process.CloseMainWindow();

                var deadline = Stopwatch.StartNew();
                foreach (var process in processes)
                    process.WaitForExit((int)System.Math.Max(0, timeoutSeconds * 1000 - deadline.ElapsedMilliseconds));
            }

            foreach (var process in processes.Where(p => !p.HasExited))
                process.Kill();
        }
    }
}
