/*
 * Maps a bool to a view opacity as a double, the type Opacity takes. A value that is not a bool,
 * null included, counts as false, so Positive hides the view and Negative shows it. ConvertBack
 * returns Binding.DoNothing, which leaves the source unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RiskApp.Core.Converters
{
    /// <summary>
    /// Positive: true shows the view (opacity 1), false hides it (opacity 0); Negative: the inverse.
    /// </summary>
    public class PositiveBoolToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool && (bool)value ? 1.0 : 0.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    public class NegativeBoolToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool && (bool)value ? 0.0 : 1.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
