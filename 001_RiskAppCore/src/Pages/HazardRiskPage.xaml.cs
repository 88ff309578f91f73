using Xamarin.Forms;
using MvvmCross.Forms.Presenter.Core;
using RiskApp.Core.Infrastructure;
using RiskApp.Models.ViewModels.Controls;
using RiskApp.Models.ViewModels;

namespace RiskApp.Core.Pages
{
    public partial class HazardRiskPage : BaseView
    {
        public HazardRiskPage()
        {
            // Builds the controls declared in the XAML, including the x:Reference View target used
            // by the title binding.
            InitializeComponent();

        }
    }
}
