/*
 * Builds the row template for the work details page's task list and looks up resources for it,
 * checking the page first and then the application. In each row, the enabled state, focus command
 * and delete command come from the element named "View". The label and the editable description
 * come from the row's own task.
 */
using RiskApp.Core.Infrastructure;
using RiskApp.Core.ViewModels;
using RiskApp.Core.Views;
using Xamarin.Forms;

namespace RiskApp.Core.Pages
{
    public partial class WorkDetailsPage : BaseView
    {
        private DataTemplate CreateWorkTaskTemplate()
        {
            return new DataTemplate(() =>
            {
                // The row's own context is a task, so page-level state and commands are bound with
                // this element as the source.
                var view = this.FindByName<object>("View");
                var line = new LineLabelWithLabel();

                line.SetBinding(LineLabelWithLabel.EnabledProperty, new Binding(
                    "BindingContext.Assessment.State",
                    converter: (IValueConverter)FindStaticResource("StateToEnabledConverter"),
                    source: view));
                line.SetBinding(LineLabelWithLabel.FocusCommandProperty, new Binding(
                    "BindingContext.NavigateToTaskCommand",
                    source: view));
                // "." passes the task item itself, so the navigate command knows which task was
                // focused.
                line.SetBinding(LineLabelWithLabel.FocusCommandParameterProperty, new Binding("."));
                line.FocusedIndicatorColor = (Color)FindStaticResource("AppFocusedIndicatorColor");
                line.Image = "icondelete.png";
                line.SetBinding(LineLabelWithLabel.ImageTapCommandProperty, new Binding(
                    "BindingContext.DeleteWorkTasksCommand",
                    source: view));
                // The same whole-item parameter tells the delete command which task to remove.
                line.SetBinding(LineLabelWithLabel.ImageTapCommandParameterProperty, new Binding("."));
                line.SetBinding(LineLabelWithLabel.LabelTextProperty, new Binding(
                    "Iterator",
                    converter: (IValueConverter)FindStaticResource("TaskIteratorConverter")));
                line.SetValue(LineLabelWithLabel.LabelTextColorProperty, Color.Gray);
                // TwoWay writes text edits back to the task's Description.
                line.SetBinding(LineLabelWithLabel.TextProperty, new Binding("Description", BindingMode.TwoWay));
                line.SetValue(LineLabelWithLabel.TextColorProperty, Color.Black);
                line.UnfocusedIndicatorColor = (Color)FindStaticResource("AppUnfocusedIndicatorColor");

                return line;
            });
        }

        private object FindStaticResource(string key)
        {
            object value;
            // Page resources are checked first, so a page key overrides an application key with
            // the same name.
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value;
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            // The result is null when neither dictionary has the key.
            return null;
        }
    }
}
