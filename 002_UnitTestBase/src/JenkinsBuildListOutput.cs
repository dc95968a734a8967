/*
 * Produces the build list lines for an application: four BuildList items, each in the form "name =
 * value", holding PromoTag, Version, the core library version and Year in that fixed order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AbCommons;
using AbCommons.Models;
using NUnit.Framework;
using UnitTestBase.UnitTestModel;

namespace UnitTestBase
{
    public class JenkinsBuildListOutput
    {
        private static string TestName = "JenkinsBuildListOutput";


        public static List<UnitTestModel.OutputItem> CreateBuildListOutput(AppInformation appInfo)
        {
            List<UnitTestModel.OutputItem> results = new List<UnitTestModel.OutputItem>();

            // A null appInfo returns null rather than a list with an error, so callers must test
            // the result for null before iterating.
            if (appInfo == null)
                return null;

            results.Add(new UnitTestModel.OutputItem(OutputItemType.BuildList, "PromoTag = " + appInfo.PromoTag, TestName));
            results.Add(new UnitTestModel.OutputItem(OutputItemType.BuildList, string.Format("Version = {0}", appInfo.Version), TestName));
            results.Add(new UnitTestModel.OutputItem(OutputItemType.BuildList, "AbCoreVersion = " + AbCoreInfo.VersionFormatted, TestName));
            results.Add(new UnitTestModel.OutputItem(OutputItemType.BuildList, string.Format("Year = {0}", appInfo.Year), TestName));

            return results;
        }
    }
}
