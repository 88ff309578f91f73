/*
 * Xamarin.Forms page whose constructor only builds the layout declared in its paired XAML.
 */
using Xamarin.Forms;

namespace RiskApp.Core.Pages
{
    public partial class PostControlRiskAssessmentPage : RiskApp.Core.Infrastructure.BaseView
    {
        public PostControlRiskAssessmentPage()
        {
            // Must run before any named XAML element is used.
            InitializeComponent();
        }
    }
}
