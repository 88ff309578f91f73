using Xamarin.Forms;
using MvvmCross.Core.ViewModels;
using Plugin.Settings;
using RiskApp.Core.Converters;
using RiskApp.Core.Extensions;
using RiskApp.Core.Infrastructure;
using RiskApp.Localization.Resx;
using RiskApp.Core.Helpers;
using RiskApp.Core.ViewModels;
using RiskApp.Models.Resource;
using RiskApp.Models.Responses;
using RiskApp.PlatformSpecific.Helpers;
using RiskApp.Models.Constants;
using MvvmCross.Platform;

namespace RiskApp.Core.Pages
{
	public partial class SentHazardDetailsPage : BaseView {	}
}
