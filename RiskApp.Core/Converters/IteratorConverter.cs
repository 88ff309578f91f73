/*
 * Builds an item caption from a localized word and the bound number. Each subclass only chooses
 * the word, which is read from Strings on every conversion. Trimming the word keeps a single space
 * before the number, and a null value leaves the caption followed by one space.
 */
using System;
using System.Globalization;
using RiskApp.Localization;
using Xamarin.Forms;

namespace RiskApp.Core.Converters
{
    /// <summary>
    /// Turns an item's 1-based Iterator into its caption, e.g. "Control 2".
    /// </summary>
    public abstract class IteratorConverter : IValueConverter
    {
        protected abstract string Caption { get; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return $"{Caption.Trim()} {value}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    public class ControlIteratorConverter : IteratorConverter
    {
        protected override string Caption => Strings.Control;
    }

    public class HazardIteratorConverter : IteratorConverter
    {
        protected override string Caption => Strings.Hazard;
    }

    public class TaskIteratorConverter : IteratorConverter
    {
        protected override string Caption => Strings.Task;
    }
}
