/*
 * Code-behind for a page that only loads its XAML-defined layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RiskApp.Core.Pages
{
    public partial class HazardDetailsPage : Infrastructure.BaseView
    {
        public HazardDetailsPage()
        {
            // Builds the controls declared in XAML; without it the page shows nothing.
            InitializeComponent();
        }
    }
}
