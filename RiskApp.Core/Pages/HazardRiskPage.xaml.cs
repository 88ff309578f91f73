/*
 * Xamarin.Forms page deriving from BaseView, with its layout declared in XAML.
 */
using Xamarin.Forms;
using MvvmCross.Forms.Presenter.Core;
using RiskApp.Core.Infrastructure;

namespace RiskApp.Core.Pages
{
    public partial class HazardRiskPage : BaseView
    {
        public HazardRiskPage()
        {
            // Builds that XAML layout into this page.
            InitializeComponent();

        }
    }
}
