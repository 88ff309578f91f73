using Android.Animation;
using RiskApp.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(RiskApp.Core.Views.TapAnimatedButton), typeof(RiskApp.Droid.ViewRenderers.TapAnimatedButtonRenderer))]

namespace RiskApp.Droid.ViewRenderers
{
    public class TapAnimatedButtonRenderer : ButtonRenderer
    {
        private bool _viewFixed;
        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);
            // Runs once per renderer: adds 20 to the height and squares the corners, so later
            // element changes do not keep growing it. The button is not laid out yet, so its
            // natural height is measured first.
            if (!_viewFixed)
            {
                _viewFixed = true;
                Control.Measure(0, 0);
                Control.SetHeight(Control.MeasuredHeight + 20);
                e.NewElement.BorderRadius = 0;
            }
        }
    }
}
