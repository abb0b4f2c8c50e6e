using System;
using System.Globalization;
using Xamarin.Forms;

namespace Renrilio.LiftRight.Mobile.Converter
{
    /// <summary>
    /// Inverts a bool, so a view bound to IsNotEmpty shows while a list is empty and one bound to
    /// IsEmpty shows while it is not.
    /// </summary>
    public class BoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;
    }
}
