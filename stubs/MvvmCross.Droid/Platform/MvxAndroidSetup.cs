// Stand-in for MvvmCross Android platform (not served by a registry): setup sequence and top activity.
using System;
using System.Linq;
using Android.App;
using Android.Content;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Droid.Platform
{
    /// <summary>
    /// Initialize runs: IoC and platform services, bootstrap actions, plugins, the application,
    /// the view presenter, then the last chance.
    /// </summary>
    public abstract class MvxAndroidSetup
    {
        private readonly MvxPluginManager _pluginManager = new MvxPluginManager();

        protected MvxAndroidSetup(Context applicationContext)
        {
            ApplicationContext = applicationContext;
        }

        protected Context ApplicationContext { get; }

        public virtual void Initialize()
        {
            InitializeIoC();
            foreach (Type type in GetType().Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && typeof(IMvxBootstrapAction).IsAssignableFrom(t)))
            {
                ((IMvxBootstrapAction)Activator.CreateInstance(type)).Run();
            }

            LoadPlugins(_pluginManager);
            IMvxApplication app = CreateApp();
            app.LoadPlugins(_pluginManager);
            app.Initialize();
            IMvxAndroidViewPresenter presenter = CreateViewPresenter();
            Mvx.RegisterSingleton<IMvxAndroidViewPresenter>(presenter);
            Mvx.RegisterSingleton<IMvxViewPresenter>(presenter);
            InitializeLastChance();
        }

        protected abstract IMvxApplication CreateApp();

        protected abstract IMvxTrace CreateDebugTrace();

        protected abstract IMvxAndroidViewPresenter CreateViewPresenter();

        protected virtual void InitializeIoC()
        {
            Mvx.RegisterSingleton<IMvxTrace>(CreateDebugTrace());
            Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new MvxAndroidLifetimeMonitor());
            Mvx.RegisterSingleton<IMvxPluginManager>(_pluginManager);
        }

        public virtual void LoadPlugins(IMvxPluginManager pluginManager)
        {
        }

        protected virtual void InitializeLastChance()
        {
        }
    }
}

namespace MvvmCross.Platform.Droid.Platform
{
    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }

    public class MvxAndroidLifetimeMonitor : IMvxAndroidCurrentTopActivity
    {
        public Activity Activity { get; private set; }

        /// <summary>
        /// Activity changes only when OnCreate is called, while the real monitor follows each
        /// activity's lifecycle events.
        /// </summary>
        public void OnCreate(Activity activity)
        {
            Activity = activity;
        }
    }
}
