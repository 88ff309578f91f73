/*
 * Code-behind for the picker page; its constructor loads the XAML layout through
 * InitializeComponent.
 */
using RiskApp.Core.Infrastructure;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RiskApp.Core.Pages
{
    public partial class PickerPage : BaseView
    {
        public PickerPage()
        {
            InitializeComponent();
        }
    }
}
