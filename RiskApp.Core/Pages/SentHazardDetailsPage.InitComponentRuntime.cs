/*
 * Builds the page's visual tree by loading the XAML markup for its type at runtime.
 */
using RiskApp.Core.Infrastructure;
using Xamarin.Forms.Xaml;

namespace RiskApp.Core.Pages
{
    public partial class SentHazardDetailsPage : BaseView
    {
	    private void __InitComponentRuntime ()
	    {
		// The page type tells the loader which class's markup to apply to this instance.
		Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof (global::RiskApp.Core.Pages.SentHazardDetailsPage));
	    }
    }
}
