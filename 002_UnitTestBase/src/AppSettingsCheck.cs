/*
 * Validates an application description before a build and returns one error item per broken rule,
 * without stopping at the first. Required text fields must be non-empty and Version must be
 * positive. Placeholder ids are rejected for every app except the one named "ApplicationTemplate".
 * PromoTag must match a fixed pattern, checked character by character in ValidatePromoTag. Build
 * number and build id are only required when isJenkinsBuild is true.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AbCommons.Models;

namespace UnitTestBase
{
    public class AppSettingsCheck
    {
        private static string TestName = "AppSettingsCheck";

        /// <summary>
        /// A null appInfo gives a list with a single error; otherwise every rule runs and each
        /// failure adds its own item.
        /// </summary>
        public static List<UnitTestModel.OutputItem> CheckAppSettings(AppInformation appInfo, bool isJenkinsBuild)
        {
            List<UnitTestModel.OutputItem> results = new List<UnitTestModel.OutputItem>();

            if (appInfo == null)
            {
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "AppInformation is null.", TestName));
                return results;
            }

            ValidatePromoTag(ref results, appInfo.PromoTag);

            if (string.IsNullOrEmpty(appInfo.AppName))
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "AppName not set in the AppInformation.", TestName));

            // This check is case-sensitive and exempts only an AppName spelled exactly
            // "ApplicationTemplate"; an id made only of whitespace is also rejected.
            if (string.IsNullOrWhiteSpace(appInfo.SetupAppId) || (appInfo.SetupAppId.Equals("SetupAppIdPlaceholder") && !string.Equals(appInfo.AppName, "ApplicationTemplate")))
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "SetupAppId not set in the AppInformation.", TestName));

            // Case-insensitive counterpart of the check above. An id of exactly
            // "SetupAppIdPlaceholder" on another app yields both messages, while
            // "setupappidplaceholder" yields only this one. With a null AppName, the ?. operator
            // keeps this from throwing, and that app is not exempt.
            if (!string.Equals(appInfo.AppName?.ToLowerInvariant(), "ApplicationTemplate".ToLowerInvariant()) && appInfo.SetupAppId != null && string.Equals(appInfo.SetupAppId.ToLowerInvariant(), "SetupAppIdPlaceholder".ToLowerInvariant()))
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "SetupAppId still has the default value.", TestName));

            if (string.IsNullOrEmpty(appInfo.CompanyName))
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "CompanyName not set in the AppInformation.", TestName));

            if (string.IsNullOrEmpty(appInfo.Title))
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Title not set in the AppInformation.", TestName));

            // Zero or a negative value counts as not set.
            if (appInfo.Version <= 0.0)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Version not set in the AppInformation.", TestName));

            // The template app is exempt; any other app must use an AppId other than 0, 28 and
            // 9999.
            if (!string.Equals(appInfo.AppName?.ToLowerInvariant(), "ApplicationTemplate".ToLowerInvariant()) && (appInfo.AppId == 0 || appInfo.AppId == 28 || appInfo.AppId == 9999))
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "AppId not set in the settings or is the default 28 or 9999. Please enter a program specific id.", TestName));

            // The two build fields are only required when the caller flags a build server run;
            // local runs skip them.
            if (isJenkinsBuild)
            {
                if (string.IsNullOrEmpty(appInfo.BuildNumber))
                    results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "JenkinsBuildNumber not set in the settings. Should be set by Jenkins.", TestName));

                if (string.IsNullOrEmpty(appInfo.BuildId))
                    results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "JenkinsBuildId not set in the settings. Should be set by Jenkins.", TestName));
            }

            return results;
        }

        /// <summary>
        /// Enforces this pattern: positions 0 to 2 are letters or digits, position 3 is a hyphen
        /// and position 4 is a W in either case. A longer tag needs a hyphen at position 5,
        /// followed by letters, digits, hyphens or underscores. Example: "AB1-W" and "ab1-w-Beta_2"
        /// pass, "AB1-X" fails at position 4, and "AB1-W_x" fails at position 5.
        /// </summary>
        private static void ValidatePromoTag(ref List<UnitTestModel.OutputItem> results, string promoTag)
        {
            if (string.IsNullOrEmpty(promoTag))
            {
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "PromoTag not set in the AppInformation. Should be set by Jenkins.", TestName));
            }
            else if (promoTag.Length < 5)
            {
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "PromoTag has to be at least 5 characters long. Value is " + promoTag, TestName));
            }
            else
            {
                // Each offending character gets its own item, so "A#!-W" produces two items, for
                // positions 1 and 2.
                for (var i = 0; i < 3; i++)
                {
                    if (!Char.IsLetter(promoTag, i) && !Char.IsDigit(promoTag, i))
                        results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, string.Format("The character \"{0}\" at position {1} (zero-based counting) is not allowed. It has to be a letter or a digit", promoTag[i], i), TestName));
                }

                if (promoTag[3] != '-')
                    results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, string.Format("The char '-' at position 3 (zero-based counting) cannot be found. Found instead: \"{0}\"", promoTag[3]), TestName));

                if (!char.ToLower(promoTag[4]).Equals('w'))
                    results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, string.Format("The char \"{0}\" at position 4 (zero-based counting) has to be a W as Windows indicator.", promoTag[4]), TestName));

                // Position 5 and the tail are only checked when the tag is longer than five
                // characters; "AB1-W-" passes, because the loop from 6 has nothing to check.
                if (promoTag.Length > 5)
                {
                    if (promoTag[5] != '-')
                        results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, string.Format("The char '-' at position 5 (zero-based counting) cannot be found. Found instead: \"{0}\"", promoTag[5]), TestName));
                    for (var i = 6; i < promoTag.Length; i++)
                    {
                        if (!Char.IsLetterOrDigit(promoTag[i]) && promoTag[i] != '-' && promoTag[i] != '_')
                            results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, string.Format("The char or digit \"{0}\" at position {1} (zero-based counting) is not allowed. It has to be a letter, number, - or _", promoTag[i], i), TestName));
                    }
                }
            }
        }
    }
}
