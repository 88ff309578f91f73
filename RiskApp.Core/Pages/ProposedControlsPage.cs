/*
 * Code-behind for a Xamarin.Forms page derived from BaseView, whose constructor only builds the
 * layout declared in its paired XAML.
 */
using Xamarin.Forms;

using RiskApp.Core.Controls.XLabs;
using RiskApp.Core.Infrastructure;
using RiskApp.Core.MarkupExtensions;
using RiskApp.Core.Views;
using RiskApp.Core.Converters;

using RiskApp.Localization;
using RiskApp.Models.Models;

namespace RiskApp.Core.Pages
{
    public partial class ProposedControlsPage : BaseView
    {
        public ProposedControlsPage()
        {
            // Creates the elements declared in the XAML, so any code added to this constructor
            // must come after this call.
            InitializeComponent();
        }
    }
}
