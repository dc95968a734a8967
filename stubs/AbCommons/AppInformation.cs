// Stand-in for the AbCommons library: the settings an application ships with, and the library's version.
using System.Collections.Generic;

namespace AbCommons.Models
{
    public enum AppPurpose
    {
        Release,
        Test
    }

    public class AppFeatures
    {
        public bool Advertisements { get; set; }
        public bool Expires { get; set; }
        public bool LiteRegistration { get; set; }
        public bool TipScreen { get; set; }
    }

    public class AppInformation
    {
        public int AppId { get; set; }
        public string AppName { get; set; }
        public string BuildId { get; set; }
        public string BuildNumber { get; set; }
        public string CompanyName { get; set; }
        public bool DebugMode { get; set; }
        public double Price { get; set; }
        public string ProVersionAppender { get; set; }
        public string PromoTag { get; set; }
        public AppPurpose Purpose { get; set; }
        public string SetupAppId { get; set; }
        public string Title { get; set; }
        public double Version { get; set; }
        public int Year { get; set; }
        public AppFeatures Features { get; set; } = new AppFeatures();
        public Dictionary<string, string> AdditionalParameters { get; set; }
    }
}

namespace AbCommons
{
    public static class AbCoreInfo
    {
        public static string VersionFormatted => typeof(AbCoreInfo).Assembly.GetName().Version.ToString(3);
    }
}
