/*
 * Reports resource dictionary references that the application includes from more than one place.
 * ResourceHelper supplies each referenced dictionary together with the dictionaries that reference
 * it. Each entry with more than one referrer becomes a warning that lists the referrers separated
 * by commas.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using AbCommons.Models;
using AbCommons;
using AbLanguage;
using AbLanguage.Model;
using NUnit.Framework;
using UnitTestBase.UnitTestModel;
using UnitTestBase.Helper;

namespace UnitTestBase
{
    public class DuplicateResourceAndKeyCheck
    {
        public static List<UnitTestModel.OutputItem> CheckDuplicateResourceDictionary(Application application)
        {
            // Assert.Fail throws an NUnit assertion exception, so a null application ends the test
            // here instead of returning a list.
            if (application == null)
                Assert.Fail("Application parameter is null");

            List<UnitTestModel.OutputItem> results = new List<UnitTestModel.OutputItem>();

            var multiResourceReferences = ResourceHelper.GetReferencedResourceDictionaries(application).Where(d => d.Value.Count > 1);
            foreach(var multiResourceReference in multiResourceReferences)
            {
                var builder = new StringBuilder();
                int i = 0;
                foreach(var resourceDictionary in multiResourceReference.Value)
                {
                    // The separator goes before every name except the first, giving "A, B, C" with
                    // no trailing comma.
                    if (i != 0)
                        builder.Append(", ");

                    builder.Append(resourceDictionary);
                    i++;
                }

                string message = "The ResourceDictionary reference " + multiResourceReference.Key + " is added several times in the following dictionaries: " + builder.ToString();
                // Duplicates are reported as warnings, not errors.
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Warning, message, "DuplicateResourceCheck"));
            }

             
            return results;
        }
    }
}
