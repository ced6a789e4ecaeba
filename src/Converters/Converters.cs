/*
 * Gives true or false to bindings, and both converters are one-way. A value of the wrong type,
 * including null, gives false instead of throwing.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ErpApp.Converters
{
    /// <summary>True when the value is a non-empty text.</summary>
    public class OrderStringValueConverter : IValueConverter
    {
        /// <summary>
        /// Null and non-string values both give false.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !string.IsNullOrEmpty(value as string);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>True for an even index.</summary>
    public class IsEvenConverter : IValueConverter
    {
        /// <summary>
        /// Negative indexes also work: -2 gives true and -3 gives false, because -3 % 2 is -1.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is int index && index % 2 == 0;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
