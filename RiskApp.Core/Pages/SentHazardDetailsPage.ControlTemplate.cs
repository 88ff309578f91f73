/*
 * Builds the item template for a list of controls. Each item becomes a LineLabelWithLabel whose
 * focus and image-tap commands come from the page's view model and receive the item itself. Its
 * label and text are bound to the item's own properties.
 */
using RiskApp.Core.Infrastructure;
using RiskApp.Core.Views;
using Xamarin.Forms;

namespace RiskApp.Core.Pages
{
    public partial class SentHazardDetailsPage : BaseView
    {
        private DataTemplate CreateControlTemplate()
        {
            return new DataTemplate(() =>
            {
                // This lookup runs each time the template creates an item. The commands are read
                // from the BindingContext of the element named "View", because each control's own
                // context is its row item.
                var view = this.FindByName<BindableObject>("View");
                var control = new LineLabelWithLabel();

                control.SetBinding(LineLabelWithLabel.FocusCommandProperty,
                    new Binding("BindingContext.NavigateToControlCommand", source: view));
                // Passes the whole row item as the command parameter.
                control.SetBinding(LineLabelWithLabel.FocusCommandParameterProperty, new Binding("."));
                control.SetValue(LineLabelWithLabel.FocusedIndicatorColorProperty, Color.FromRgb(63, 134, 217));

                control.SetBinding(LineLabelWithLabel.ImageTapCommandProperty,
                    new Binding("BindingContext.DeleteControlCommand", source: view));
                control.SetBinding(LineLabelWithLabel.ImageTapCommandParameterProperty, new Binding("."));

                control.SetBinding(LineLabelWithLabel.LabelTextProperty,
                    new Binding("Iterator", converter: (IValueConverter)Resources["ControlIteratorConverter"]));
                control.SetValue(LineLabelWithLabel.LabelTextColorProperty, Color.Gray);

                // Two-way, so text edited in the control is written back to Category.Name.
                control.SetBinding(LineLabelWithLabel.TextProperty, new Binding("Category.Name", BindingMode.TwoWay));
                control.SetValue(LineLabelWithLabel.TextColorProperty, Color.Black);
                control.SetValue(LineLabelWithLabel.UnfocusedIndicatorColorProperty, Color.FromRgb(154, 154, 154));

                return control;
            });
        }
    }
}
