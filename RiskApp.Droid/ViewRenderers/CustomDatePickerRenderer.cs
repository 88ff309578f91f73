/*
 * Renders CustomDatePickerLabel as a plain date field. After the base renderer builds its views,
 * each direct child gets a transparent background and zero padding. This runs on every element
 * change, including changes to a null element.
 */
using Android.Content;
using Android.Graphics.Drawables;
using RiskApp.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

[assembly: ExportRenderer(typeof(RiskApp.Core.Views.WorkDetails.CustomDatePickerLabel), typeof(RiskApp.Droid.ViewRenderers.CustomDatePickerRenderer))]

namespace RiskApp.Droid.ViewRenderers
{
    class CustomDatePickerRenderer : DatePickerRenderer
    {

        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);

            // Only direct children are changed; views nested deeper keep their own background and
            // padding.
            for (var i = 0; i < ViewGroup.ChildCount; i++)
            {
                var view = ViewGroup.GetChildAt(i);
                view.Background = new ColorDrawable(Color.Transparent);
                view.SetPadding(0, 0, 0, 0);
            }
        }
    }
}
