/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using RiskApp.Core.Infrastructure;
using RiskApp.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RiskApp.Core.Pages
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class RiskAssessmentsPage : BaseView
	{
		public RiskAssessmentsPage ()
		{
			// Builds the controls declared in the paired XAML; without this call the page shows
			// nothing.
			InitializeComponent ();
		}
	}
}
