/*
 * Maps a bool to one of two gradient brushes, looked up by key in the main window's resources, for
 * one-way bindings; conversion back is not supported and throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using AbCommons.Helper;

namespace CleverBuy.View.Converters
{
    [ValueConversion(typeof (bool), typeof (LinearGradientBrush))]
    public class PowerColorConverter:IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
           // At design time there is no running app window to search, so the converter returns
           // UnsetValue and the binding falls back to its fallback or default value.
           if(DebugHelper.IsDesignTime())
                return DependencyProperty.UnsetValue;

            if(value == null)
                return DependencyProperty.UnsetValue;

            // A non-bool value throws InvalidCastException here.
            var boolValue = (bool) value;


            var mainWindow = App.Current.MainWindow;

            // True gives "Power.Green" and false gives "Power.Blue"; FindResource throws if the
            // key is missing, and the "as" cast yields null if the resource is not a
            // LinearGradientBrush.
            return mainWindow == null ? DependencyProperty.UnsetValue 
                : (boolValue ? mainWindow.FindResource("Power.Green") as LinearGradientBrush : mainWindow.FindResource("Power.Blue") as LinearGradientBrush);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
