/*
 * Collects run-wide setup and teardown for the test output. RunBeforeAllTestsMethod reads an
 * optional parameter file from the working directory and stores the build id and output folder in
 * static state. RunAfterAllTestsMethod must run after the tests have filled OutputEntries. It
 * writes the non-BuildList entries to an HTML file, then prints the BuildList lines and a
 * colour-coded summary link between "###" markers. GetFilePath turns the working directory into
 * that link, using the build id stored earlier.
 */
using AlbeLix.Helper;
using NUnit.Framework;
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnitTestBase.UnitTestModel;

namespace UnitTestBase.Base
{
    public class SetupBase : UnitTestBase
    {
        /// <summary>
        /// Relative name, so the file is looked up in the current working directory; its presence
        /// alone sets IsJenkinsBuild.
        /// </summary>
        private static string _unittestParameterFileName = "unittest_parameters.txt";

        protected static string OutputFileName { get; } = "UnitTestInfos.html";
        protected static string JenkinsRenamedOutputFileName { get; } = "JenkinsUnitTestInfos.html";

        protected static string AbsoluteOutputFolderPath { get; private set; }
        /// <summary>
        /// Stays null unless the parameter file has a JenkinsBuildNumber line; GetFilePath then
        /// falls back to a local path.
        /// </summary>
        private static string _jenkinsBuildId = null;

        protected static void RunBeforeAllTestsMethod()
        {
            if (File.Exists(_unittestParameterFileName))
            {
                IsJenkinsBuild = true;
                string[] content = File.ReadAllLines(_unittestParameterFileName);
                foreach (var s in content)
                {
                    if (s.StartsWith("JenkinsBuildNumber", StringComparison.OrdinalIgnoreCase))
                    {
                        // Quotes and surrounding spaces are removed, so JenkinsBuildNumber="57"
                        // yields 57.
                        string part = s.Replace("JenkinsBuildNumber=", "");
                        _jenkinsBuildId = part.Replace("\"", "").Trim();
                    }
                    else if (s.StartsWith("AbsoluteOutputPath", StringComparison.OrdinalIgnoreCase))
                    {
                        var part = s.Replace("AbsoluteOutputPath=", "");
                        // Quotes are removed but the value is not trimmed.
                        AbsoluteOutputFolderPath = part.Replace("\"", "");
                    }
                }
            }

            Console.WriteLine("# UNIT-TEST OUTPUT BEGINNING #");
        }

        protected static void RunAfterAllTestsMethod()
        {
            string filePath = GetFilePath(JenkinsRenamedOutputFileName);

            // BuildList entries are kept out of the file; they appear only in the console block
            // below.
            var writeOverall = WriteOutputItemsToFile(OutputEntries.FindAll(p => p.Type != OutputItemType.BuildList), OutputFileName);

            int warn = OutputEntries.Count(p => p.Type == OutputItemType.Warning);
            int err = OutputEntries.Count(p => p.Type == OutputItemType.Error);
            var list = OutputEntries.FindAll(p => p.Type == OutputItemType.BuildList);
            // With no BuildList entries, nothing is printed between the begin and end markers, not
            // even the summary.
            if (list.Count > 0)
            {
                Console.Write("###");
                foreach (var item in list)
                {
                    Console.Write("<span style=\"color:#007acc\">" + item.Message + "</span><br>");
                }

                // The link is printed only if the file was written, meaning at least one
                // non-BuildList entry existed. "No problems" can therefore still mean Info entries
                // were present.
                if (writeOverall)
                {
                    // Errors take precedence for the colour. Two errors and no warnings print "2
                    // errors" in red; zero errors and three warnings print "3 warnings" in yellow.
                    if (err > 0 && warn > 0)
                    {
                        Console.Write(string.Format("<a href='{0}'><span style='color:#b30000'>{1} errors, {2} warnings</span></a><br>", filePath, err, warn));
                    }
                    else if (err > 0)
                    {
                        Console.Write(string.Format("<a href='{0}'><span style='color:#b30000'>{1} errors</span></a><br>", filePath, err));
                    }
                    else if (warn > 0)
                    {
                        Console.Write(string.Format("<a href='{0}'><span style='color:#b3b300'>{1} warnings</span></a><br>", filePath, warn));
                    }
                    else
                    {
                        Console.Write("<a href='" + filePath + "'><span style='color:#00cc33'>No problems</span></a><br>");
                    }
                }

                Console.Write("###");
            }

            Console.WriteLine();
            Console.WriteLine("# UNIT-TEST OUTPUT END #");
        }

