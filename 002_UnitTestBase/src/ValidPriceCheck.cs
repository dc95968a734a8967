/*
 * Checks that every application other than the template has a positive price that the shared price
 * helper accepts. Problems are returned as error items rather than thrown.
 */
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using UnitTestBase.UnitTestModel;

namespace UnitTestBase
{
    public class ValidPriceCheck
    {
        private static string TestName = "ValidPriceCheck";

        public static List<UnitTestModel.OutputItem> CheckValidPrice(AbCommons.Models.AppInformation appInfo)
        {
            List<UnitTestModel.OutputItem> results = new List<UnitTestModel.OutputItem>();

            // The app named ApplicationTemplate, in any letter case, skips the price check and
            // gets an empty list.
            if (string.Equals(appInfo.AppName.ToLowerInvariant(), "ApplicationTemplate".ToLowerInvariant()))
                return results;

            // A zero or negative price is reported as not set, and the helper lookup is skipped. A
            // positive price must also pass IsPriceValid, or the second error is added.
            if (appInfo.Price <= 0.0)
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Price is not set in AppInformation", TestName));
            else if (!AbDefault.Helper.DiscountAndUrlHelper.IsPriceValid(appInfo.Price))
                results.Add(new UnitTestModel.OutputItem(UnitTestModel.OutputItemType.Error, "Price does not exist in the dictionary. Has to be added by AbCore team to AbDefault.Helper.DiscountHelper and on server side by web team to class ProductData, Method getInAppAdBuyPriceForPrice()", TestName));

            return results;
        }
    }
}
