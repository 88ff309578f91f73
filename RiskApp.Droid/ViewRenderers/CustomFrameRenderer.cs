/*
 * Replaces the frame's background with the entryBg drawable, the same one CustomEditorRenderer
 * uses, after the base renderer has set up the frame.
 */
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(RiskApp.Core.Views.CustomFrame), typeof(RiskApp.Droid.ViewRenderers.CustomFrameRenderer))]

namespace RiskApp.Droid.ViewRenderers
{
    public class CustomFrameRenderer : FrameRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Frame> e)
        {
            base.OnElementChanged(e);
            SetBackgroundDrawable(Resources.GetDrawable(Resource.Drawable.entryBg));
        }
    }
}
