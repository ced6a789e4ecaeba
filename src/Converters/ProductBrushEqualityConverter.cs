using System;
using System.Globalization;
using Xamarin.Forms;

namespace ErpApp.Pages.Products
{
    /// <summary>True when the selected brush index equals the index given as the parameter.</summary>
    public class ProductBrushEqualityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is int index && index == int.Parse((string)parameter, CultureInfo.InvariantCulture);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
