/*
 * Xamarin.Forms page deriving from BaseView; its constructor only loads the XAML-declared layout.
 */
using Xamarin.Forms;
using RiskApp.Core.Infrastructure;

namespace RiskApp.Core.Pages
{
    public partial class AddProposedControlPage : BaseView
    {
        public AddProposedControlPage()
        {
            // Builds the controls declared in the paired XAML, so it must run before they're used.
            InitializeComponent();
        }
    }
}
