// Stand-in for the Android support library, Google Play analytics, HockeyApp and Chance.MvvmCross.Plugins.UserInteraction (device, not rebuilt).
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace Android.Support.V4.App
{
    public static class ActivityCompat
    {
        /// <summary>
        /// This stub only records the request, while the real call shows the permission dialog and
        /// later reports the result to the activity.
        /// </summary>
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
            => Host.Device.RecordPermissionRequest(permissions, requestCode);
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission)
            => Host.Device.GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;
    }
}

namespace Android.Gms.Analytics
{
    public class GoogleAnalytics
    {
        public static GoogleAnalytics GetInstance(Context context) => new GoogleAnalytics();

        public Tracker NewTracker(string trackingId) => new Tracker();
    }

    public class Tracker
    {
        private string _screenName;

        public void SetAnonymizeIp(bool anonymize) { }

        public void SetScreenName(string screenName) => _screenName = screenName;

        /// <summary>
        /// Nothing is sent, and only the screen name is recorded, whatever the hit holds.
        /// </summary>
        public void Send(IDictionary<string, string> hit) => Host.Device.RecordHit(_screenName);
    }
}

namespace Android.Gms.Analytics.HitBuilders
{
    public class ScreenViewBuilder
    {
        public IDictionary<string, string> Build() => new Dictionary<string, string> { ["&t"] = "screenview" };
    }
}

namespace HockeyApp.Android
{
    public static class CrashManager
    {
        public static void Register(global::Android.Content.Context context, string appId) { }
    }
}

namespace Chance.MvvmCross.Plugins.UserInteraction
{
    public interface IUserInteraction
    {
    }
}
