using System;
using System.Globalization;
using RiskApp.Models.Enums;
using Xamarin.Forms;

namespace RiskApp.Core.Converters
{
    /// <summary>
    /// Shows a sent assessment with the sent icon and any other with the draft icon.
    /// </summary>
    public class StateToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool sent = value is AssessmentState && (AssessmentState)value == AssessmentState.Sent;
            return ImageSource.FromFile(sent ? "iconsent.png" : "icondraft.png");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
