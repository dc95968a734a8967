using NUnit.Framework;
using System.Collections.Generic;
using System.Text;
using UnitTestBase.UnitTestModel;

namespace UnitTestBase.Helper
{
    /// <summary>
    /// Turns collected output items into an NUnit result. Errors fail the test. Otherwise, warnings
    /// or infos end it as passed, with a report grouped into errors, warnings and infos.
    /// </summary>
    public class ResultListParser
    {
        public static void ParseResultList(List<OutputItem> results)
        {
            // A null or empty list, or one holding only BuildList items, produces no output and no
            // assertion.
            if (results != null && results.Count > 0)
            {
                StringBuilder outputMessage = new StringBuilder();

                var errorResults = results.FindAll(p => p.Type == OutputItemType.Error);
                if (errorResults.Count > 0)
                {
                    outputMessage.AppendLine("ERRORS:");
                    foreach (var errorResult in errorResults)
                    {
                        // Only Message is reported; TestName is not included.
                        outputMessage.AppendLine(errorResult.Message);
                    }
                }

                var warningResults = results.FindAll(p => p.Type == OutputItemType.Warning);
                if (warningResults.Count > 0)
                {
                    outputMessage.AppendLine("WARNINGS:");
                    foreach (var warn in warningResults)
                    {
                        outputMessage.AppendLine(warn.Message);
                    }
                }

                var infoResults = results.FindAll(p => p.Type == OutputItemType.Info);
                if (infoResults.Count > 0)
                {
                    outputMessage.AppendLine("INFOS:");
                    foreach (var info in infoResults)
                    {
                        outputMessage.AppendLine(info.Message);
                    }
                }

                if (errorResults.Count > 0)
                {
                    // Assert.Fail throws, so the pass branch below is never reached when errors
                    // exist.
                    Assert.Fail(outputMessage.ToString());
                }

                if (warningResults.Count > 0 || infoResults.Count > 0)
                {
                    System.Console.WriteLine(outputMessage.ToString());
                    // Assert.Pass also throws, ending the test immediately as successful.
                    Assert.Pass(outputMessage.ToString());
                }
            }
        }
    }
}
