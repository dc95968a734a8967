using System.Collections.Generic;
using System.Windows;

namespace UnitTestBase.Helper
{
    /// <summary>
    /// Maps each resource dictionary source reachable from an application's merged dictionaries to
    /// the chains through which it is referenced.
    /// </summary>
    public class ResourceHelper
    {
        public static Dictionary<string, List<string>> GetReferencedResourceDictionaries(Application application)
        {
            Dictionary<string, List<string>> dictionaries = new Dictionary<string, List<string>>();

            foreach (ResourceDictionary dict in application.Resources.MergedDictionaries)
            {
                // The starting label "Application MergedDictionaries" becomes the root of every
                // chain.
                GetReferencedResourceDictionariesRecursive("Application MergedDictionaries", dict, ref dictionaries);
            }

            return dictionaries;
        }

        private static void GetReferencedResourceDictionariesRecursive(string dictionaryName, ResourceDictionary dict,
                                                                       ref Dictionary<string, List<string>> dictionaries)
        {
            // A dictionary without a Source is skipped, and so are its nested dictionaries.
            if (dict?.Source != null)
            {
                var key = dict.Source.ToString();
                if (dictionaries.ContainsKey(key))
                {
                    // A source reached through several paths keeps one key with one chain entry
                    // per path.
                    dictionaries[key].Add(dictionaryName);
                }
                else
                {
                    dictionaries.Add(dict.Source.ToString(), new List<string>() { dictionaryName });
                }

                if (dict.MergedDictionaries.Count > 0)
                {
                    foreach (ResourceDictionary mergeDict in dict.MergedDictionaries)
                    {
                        // The chain grows per level, for example "Application MergedDictionaries
                        // -> /Themes/Base.xaml".
                        GetReferencedResourceDictionariesRecursive($"{dictionaryName} -> {dict.Source}", mergeDict,
                                                                   ref dictionaries);
                    }
                }
            }
        }
    }
}
