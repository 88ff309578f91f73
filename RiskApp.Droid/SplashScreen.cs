/*
 * Acts as the launcher activity. It shows a splash layout while MvvmCross setup runs, then starts
 * MvxFormsApplicationActivity. NoHistory keeps the splash out of the back stack.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MvvmCross.Droid.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace RiskApp.Droid
{
    [Activity(Label = "@string/app_name", MainLauncher = true, Icon = "@drawable/icon", Theme = "@style/Theme.Splash", NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashScreen : MvxSplashScreenActivity
    {
        public SplashScreen() : base(Resource.Layout.SplashScreen)
        {
            
        }
        
        private bool _isInitializationComplete;
        
        public override void InitializationComplete()
        {
            // The flag ensures that repeated completion callbacks start the main activity only
            // once.
            if (_isInitializationComplete) return;
            _isInitializationComplete = true;
            StartActivity(typeof(MvxFormsApplicationActivity));
        }

        protected override void OnCreate(Bundle bundle)
        {
            // Forms must be initialized before the handler is attached and before the base
            // OnCreate begins setup.
            Forms.Init(this, bundle);

            // Copies non-blank StyleIds into ContentDescription for native views created from here
            // on, the same way the main activity does.
            Forms.ViewInitialized += (sender, e) =>
            {
                if (!string.IsNullOrWhiteSpace(e.View.StyleId))
                {
                    e.NativeView.ContentDescription = e.View.StyleId;
                }             
            };
            base.OnCreate(bundle);
        }
    }
}
