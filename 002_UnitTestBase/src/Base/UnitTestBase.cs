/*
 * Holds static state shared by every test class in the run: the collected output entries and the
 * build flag. It also derives a main project's output folder from the running test assembly's
 * location, asserting at each step so that a wrong path fails the test.
 */
using AlbeLix.Helper;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnitTestBase.UnitTestModel;

namespace UnitTestBase.Base
{
    public class UnitTestBase
    {
        /// <summary>
        /// Static, so entries from all tests pile up in one list until SetupBase reads it after the
        /// run.
        /// </summary>
        protected static List<OutputItem> OutputEntries = new List<OutputItem>();

        protected static bool IsJenkinsBuild = false;

        protected static string GetMainProjectPathFromUnitTestPathOutputDirectory(string mainProjectDirectoryName)
        {
            string absolutePath = Assembly.GetExecutingAssembly().CodeBase?.Substring(8);

            Assert.True(!string.IsNullOrEmpty(absolutePath), "Unittest path from Assembly.GetExecutingAssembly().CodeBase?.Substring(8) is null or empty");

            absolutePath = Path.GetDirectoryName(absolutePath);

            Assert.True(Directory.Exists(absolutePath), "Unittest path from Assembly.GetExecutingAssembly().CodeBase?.Substring(8) does not exist: " + absolutePath);

            if (string.IsNullOrEmpty(mainProjectDirectoryName))
            {
                // Every "UnitTest" occurrence is removed. For example,
                // C:/src/AppUnitTest/bin/Debug becomes C:/src/App/bin/Debug.
                absolutePath = absolutePath.Replace("UnitTest", "");
            }
            else
            {
                var higherDirPath = PathHelper.NavigateFolderUpByLevel(
                    absolutePath,
                    2
                );

                // relativePath is the tail of the assembly folder below higherDirPath. It is
                // re-appended below the named project folder.
                var relativePath = absolutePath.Replace(higherDirPath, "");

                absolutePath = PathHelper.NavigateFolderUp(higherDirPath);

                Assert.True(Directory.Exists(absolutePath), "Project folder does not exist at: " + absolutePath);

                absolutePath = Path.Combine(
                    absolutePath,
                    mainProjectDirectoryName
                );

                Assert.True(Directory.Exists(absolutePath), "Main project folder does not exist at: " + absolutePath);

                absolutePath += relativePath;
            }

            Assert.True(Directory.Exists(absolutePath), "Main folder output path does not exist at: " + absolutePath);

            return absolutePath;
        }
    }
}
