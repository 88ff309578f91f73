/*
 * Builds the row view for one control of a hazard, binding its text, label and two commands.
 * LoadDataTemplate creates a LineLabelWithLabel and uses FindReference to bind both commands to
 * the element named "View". It uses FindResource to fetch the converter for the label. Both
 * lookups search parentValues, so it must be filled before LoadDataTemplate runs; if it is null,
 * no "View" element is found and only application resources can supply the converter.
 */
namespace RiskApp.Core.Pages
{
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;
    using RiskApp.Core.Infrastructure;
    using RiskApp.Core.Views;

    /// <summary>
    /// Sent Hazard Details Page
    /// </summary>
    public partial class SentHazardDetailsPage : BaseView
    {
        /// <summary>
        /// Builds the row shown for each control of the hazard
        /// </summary>
        private sealed partial class ControlTemplateLoader
        {
            /// <summary>
            /// Candidate ancestors, searched in array order; the first one holding a match wins.
            /// </summary>
            internal object[] parentValues;

            internal object LoadDataTemplate()
            {
                var element = new LineLabelWithLabel();
                // Gives each created row its own name scope rather than sharing one between rows.
                NameScope.SetNameScope(element, new NameScope());

                object view = FindReference("View");

                // The command comes from the BindingContext of the element named "View", while the
                // parameter "." passes this row's own item, so the command knows which control was
                // tapped.
                element.SetBinding(LineLabelWithLabel.FocusCommandProperty, new Binding("BindingContext.NavigateToControlCommand", source: view));
                element.SetBinding(LineLabelWithLabel.FocusCommandParameterProperty, new Binding("."));
                element.SetValue(LineLabelWithLabel.FocusedIndicatorColorProperty, Color.FromRgb(63, 134, 217));

                element.SetBinding(LineLabelWithLabel.ImageTapCommandProperty, new Binding("BindingContext.DeleteControlCommand", source: view));
                element.SetBinding(LineLabelWithLabel.ImageTapCommandParameterProperty, new Binding("."));

                // The "as" cast yields null when the key is missing, and the label then shows
                // Iterator without conversion.
                var converter = FindResource("ControlIteratorConverter") as IValueConverter;
                element.SetBinding(LineLabelWithLabel.LabelTextProperty, new Binding("Iterator", converter: converter));
                element.SetValue(LineLabelWithLabel.LabelTextColorProperty, Color.Gray);

                // TwoWay makes edits in the row write back to Category.Name on the item.
                element.SetBinding(LineLabelWithLabel.TextProperty, new Binding("Category.Name", BindingMode.TwoWay));
                element.SetValue(LineLabelWithLabel.TextColorProperty, Color.Black);
                element.SetValue(LineLabelWithLabel.UnfocusedIndicatorColorProperty, Color.FromRgb(154, 154, 154));
                return element;
            }

            private object FindReference(string name)
            {
                if (parentValues == null)
                {
                    return null;
                }

                foreach (var value in parentValues)
                {
                    // Entries that are not Elements cannot be searched by name and are skipped.
                    var element = value as Element;
                    if (element == null)
                    {
                        continue;
                    }

                    var found = element.FindByName<object>(name);
                    if (found != null)
                    {
                        return found;
                    }
                }

                return null;
            }

            private object FindResource(string key)
            {
                object resource;
                if (parentValues != null)
                {
                    foreach (var value in parentValues)
                    {
                        var visualElement = value as VisualElement;
                        // Resources on ancestor elements are checked before the application-wide
                        // dictionary.
                        if (visualElement != null && visualElement.Resources != null && visualElement.Resources.TryGetValue(key, out resource))
                        {
                            return resource;
                        }
                    }
                }

                // Fallback used when no ancestor holds the key, including when parentValues is
                // null.
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out resource))
                {
                    return resource;
                }

                return null;
            }
        }
    }
}
