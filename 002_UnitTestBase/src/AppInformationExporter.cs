/*
 * Round-trips an application description through a JSON file and reports each difference as an
 * error item instead of throwing. ExportAppInformation writes the object to a file named "config"
 * in the given directory. It reads the file back with the same serialization helper and hands both
 * copies to CheckDeserializedAppInformation. That method compares the scalar fields, the feature
 * flags and the additional parameters one by one. All findings go into one list that the caller
 * receives, so an empty list means the round trip kept every compared value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using AbCommons.Models;
using AbCommons.Helper;
using NUnit.Framework;

namespace UnitTestBase
{
    public class AppInformationExporter
    {
        /// <summary>
        /// Tag attached to every output item produced here, so callers can tell which check a
        /// message came from.
        /// </summary>
        private static string TestName = "AppInformationExporter";
        

        /// <summary>
        /// A null appInfo yields a list with a single error, and no file is touched.
        /// </summary>
        public static List<UnitTestModel.OutputItem> ExportAppInformation(string directoryName, AppInformation appInfo)
        {
            List<UnitTestModel.OutputItem> results = new List<UnitTestModel.OutputItem>();

            if (appInfo == null)
            {
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "AppInformation is null", TestName));
                return results;
            }

            try
            {
                // A missing directory is recorded but does not end the method; any exception from
                // the write that follows is reported through the catch block as another item.
                if (!Directory.Exists(directoryName))
                    results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Directory does not exist at: " + directoryName, TestName));

                string path = Path.Combine(directoryName, "config");

                // Deleting an older file first means the existence check after the write reflects
                // this run, not a file left over from an earlier one.
                if (File.Exists(path))
                    File.Delete(path);

                SerializationHelper.JsonSerializeToFile(appInfo, path);

                // The read below still runs when the file is absent; an exception from it is
                // caught and reported like any other failure.
                if (!File.Exists(path))
                    results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Config file was not created! - " + path, TestName));

                // Reading back through the same helper checks that the written JSON can be loaded
                // again, not just that a file exists.
                AppInformation appInfoDeserialized = SerializationHelper.JsonDeserializeFromFile<AppInformation>(path);

                // results is passed by reference, so the comparison appends its items to the same
                // list that is returned here.
                CheckDeserializedAppInformation(appInfo, appInfoDeserialized, ref results);
            }
            catch (Exception ex)
            {
                // Any failure becomes one error item with the full exception text, including a
                // null Features object on either copy during the comparison. Items added before
                // the failure stay in the list.
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Exception occured: " + ex.ToString(), TestName));
            }

            return results;
        }

        /// <summary>
        /// Compares the original with the copy read back and appends one error per differing field;
        /// it never removes items.
        /// </summary>
        private static void CheckDeserializedAppInformation(AppInformation appInfo, AppInformation appInfoDeserialized, ref List<UnitTestModel.OutputItem> results)
        {
            // With a null copy, the field comparisons below would throw, so this case is reported
            // once and the method returns.
            if (appInfoDeserialized == null)
            {
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Deserialized AppInformation is null", TestName));
                return;
            }
                
            if (appInfo.AppId != appInfoDeserialized.AppId)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, string.Format("Deserialized AppInformation AppId != original AppInformation AppId: {0} != {1}", appInfo.AppId, appInfoDeserialized.AppId), TestName));

            // For string properties such as AppName, != compares ordinally and case-sensitively,
            // so a null and an empty string count as different.
            if (appInfo.AppName != appInfoDeserialized.AppName)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Deserialized AppInformation AppName != original AppInformation AppName: " + appInfo.AppName + " != " + appInfoDeserialized.AppName, TestName));

            if (appInfo.BuildId != appInfoDeserialized.BuildId)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Deserialized AppInformation BuildId != original AppInformation BuildId: " + appInfo.BuildId + " != " + appInfoDeserialized.BuildId, TestName));

            if (appInfo.BuildNumber != appInfoDeserialized.BuildNumber)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Deserialized AppInformation BuildNumber != original AppInformation BuildNumber: " + appInfo.BuildNumber + " != " + appInfoDeserialized.BuildNumber, TestName));

            if (appInfo.CompanyName != appInfoDeserialized.CompanyName)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Deserialized AppInformation CompanyName != original AppInformation CompanyName: " + appInfo.CompanyName + " != " + appInfoDeserialized.CompanyName, TestName));

            if (appInfo.DebugMode != appInfoDeserialized.DebugMode)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, string.Format("Deserialized AppInformation DebugMode != original AppInformation DebugMode: {0} != {1}", appInfo.DebugMode, appInfoDeserialized.DebugMode), TestName));

            // Price is compared for exact equality, so any change in its numeric value after
            // passing through the JSON text is reported, however small.
            if (appInfo.Price != appInfoDeserialized.Price)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, string.Format("Deserialized AppInformation Price != original AppInformation Price: {0} != {1}", appInfo.Price, appInfoDeserialized.Price), TestName));

            if (appInfo.ProVersionAppender != appInfoDeserialized.ProVersionAppender)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Deserialized AppInformation ProVersionAppender != original AppInformation ProVersionAppender: " + appInfo.ProVersionAppender + " != " + appInfoDeserialized.ProVersionAppender, TestName));

            if (appInfo.PromoTag != appInfoDeserialized.PromoTag)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Deserialized AppInformation PromoTag != original AppInformation PromoTag: " + appInfo.PromoTag + " != " + appInfoDeserialized.PromoTag, TestName));

            if (appInfo.Purpose != appInfoDeserialized.Purpose)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, string.Format("Deserialized AppInformation Purpose != original AppInformation Purpose: {0} != {1}", appInfo.Purpose, appInfoDeserialized.Purpose), TestName));

            if (appInfo.SetupAppId != appInfoDeserialized.SetupAppId)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Deserialized AppInformation SetupAppId != original AppInformation SetupAppId: " + appInfo.SetupAppId + " != " + appInfoDeserialized.SetupAppId, TestName));

            if (appInfo.Title != appInfoDeserialized.Title)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Deserialized AppInformation Title != original AppInformation Title: " + appInfo.Title + " != " + appInfoDeserialized.Title, TestName));

            if (appInfo.Version != appInfoDeserialized.Version)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, string.Format("Deserialized AppInformation Version != original AppInformation Version: {0} != {1}", appInfo.Version, appInfoDeserialized.Version), TestName));

            if (appInfo.Year != appInfoDeserialized.Year)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, string.Format("Deserialized AppInformation Year != original AppInformation Year: {0} != {1}", appInfo.Year, appInfoDeserialized.Year), TestName));

            // The four feature flags are read through Features on both copies. If either Features
            // is null, the access throws, the remaining checks are skipped and the exception is
            // reported by the caller's catch block.
            if (appInfo.Features.Advertisements != appInfoDeserialized.Features.Advertisements)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, string.Format("Deserialized AppInformation Features.Advertisements != original AppInformation Features.Advertisements: {0} != {1}", appInfo.Features.Advertisements, appInfoDeserialized.Features.Advertisements), TestName));

            if (appInfo.Features.Expires != appInfoDeserialized.Features.Expires)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, string.Format("Deserialized AppInformation Features.Expires != original AppInformation Features.Expires: {0} != {1}", appInfo.Features.Expires, appInfoDeserialized.Features.Expires), TestName));

            if (appInfo.Features.LiteRegistration != appInfoDeserialized.Features.LiteRegistration)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, string.Format("Deserialized AppInformation Features.LiteRegistration != original AppInformation Features.LiteRegistration: {0} != {1}", appInfo.Features.LiteRegistration, appInfoDeserialized.Features.LiteRegistration), TestName));

            if (appInfo.Features.TipScreen != appInfoDeserialized.Features.TipScreen)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, string.Format("Deserialized AppInformation Features.TipScreen != original AppInformation Features.TipScreen: {0} != {1}", appInfo.Features.TipScreen, appInfoDeserialized.Features.TipScreen), TestName));

            // Parameters are only compared entry by entry when both sides have a collection.
            if (appInfo.AdditionalParameters != null && appInfoDeserialized.AdditionalParameters != null)
            {
                // When the counts are equal, finding every original key in the copy also rules out
                // extra keys in the copy. Example: original {a:1, b:2} and copy {a:1, c:2} have
                // the same count; b is reported missing, so the extra c needs no check of its own.
                if (appInfo.AdditionalParameters.Count == appInfoDeserialized.AdditionalParameters.Count)
                {
                    foreach (var additionalParameter in appInfo.AdditionalParameters)
                    {
                        if (appInfoDeserialized.AdditionalParameters.ContainsKey(additionalParameter.Key))
                        {
                            // A key present on both sides with different values is reported with
                            // both values, original first.
                            if (additionalParameter.Value != appInfoDeserialized.AdditionalParameters[additionalParameter.Key])
                                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Deserialized AppInformation AdditionalParameters value is not equal for key " + additionalParameter.Key + " - " + additionalParameter.Value + " != " + appInfoDeserialized.AdditionalParameters[additionalParameter.Key], TestName));
                        }
                        else
                        {
                            results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Deserialized AppInformation AdditionalParameters not contain key " + additionalParameter.Key, TestName));
                        }
                    }
                }
                else
                {
                    // When the counts differ, no per-key items are produced; this single item
                    // stands for every difference in the collection.
                    results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Deserialized AppInformation AdditionalParameters length != original AppInformation AdditionalParameters length", TestName));
                }
            }
            else if (appInfo.AdditionalParameters != null && appInfoDeserialized.AdditionalParameters == null)
            {
                // Only the case where the original has parameters and the copy lost them is
                // reported here; when both are null nothing is added.
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Deserialized AppInformation AdditionalParameters != original AppInformation AdditionalParameters", TestName));
            }
        }
    }
}
