/*
 * Renders CustomEditor with the entryBg background. While a finger is down on the editor, the
 * parent is asked not to intercept touch events. On every element property change, the editor's
 * Focusable flag follows the CustomEditor's Enabled value.
 */
using System.ComponentModel;
using Android.Content;
using Android.Text;
using Android.Views;
using RiskApp.Core.Controls;
using RiskApp.Droid.ViewRenderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(RiskApp.Core.Controls.CustomEditor), typeof(RiskApp.Droid.ViewRenderers.CustomEditorRenderer))]

namespace RiskApp.Droid.ViewRenderers
{
    public class CustomEditorRenderer : EditorRenderer
    {
        const string Enabled = "";

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> elementChangedEventArgs)
        {
            base.OnElementChanged(elementChangedEventArgs);
            // Returns before wiring anything when no native control exists, which happens for
            // example when the element is removed.
            if (Control == null) return;
            Control.SetBackgroundResource(Resource.Drawable.entryBg);

            Control.Touch += delegate(object sender, Android.Views.View.TouchEventArgs args) {
              switch (args.Event.Action)
                {
                    // Disallow ScrollView to intercept touch events.
                    case MotionEventActions.Down:
                         Control.Parent.RequestDisallowInterceptTouchEvent(true);
                        break;

                    // Allow ScrollView to intercept touch events.
                    case MotionEventActions.Up:
                         Control.Parent.RequestDisallowInterceptTouchEvent(false);
                        break;
                }
                // Leaving the event unhandled lets the EditText still process the touch for cursor
                // placement and its own scrolling.
                args.Handled = false;
            };
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // The sender must be a CustomEditor; any other type gives null here and throws
            // NullReferenceException.
            Control.Focusable = (sender as CustomEditor).Enabled;
        }
    }
}
