/*
 * Hosts the Xamarin.Forms application inside MvvmCross. OnCreate first initializes Forms and loads
 * the application. It then gives that application to the presenter resolved from IoC, registers
 * this activity with the lifetime monitor, and hooks the static Forms.ViewInitialized event. The
 * app start runs last. The ViewInitialized handler copies each Forms view's StyleId into its
 * native ContentDescription and applies two asset typefaces, which are loaded once on first use.
 * Each resume publishes a message asking for assessments to be reloaded, and OnDestroy detaches
 * the handler.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Forms.Presenter.Droid;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Plugins.Messenger;
using RiskApp.Core;
using RiskApp.Core.Messages;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Forms = Xamarin.Forms.Forms;
using View = Android.Views.View;
using Button = Android.Widget.Button;

namespace RiskApp.Droid
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme="@style/AppTheme")]
    public class MvxFormsApplicationActivity : FormsAppCompatActivity
    {
        private Typeface _fontLt, _fontmd;
        private bool _fontsLoaded;

        protected override void OnCreate(Bundle bundle)
        {
            HockeyApp.Android.CrashManager.Register(this, "YOUR_HOCKEYAPP_APP_ID");
            
            base.OnCreate(bundle);
            Forms.Init(this, bundle);

            var app = new MvxFormsApplication();
            LoadApplication(app);

            // The cast requires the registered IMvxViewPresenter to be an
            // MvxFormsDroidPagePresenter; any other type throws InvalidCastException.
            var presenter = (MvxFormsDroidPagePresenter)Mvx.Resolve<IMvxViewPresenter>();
            presenter.MvxFormsApp = app;

            // This is the same object resolved as IMvxAndroidCurrentTopActivity, which the mail
            // and permission services read, so it must receive this activity.
            var monitor = (MvxAndroidLifetimeMonitor)Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            monitor.OnCreate(this);

            FormsAppCompatActivity.ToolbarResource = Resource.Layout.Toolbar;
            // Attached before the app start below, so the first pages shown already receive the
            // accessibility labels and fonts.
            Forms.ViewInitialized += FormsOnViewInitialized;

            Mvx.Resolve<MvvmCross.Core.ViewModels.IMvxAppStart>().Start();
        }

        protected override void OnResume()
        {  
            base.OnResume();
            var messenger = Mvx.Resolve<IMvxMessenger>();
            // Runs on every resume, including the first one right after OnCreate.
            messenger.Publish(new AssessmentsNeedsReloadMessage(this));
        }

        protected override void OnDestroy()
        {
            // The Forms event is static, so this activity's handler is released with it.
            Forms.ViewInitialized -= FormsOnViewInitialized;
            base.OnDestroy();
        }

        private void EnsureFontsLoaded()
        {
            // The guard makes the asset reads happen once per activity instance, on the first
            // initialized view.
            if (_fontsLoaded) return;
            _fontLt = Typeface.CreateFromAsset(Forms.Context.Assets, "HelveticaNeueETPro-45Lt.ttf");
            _fontmd = Typeface.CreateFromAsset(Forms.Context.Assets, "HelveticaNeueETPro-65Md.ttf");
            _fontsLoaded = true;
        }

        private void FormsOnViewInitialized(object sender, ViewInitializedEventArgs e)
        {
            // Blank or whitespace StyleIds are skipped, so they never overwrite an existing
            // description.
            if (!string.IsNullOrWhiteSpace(e.View.StyleId))
            {
                e.NativeView.ContentDescription = e.View.StyleId;
            }
            DealFonts(e.NativeView);
        }

        private void DealFonts(View view)
        {
            EnsureFontsLoaded();
            // Button derives from TextView, so it must be tested first; otherwise buttons would
            // receive the light font.
            var btn = view as Button;
            if (btn != null)
            {
                btn.Typeface = _fontmd;
                return;
            }

            var txt = view as TextView;
            if (txt != null)
            {
                txt.Typeface = _fontLt;
            }
        }
    }
}
