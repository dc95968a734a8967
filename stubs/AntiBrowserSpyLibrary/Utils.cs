// Stand-in for the AntiBrowserSpyLibrary library: browser types, the status delegate and design-time detection.
using System.ComponentModel;
using System.Windows;

namespace AntiBrowserSpyLibrary.Utils
{
    public enum BrowserType
    {
        Chrome,
        Opera
    }

    public static class HelpProvider
    {
        public static bool IsDesign => DesignerProperties.GetIsInDesignMode(new DependencyObject());
    }
}

namespace AntiBrowserSpyLibrary.Utils.Delegates
{
    public delegate void StatusChangedDelegate(object sender);
}

namespace AntiBrowserSpyLibrary.ProcessManager
{
    public enum KnownProcess
    {
        Chrome,
        Opera
    }
}
