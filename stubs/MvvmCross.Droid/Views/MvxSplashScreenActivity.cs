// Stand-in for MvvmCross Android views (not served by a registry): splash activity and Forms presenter.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Platform;
using MvvmCross.Forms.Presenter.Core;

namespace MvvmCross.Droid.Views
{
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
    }

    /// <summary>
    /// Runs the app's one MvxAndroidSetup the first time any splash is created in the process (one
    /// application context).
    /// </summary>
    public abstract class MvxSplashScreenActivity : Activity
    {
        private static readonly object SetupLock = new object();
        private static Context _setupDoneFor;
        private readonly int _resourceId;

        protected MvxSplashScreenActivity(int resourceId)
        {
            _resourceId = resourceId;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(_resourceId);
            // Setup runs synchronously on the UI thread before InitializationComplete, while the
            // real splash screen finishes setup on a background thread and calls
            // InitializationComplete afterwards.
            lock (SetupLock)
            {
                if (_setupDoneFor != Android.App.Application.Context)
                {
                    Type setupType = GetType().Assembly.GetTypes()
                        .Single(t => !t.IsAbstract && typeof(MvxAndroidSetup).IsAssignableFrom(t));
                    var setup = (MvxAndroidSetup)setupType.GetConstructor(new[] { typeof(Context) })
                        .Invoke(BindingFlags.DoNotWrapExceptions, null, new object[] { Android.App.Application.Context }, null);
                    setup.Initialize();
                    _setupDoneFor = Android.App.Application.Context;
                }
            }

            InitializationComplete();
        }

        public virtual void InitializationComplete()
        {
        }
    }
}

namespace MvvmCross.Forms.Presenter.Droid
{
    using MvvmCross.Droid.Views;

    public class MvxFormsDroidPagePresenter : MvxFormsPagePresenter, IMvxAndroidViewPresenter
    {
        public MvxFormsDroidPagePresenter(MvxFormsApp mvxFormsApp) : base(mvxFormsApp)
        {
        }
    }
}
