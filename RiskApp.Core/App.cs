/*
 * Sets up the MvvmCross application: Initialize fills the IoC container, LoadPlugins loads the
 * plugin loader, and RiskAppStart, registered as the app start, opens the assessments list and
 * then reports the launch to the analytics tracker.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Plugins;
using RiskApp.Core.Tracking;
using RiskApp.Core.ViewModels;
using RiskApp.Database.Cache;
using RiskApp.Database.Repositories;
using RiskApp.Database.Repositories.Impl;
using RiskApp.Database.Storage;
using RiskApp.PlatformSpecific;
using System;

namespace RiskApp.Core
{
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            // RegisterType yields a new instance on every resolve, while the lazy singletons below
            // are built on first resolve and then shared.
            Mvx.RegisterType<IGenericStorage, GenericStorage>();
            Mvx.RegisterType<IExcel, Services.Excel>();
            Mvx.LazyConstructAndRegisterSingleton<IAssessmentsRepository, AssessmentsRepository>();
            Mvx.LazyConstructAndRegisterSingleton<IMemoryCache, MemoryCache>();
            Mvx.LazyConstructAndRegisterSingleton<IMvxAppStart, RiskAppStart>();
        }

        public override void LoadPlugins(IMvxPluginManager pluginManager)
        {
            pluginManager.EnsurePluginLoaded<PluginLoader>();
        }
    }

    class RiskAppStart : MvxNavigatingObject, IMvxAppStart
    {
        public void Start(object hint = null)
        {
            try
            {
                ShowViewModel<RiskAssessmentsViewModel>();
            }
            catch (Exception)
            {
                throw;
            }

            // Runs only if showing the first view model did not throw.
            Mvx.Resolve<IAnalyticsTracker>().SendAppStarted();
        }
    }
}
