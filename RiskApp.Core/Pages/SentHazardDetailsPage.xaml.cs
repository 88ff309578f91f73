using Xamarin.Forms;
using RiskApp.Core.Infrastructure;

namespace RiskApp.Core.Pages
{
	public partial class SentHazardDetailsPage : BaseView
	{
		public SentHazardDetailsPage ()
		{
			InitializeComponent ();
			// Must follow InitializeComponent, which creates the XAML-named ControlsRepeater
			// before its item template is set.
			ControlsRepeater.ItemTemplate = CreateControlTemplate ();
		}
	}
}
