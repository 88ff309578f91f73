/*
 * Code-behind for a Xamarin.Forms page whose layout comes from XAML.
 */
using Xamarin.Forms;
using RiskApp.Core.Infrastructure;

namespace RiskApp.Core.Pages
{
	public partial class AddControlPage : BaseView
	{
		public AddControlPage ()
		{
			// Builds the XAML-defined controls; named elements are null before this call.
			InitializeComponent ();
		}
    }
}
