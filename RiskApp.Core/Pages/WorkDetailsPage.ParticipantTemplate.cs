/*
 * Builds a participant row as a LineEntry styled from app-wide resources: its text edits the
 * item's Name, and tapping its delete icon runs the page's DeleteParticipantCommand with that
 * item.
 */
using RiskApp.Core.Infrastructure;
using RiskApp.Core.Views;
using Xamarin.Forms;

namespace RiskApp.Core.Pages
{
    using App = Xamarin.Forms.Application;
    public partial class WorkDetailsPage : BaseView
    {
        object LoadDataTemplate()
        {
            // Bindings without a source resolve against the participant item, so page-level
            // bindings use the element named "View" as their source to reach its BindingContext.
            var view = this.FindByName<Element>("View");
            var entry = new LineEntry
            {
                Margin = new Thickness(5, 2, 5, 2),
                FocusedIndicatorColor = (Color)App.Current.Resources["AppFocusedIndicatorColor"],
                Image = "icondelete.png",
                Style = (Style)App.Current.Resources["EntryStyle"],
                TextColor = (Color)App.Current.Resources["AppTextColor"],
                UnfocusedIndicatorColor = (Color)App.Current.Resources["AppUnfocusedIndicatorColor"],
            };
            // The assessment state, passed through StateToEnabledConverter, decides whether the
            // row can be edited.
            entry.SetBinding(LineEntry.EnabledProperty,
                new Binding("BindingContext.Assessment.State",
                    converter: (IValueConverter)App.Current.Resources["StateToEnabledConverter"],
                    source: view));
            entry.SetBinding(LineEntry.ImageTapCommandProperty,
                new Binding("BindingContext.DeleteParticipantCommand", source: view));
            // "." passes the whole participant item as the command parameter, so the command knows
            // which row to delete.
            entry.SetBinding(LineEntry.ImageTapCommandParameterProperty, new Binding("."));
            // TwoWay writes typed text back to the item's Name.
            entry.SetBinding(LineEntry.TextProperty, new Binding("Name", BindingMode.TwoWay));
            return entry;
        }
    }
}