        private static string GetFilePath(string fileName)
        {
            var absolutePath = Directory.GetCurrentDirectory();

            StringBuilder filePath = new StringBuilder();
            var indexOfWorkspace = -1;
            // Contains is case-sensitive, so only a lowercase \workspace\ segment selects the
            // artifact form, even though IndexOf ignores case.
            if (absolutePath.Contains(@"\workspace\"))
                indexOfWorkspace = absolutePath.IndexOf(@"\workspace\", StringComparison.InvariantCultureIgnoreCase);
            // Both a workspace segment and a build id are needed. Otherwise the plain local path
            // with a backslash separator is returned.
            if (indexOfWorkspace >= 0 && !string.IsNullOrEmpty(_jenkinsBuildId))
            {
                absolutePath = absolutePath.Substring(indexOfWorkspace);
                absolutePath = absolutePath.TrimStart('\\');
                // Example: C:\ci\workspace\Proj\bin with id 42 becomes \workspace\Proj\bin, then
                // workspace\Proj\bin, then 42/artifact\Proj\bin. The next line turns that into
                // 42/artifact/Proj/bin.
                absolutePath = _jenkinsBuildId + "/artifact" + absolutePath.Substring("workspace".Length);

                filePath.Append(absolutePath.Replace('\\', '/'));
                filePath.Append("/" + fileName);
            }
            else
            {
                filePath.Append(absolutePath);
                filePath.Append("\\" + fileName);
            }

            return filePath.ToString();
        }

        private static bool WriteOutputItemsToFile(System.Collections.Generic.List<OutputItem> items, string filePath)
        {
            // The old file is deleted first, so a run with nothing to report leaves no stale file
            // behind.
            if (File.Exists(filePath))
                File.Delete(filePath);

            // A null or empty list returns false, which suppresses the summary link in
            // RunAfterAllTestsMethod.
            if (items != null && items.Count > 0)
            {
                StringBuilder content = new StringBuilder();
                content.AppendLine("<html>");
                content.AppendLine("<head><style type=\"text / css\"></style></head>");
                content.AppendLine("<body>");

                // Items of any other type, such as BuildList, match no branch and are skipped.
                // Each line has the form "WARNING: TestName - Message<br>", or omits the test name
                // when it is empty, and is echoed to the console.
                foreach (var item in items)
                {
                    if (item.Type == OutputItemType.Info)
                    {
                        string message = "INFO: " + item.Message + "<br>";
                        if (!string.IsNullOrEmpty(item.TestName))
                            message = "INFO: " + item.TestName + " - " + item.Message + "<br>";

                        content.AppendLine(message);
                        Console.WriteLine(message);
                    }
                    else if (item.Type == OutputItemType.Warning)
                    {
                        string message = "WARNING: " + item.Message + "<br>";
                        if (!string.IsNullOrEmpty(item.TestName))
                            message = "WARNING: " + item.TestName + " - " + item.Message + "<br>";

                        content.AppendLine(message);
                        Console.WriteLine(message);
                    }
                    else if (item.Type == OutputItemType.Error)
                    {
                        string message = "ERROR: " + item.Message + "<br>";
                        if (!string.IsNullOrEmpty(item.TestName))
                            message = "ERROR: " + item.TestName + " - " + item.Message + "<br>";

                        content.AppendLine(message);
                        Console.WriteLine(message);
                    }
                }

                content.AppendLine("</body>");
                content.AppendLine("</html>");

                File.WriteAllText(filePath, content.ToString());
                return true;
            }

            return false;
        }
    }
}
