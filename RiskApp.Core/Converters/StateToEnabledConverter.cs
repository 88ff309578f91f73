/*
 * Only the Sent state turns editing off. Null, any other state and any value that is not an
 * AssessmentState all give true, and ConvertBack leaves the source unchanged.
 */
using System;
using System.Globalization;
using RiskApp.Models.Enums;
using Xamarin.Forms;

namespace RiskApp.Core.Converters
{
    /// <summary>
    /// An assessment can be edited unless it has been sent.
    /// </summary>
    public class StateToEnabledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is AssessmentState && (AssessmentState)value == AssessmentState.Sent);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
