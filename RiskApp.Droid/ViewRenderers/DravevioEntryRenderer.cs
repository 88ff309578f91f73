/*
 * Hides the native Entry background by making it fully transparent, and adds top padding equal to
 * the unit8 dimension.
 */
using Android.Content;
using RiskApp.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(RiskApp.Core.Views.DravevioEntry), typeof(RiskApp.Droid.ViewRenderers.DravevioEntryRenderer))]


namespace RiskApp.Droid.ViewRenderers
{
    public class DravevioEntryRenderer : EntryRenderer
    {
        private const string IsEnabled = "";

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            // Mutate gives this control its own drawable state, so setting alpha to 0 does not
            // hide the background of other entries that share it.
            if (Control?.Background != null) Control.Background.Mutate().Alpha = 0;

            if (Control != null)
            {
                // GetDimension returns pixels as a float, and the cast truncates the value; the
                // other three sides are set to zero.
                Control.SetPadding(0, (int) Resources.GetDimension(Resource.Dimension.unit8), 0, 0);
            };
        }
    }
}
