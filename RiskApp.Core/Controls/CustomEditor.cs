using Xamarin.Forms;

namespace RiskApp.Core.Controls
{
    /// <summary>
    /// Editor whose bindable Enabled drives IsEnabled; the platform renderer also reads it to stop
    /// a disabled editor from taking focus.
    /// </summary>
    public class CustomEditor : Editor
    {
        public static readonly BindableProperty EnabledProperty = BindableProperty.Create("Enabled", typeof(bool), typeof(CustomEditor), true, BindingMode.TwoWay, propertyChanged: EnabledPropertyChanged);

        public bool Enabled
        {
            get { return (bool)GetValue(EnabledProperty); }
            set { SetValue(EnabledProperty, value); }
        }

        private static void EnabledPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomEditor)bindable).IsEnabled = (bool)newValue;
        }
    }
}
