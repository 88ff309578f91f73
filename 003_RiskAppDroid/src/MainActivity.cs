using System;

using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

using RiskApp.Core.Controllers;
using RiskApp.Core.Controllers.Interfaces;
using RiskApp.Core.Helpers;
using RiskApp.Core.Settings;
using RiskApp.PlatformSpecific.IGooglePlayServices;
using RiskApp.Database;

namespace RiskApp.Droid
{
	[Activity(Label = "Northwind\u00ae Risk Assist", Icon = "@drawable/ic_launcher", Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true)]
	public class MainActivity : MvvmCross.Forms.Presenter.Droid.MvxFormsApplicationActivity
	{
        protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			LocalizationProvider.SetLocale(this);

			var automaticTableCreationController = new AutomaticTableCreationController();
			automaticTableCreationController.DropAndCreateTables();

			var settingsController = new Core.Controllers.SettingsController();
			settingsController.UpdateVersionInformationInSettings();

			var mvxFormsApp = new MvxFormsApp();
			LoadApplication (mvxFormsApp);

			Mvx.RegisterSingleton<ILocalDataProvider>(new LocalDataProvider());
			Mvx.RegisterSingleton<IUnity>(new MobileUnity ());

			((MobileUnity)Mvx.Resolve<IUnity>()).CurrentContext = this;
			Mvx.RegisterSingleton<IAnalyticsController>(new AnalyticsController());
			Mvx.RegisterSingleton<IPolicyController>(new PolicyController());
			Mvx.RegisterSingleton<ISortController>(new SortController());
			Mvx.RegisterSingleton<ISearchController>(new SearchController());
			Mvx.RegisterSingleton<IChartsController>(new ChartsController());
			Mvx.RegisterSingleton<ISourceFilesController>(new SourceFilesController());
			Mvx.RegisterSingleton<IFilterController>(new FilterController());


			Mvx.RegisterSingleton (new LocalizationProvider ());
            

            RiskApp.Core.Services.Config.App.Initialize ();

            Mvx.RegisterSingleton<ILocalDataProvider>(new LocalDataProvider());
        }

        protected override void OnStart()
		{
			base.OnStart();

            var messageForOpenFromOtherApps = Mvx.Resolve<IMvxMessenger>().Subscribe<UriMessage>(this.OpenFileFromOtherApps);;
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        private void OpenFileFromOtherApps(UriMessage message)
        {
        }
    }
}
