/*
 * Configures MvvmCross for Android. It supplies the core App, the trace sink and the view
 * presenter, loads the WebBrowser plugin, and registers the platform services. The registration
 * call chosen for each service sets its lifetime. Lazy singletons are built on first resolve and
 * then shared, ConstructAndRegisterSingleton builds its instance immediately, and RegisterType
 * builds a new instance on every resolve.
 */
using Android.Content;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Views;
using MvvmCross.Forms.Presenter.Core;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Plugins;
using RiskApp.Core;
using RiskApp.Core.Tracking;
using RiskApp.Database.Storage;
using RiskApp.Droid.Services;
using RiskApp.Droid.Tracking;
using RiskApp.PlatformSpecific;
using Chance.MvvmCross.Plugins.UserInteraction;

namespace RiskApp.Droid
{
    public class Setup : MvxAndroidSetup
    {
        public Setup(Context applicationContext) : base(applicationContext)
        {

        }

        protected override IMvxApplication CreateApp() => new App();

        protected override IMvxTrace CreateDebugTrace() => new DebugTrace();

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            var presenter = new DroidPresenter(new MvxFormsApp());
            // Registered as a singleton so that MvxFormsApplicationActivity resolves this same
            // instance and casts it to MvxFormsDroidPagePresenter.
            Mvx.RegisterSingleton<IMvxViewPresenter>(presenter);
            return presenter;
        }

        public override void LoadPlugins(IMvxPluginManager pluginManager)
        {
            base.LoadPlugins(pluginManager);
            // Loaded after the base call has loaded the default plugins.
            pluginManager.EnsurePluginLoaded<MvvmCross.Plugins.WebBrowser.PluginLoader>();
        }

        protected override void InitializeIoC()
        {
            // The base registrations must exist first, because the services below may depend on
            // them when constructed.
            base.InitializeIoC();

            Mvx.LazyConstructAndRegisterSingleton<IDeviceInfo, DeviceInfo>();
            Mvx.LazyConstructAndRegisterSingleton<ILocalize, Localize>();

            // Constructed immediately, during setup, rather than on first use.
            Mvx.ConstructAndRegisterSingleton<ISQLite, DroidSQLite>();

            // Each resolve builds a new instance, so every consumer gets a fresh top-activity
            // wrapper or analytics tracker.
            Mvx.RegisterType<IMailComposer, DroidMailComposer>();
            Mvx.RegisterType<IExcelMaintainer, DroidExcelMaintainer>();
            Mvx.RegisterType<IPermissionManager, DroidPermissionManager>();
            Mvx.RegisterType<IGoogleAnalyticsTracker, DroidGoogleAnalyticsTracker>();
            Mvx.RegisterType<IAnalyticsTracker, AnalyticsTracker>();
        }

        protected override void InitializeLastChance()
        {
            base.InitializeLastChance();
            // Registered in the last-chance step, after all other initialization has run.
            Mvx.LazyConstructAndRegisterSingleton<IUserInteraction, FormsUserInteraction>();
        }
    }
}
