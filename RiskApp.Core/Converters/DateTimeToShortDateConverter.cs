using System;
using System.Globalization;
using Xamarin.Forms;

namespace RiskApp.Core.Converters
{
    /// <summary>
    /// Shows a date in the short date pattern of the culture.
    /// </summary>
    public class DateTimeToShortDateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime ? ((DateTime)value).ToString("d", culture) : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
