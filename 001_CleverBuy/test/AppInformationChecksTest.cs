/*
 * Unit tests that feed AppInformation values into the settings, price, export and build-list
 * checks and assert on the OutputItem lists they return. Each test starts from the one
 * AppInformation built by ValidAppInformation and changes only the fields under test, so a failure
 * points at those fields. Messages turns a result list into its texts after asserting that every
 * item is an error, so a warning in any of those results fails the test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AbCommons.Models;
using NUnit.Framework;
using UnitTestBase;
using UnitTestBase.UnitTestModel;

namespace CleverBuyUnitTest
{
    public class AppInformationChecksTest
    {
        /// <summary>
        /// The valid-settings and price tests expect no items for these values, and the export and
        /// build-list tests expect its PromoTag, Version and Year back in their output.
        /// </summary>
        private static AppInformation ValidAppInformation() => new AppInformation
        {
            AppId = 4711,
            AppName = "CleverBuy",
            SetupAppId = "CleverBuySetup",
            CompanyName = "Vendor",
            Title = "CleverBuy",
            Version = 2,
            Year = 2026,
            Price = 19.99,
            PromoTag = "CB1-W",
            BuildId = "17",
            BuildNumber = "42",
            Purpose = AppPurpose.Test,
            Features = new AppFeatures { Expires = true, TipScreen = true },
            AdditionalParameters = new Dictionary<string, string> { { "Channel", "Web" } }
        };

        private static string[] Messages(List<OutputItem> items)
        {
            // Is.All passes on an empty list, so an empty result gives an empty array instead of a
            // failure.
            Assert.That(items.Select(i => i.Type), Is.All.EqualTo(OutputItemType.Error));
            return items.Select(i => i.Message).ToArray();
        }

        [Test]
        public void CheckAppSettings_ValidAppInformation_GivesNoItem()
        {
            // The second argument is true here, which the Jenkins test below shows turns on the
            // build-number and build-id checks, so those values must pass too.
            Assert.That(AppSettingsCheck.CheckAppSettings(ValidAppInformation(), true), Is.Empty);
        }

        /// <summary>
        /// Positions in the expected texts count from zero: in "C#1-W" the "#" is at 1, and "CB1_W"
        /// expects a '-' at 3. "CB1-Wx" expects a '-' at 5, right after the W. The last case shows
        /// that lowercase letters, an underscore and further dash-separated parts give no error.
        /// </summary>
        [TestCase("", "PromoTag not set")]
        [TestCase("CB1-", "at least 5 characters")]
        [TestCase("C#1-W", "\"#\" at position 1")]
        [TestCase("CB1_W", "'-' at position 3")]
        [TestCase("CB1-M", "has to be a W")]
        [TestCase("CB1-Wx", "'-' at position 5")]
        [TestCase("CB1-W-a b", "\" \" at position 7")]
        [TestCase("cb1-w-a_b-2", null)]
        public void CheckAppSettings_PromoTagRules(string promoTag, string expectedError)
        {
            var appInfo = ValidAppInformation();
            appInfo.PromoTag = promoTag;

            // Each bad tag must give exactly one error, and that error must contain the expected
            // text.
            var messages = Messages(AppSettingsCheck.CheckAppSettings(appInfo, false));

            if (expectedError == null)
                Assert.That(messages, Is.Empty);
            else
                Assert.That(messages, Has.Length.EqualTo(1).And.One.Contains(expectedError));
        }

        /// <summary>
        /// Expected counts, case by case: CleverBuy with "SetupAppIdPlaceholder" and 4711 gives 2.
        /// The lowercase placeholder gives 1, and "CleverBuySetup" with 28 also gives 1.
        /// ApplicationTemplate gives none even with the placeholder and 9999, and a null name with
        /// the placeholder and 28 gives 4.
        /// </summary>
        [TestCase("CleverBuy", "SetupAppIdPlaceholder", 4711, 2)]
        [TestCase("CleverBuy", "setupAppIdPlaceholder", 4711, 1)]
        [TestCase("CleverBuy", "CleverBuySetup", 28, 1)]
        [TestCase("ApplicationTemplate", "SetupAppIdPlaceholder", 9999, 0)]
        [TestCase(null, "SetupAppIdPlaceholder", 28, 4)]
        public void CheckAppSettings_TemplatePlaceholders(string appName, string setupAppId, int appId, int expectedErrors)
        {
            var appInfo = ValidAppInformation();
            appInfo.AppName = appName;
            appInfo.SetupAppId = setupAppId;
            appInfo.AppId = appId;

            Assert.That(Messages(AppSettingsCheck.CheckAppSettings(appInfo, false)), Has.Length.EqualTo(expectedErrors));
        }

        [Test]
        public void CheckAppSettings_JenkinsBuild_NeedsBuildNumberAndId()
        {
            var appInfo = ValidAppInformation();
            appInfo.BuildNumber = null;
            // A null build number and an empty build id count as missing only when the flag is
            // true; with false they give nothing.
            appInfo.BuildId = "";

            Assert.That(AppSettingsCheck.CheckAppSettings(appInfo, false), Is.Empty);
            Assert.That(Messages(AppSettingsCheck.CheckAppSettings(appInfo, true)),
                Has.Length.EqualTo(2).And.One.StartsWith("JenkinsBuildNumber").And.One.StartsWith("JenkinsBuildId"));
        }

        [Test]
        public void CheckValidPrice_KnownPrice_Passes()
        {
            Assert.That(ValidPriceCheck.CheckValidPrice(ValidAppInformation()), Is.Empty);
        }

        /// <summary>
        /// A price outside the accepted values and a price of 0 give one error each. The lowercase
        /// template name with price 0 gives none.
        /// </summary>
        [TestCase("CleverBuy", 18.5, "does not exist")]
        [TestCase("CleverBuy", 0, "not set")]
        [TestCase("applicationtemplate", 0, null)]
        public void CheckValidPrice_Rules(string appName, double price, string expectedError)
        {
            var appInfo = ValidAppInformation();
            appInfo.AppName = appName;
            appInfo.Price = price;

            var messages = Messages(ValidPriceCheck.CheckValidPrice(appInfo));

            if (expectedError == null)
                Assert.That(messages, Is.Empty);
            else
                Assert.That(messages, Has.Length.EqualTo(1).And.One.Contains(expectedError));
        }

        [Test]
        public void ExportAppInformation_RoundTrip_WritesConfigAndReportsNothing()
        {
            // The random name keeps test runs from sharing a folder. The finally block deletes the
            // folder and its contents even when an assertion fails.
            var directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(directory);
            try
            {
                Assert.That(AppInformationExporter.ExportAppInformation(directory, ValidAppInformation()), Is.Empty);
                // The export is expected to write a file named config in the given folder, with
                // the promo tag in its text.
                Assert.That(File.ReadAllText(Path.Combine(directory, "config")), Does.Contain("CB1-W"));
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }

        [Test]
        public void ExportAppInformation_NullOrMissingFolder_IsReported()
        {
            // A null AppInformation gives exactly this one message. A folder that does not exist
            // gives one message naming its full path.
            Assert.That(Messages(AppInformationExporter.ExportAppInformation(Path.GetTempPath(), null)),
                Is.EqualTo(new[] { "AppInformation is null" }));

            var missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Assert.That(Messages(AppInformationExporter.ExportAppInformation(missing, ValidAppInformation())),
                Has.One.EqualTo("Directory does not exist at: " + missing));
        }

        [Test]
        public void CreateBuildListOutput_GivesFourBuildListLines()
        {
            var items = JenkinsBuildListOutput.CreateBuildListOutput(ValidAppInformation());

            Assert.That(items.Select(i => i.Type), Is.All.EqualTo(OutputItemType.BuildList));
            Assert.That(items.Select(i => i.Message), Is.EqualTo(new[]
            {
                "PromoTag = CB1-W", "Version = 2", "AbCoreVersion = 1.0.0", "Year = 2026"
            }));
            // The four lines come in this fixed order and are all typed BuildList. For null input
            // the result is null, not an empty list.
            Assert.That(JenkinsBuildListOutput.CreateBuildListOutput(null), Is.Null);
        }
    }
}
