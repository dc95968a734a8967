/*
 * Tests for the SetupBase members that list results, read build parameters and write the run
 * report. SetUp gives each test a fresh random folder under the temp path as its current
 * directory, and TearDown leaves and deletes it. Files written by relative name, such as the
 * parameter file here, therefore stay apart from other runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NUnit.Framework;
using UnitTestBase.Base;
using UnitTestBase.Helper;
using UnitTestBase.UnitTestModel;

namespace CleverBuyUnitTest
{
    /// <summary>
    /// The result listing and the report of a run, each in a temporary current directory.
    /// </summary>
    public class ReportTest : SetupBase
    {
        private string _previousDirectory;
        private string _directory;

        [SetUp]
        public void EnterTemporaryDirectory()
        {
            _previousDirectory = Directory.GetCurrentDirectory();
            _directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(_directory);
            Directory.SetCurrentDirectory(_directory);
        }

        [TearDown]
        public void LeaveTemporaryDirectory()
        {
            // The folder is left first, so it is no longer the current directory when it is
            // removed.
            Directory.SetCurrentDirectory(_previousDirectory);
            Directory.Delete(_directory, true);
        }

        [Test]
        public void ParseResultList_ErrorsFailWithListing_WarningsPass()
        {
            var warning = new OutputItem(OutputItemType.Warning, "dictionary added twice");
            var error = new OutputItem(OutputItemType.Error, "price unknown");

            // With an error present, the listing shows ERRORS before WARNINGS, though the warning
            // comes first in the input. With only a warning, the run ends as a pass, which NUnit
            // signals by throwing SuccessException.
            var failure = Assert.Throws<AssertionException>(() => ResultListParser.ParseResultList(new List<OutputItem> { warning, error }));
            Assert.That(failure.Message, Does.Contain("ERRORS:" + Environment.NewLine + "price unknown" + Environment.NewLine + "WARNINGS:" + Environment.NewLine + "dictionary added twice"));

            var success = Assert.Throws<SuccessException>(() => ResultListParser.ParseResultList(new List<OutputItem> { warning }));
            Assert.That(success.Message, Does.Contain("dictionary added twice"));
        }

        [Test]
        public void RunBeforeAllTestsMethod_ReadsParameterFile()
        {
            // Values are written in quotes, one key=value pair per line. The expectations show the
            // quotes removed and the JenkinsBuildNumber entry marking the run as a Jenkins build.
            File.WriteAllLines("unittest_parameters.txt", new[] { "JenkinsBuildNumber=\"42\"", "AbsoluteOutputPath=\"C:\\builds\\out\"" });
            try
            {
                RunBeforeAllTestsMethod();

                Assert.That(IsJenkinsBuild, Is.True);
                Assert.That(AbsoluteOutputFolderPath, Is.EqualTo("C:\\builds\\out"));
            }
            finally
            {
                // This runs even when an assertion fails, so the flag ends up false either way.
                IsJenkinsBuild = false;
            }
        }

        [Test]
        public void RunAfterAllTestsMethod_WritesReportAndSummary()
        {
            var output = new StringWriter();
            var console = Console.Out;
            OutputEntries.Add(new OutputItem(OutputItemType.BuildList, "Version = 2"));
            OutputEntries.Add(new OutputItem(OutputItemType.Error, "price unknown", "ValidPriceCheck"));
            try
            {
                // Console output is captured only around the run. The finally block restores the
                // console and clears the added entries, even if the run throws.
                Console.SetOut(output);
                RunAfterAllTestsMethod();
            }
            finally
            {
                Console.SetOut(console);
                OutputEntries.Clear();
            }

            // The report is expected to hold the error with its source and no build-list line. The
            // console is expected to get the build-list line and a link whose text counts the
            // errors.
            var report = File.ReadAllText(OutputFileName);
            Assert.That(report, Does.Contain("ERROR: ValidPriceCheck - price unknown<br>").And.Not.Contain("Version = 2"));
            Assert.That(output.ToString(), Does.Contain("###<span style=\"color:#007acc\">Version = 2</span><br><a href='")
                .And.Contains("1 errors</span></a><br>###"));
        }
    }
}
