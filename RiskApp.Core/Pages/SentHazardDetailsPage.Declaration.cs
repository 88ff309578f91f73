using Xamarin.Forms;
using MvvmCross.Core.ViewModels;
using Plugin.Settings;
using RiskApp.Core.Converters;
using RiskApp.Core.Infrastructure;
using RiskApp.Core.Helpers;
using RiskApp.Core.ViewModels;
using MvvmCross.Platform;

namespace RiskApp.Core.Pages
{
	public partial class SentHazardDetailsPage : BaseView {	}
}
