/*
 * Checks the language setup of a WPF application using NUnit assertions, so the first broken rule
 * throws and ends the test. CheckLanguageResources searches the running application's merged
 * resources for the dictionary loaded from Resources/Languages/Language.xaml of the application's
 * own assembly. That dictionary must hold a LanguageMeta with an AssemblyName. CheckLanguageFiles
 * loads each .lang file from the output folder's Assets/Languages directory as XAML, gets its
 * LanguageMeta through GetLanguageMetaObjectFromLanguageResource and groups the metadata by
 * AssemblyName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AbLanguage.Model;
using System.Windows;
using NUnit.Framework;
using System.Windows.Baml2006;
using System.Xaml;
using System.IO;
using System.Windows.Markup;
using System.Reflection;

namespace UnitTestBase
{
    public class LanguageCheck
    {
        public static void CheckLanguageResources(Application application)
        {
            if (application == null)
            {
                Assert.Fail("Application parameter is null");
                return;
            }

            Assembly applicationAssembly = Assembly.GetAssembly(application.GetType());
            string assemblyName = applicationAssembly.GetName().Name;
            string relativeUriLanguagePath = "pack://application:,,,/" + assemblyName + ";component/Resources/Languages/Language.xaml";

            ResourceDictionary resourceDictionary = application.Resources.MergedDictionaries.FirstOrDefault(dic => dic.Source != null && dic.Source.ToString() == relativeUriLanguagePath);
            var message = "Language ResourceDictionary does not exist at Resources\\Languages\\Language.xaml or is not referenced in the  Resources\\Languages\\Languages.xaml file";

            Assert.IsNotNull(resourceDictionary, message);

            // Keys are cast to string, so a non-string key in the dictionary throws an
            // InvalidCastException here. A key matches if it is "LanguageMeta" or ends in
            // ".LanguageMeta".
            string languageMetaKey = resourceDictionary.Keys.Cast<string>().FirstOrDefault(p => p.EndsWith(".LanguageMeta") || p.Equals("LanguageMeta"));
            Assert.That(languageMetaKey, Is.Not.Null.And.Not.Empty, "Language ResourceDictionary does not contain a LanguageMeta object with key that is equals LanguageMeta or ends with .LanguageMeta");

            object languageMeta = resourceDictionary[languageMetaKey];
            Assert.IsTrue(languageMeta is LanguageMeta, "Key that is equals LanguageMeta or ends with .LanguageMeta is used for other object then LanguageMeta");

            LanguageMeta languageMetaData = languageMeta as LanguageMeta;

            Assert.That(languageMetaData.AssemblyName, Is.Not.Null.And.Not.Empty, "AssemblyName is not set in the LanguageMeta object of the referenced ResourceDictionary");
        }

        /// <summary>
        /// The folder must contain at least one file of any kind, but only files ending in .lang
        /// are parsed afterwards.
        /// </summary>
        public static void CheckLanguageFiles(string mainProjectOutputFolderPath)
        {
            string mainPath = Path.Combine(mainProjectOutputFolderPath, "Assets", "Languages");
            Assert.IsTrue(Directory.Exists(mainPath), "Language folder does not exist at " + mainPath);

            var langFilePaths = Directory.GetFiles(mainPath);
            Assert.IsNotEmpty(langFilePaths, "No language files exist in " + mainPath);

            var languageMetasByAssemblyName = new Dictionary<string, List<LanguageMeta>>();
            foreach (var filePath in Directory.GetFiles(mainPath, "*.lang"))
            {
                ResourceDictionary languageResource;
                // Each file is parsed as loose XAML; if its root is not a ResourceDictionary, the
                // as cast gives null and the file is skipped without a message.
                using (var xamlReader = new XamlXmlReader(filePath))
                    languageResource = System.Windows.Markup.XamlReader.Load(xamlReader) as ResourceDictionary;

                if (languageResource != null)
                {
                    LanguageMeta languageMetaData = GetLanguageMetaObjectFromLanguageResource(languageResource);

                    // Files without a matching LanguageMeta key are skipped. For the rest,
                    // FilePath is set so that later messages can name the file.
                    if (languageMetaData != null)
                    {
                        languageMetaData.FilePath = filePath;
                        Assert.That(languageMetaData.AssemblyName, Is.Not.Null.And.Not.Empty, "AssemblyName is not set in the LanguageMeta object of " + filePath);
                        // Metadata with the same AssemblyName is collected in one list, so two
                        // files for one assembly end up under a single key.
                        if(languageMetasByAssemblyName.ContainsKey(languageMetaData.AssemblyName))
                        {
                            languageMetasByAssemblyName[languageMetaData.AssemblyName].Add(languageMetaData);
                        }
                        else
                        {
                            languageMetasByAssemblyName.Add(languageMetaData.AssemblyName, new List<LanguageMeta> { languageMetaData });
                        }
                    }
                }                
            }


        }

        /// <summary>
        /// Returns null when the dictionary is null, when no key is "LanguageMeta" or ends in
        /// ".LanguageMeta", or when the value under that key is not a LanguageMeta.
        /// </summary>
        private static LanguageMeta GetLanguageMetaObjectFromLanguageResource(ResourceDictionary dict)
        {
            string languageMetaKey = dict?.Keys.Cast<string>().FirstOrDefault(p => p.EndsWith(".LanguageMeta") || p.Equals("LanguageMeta"));

            if (!string.IsNullOrEmpty(languageMetaKey))
            {
                return dict[languageMetaKey] as LanguageMeta;
            }

            return null;
        }
    }
}
