/*
 * Sends screen-view hits to Google Analytics with IP anonymization enabled. Each instance creates
 * its own tracker. Send prefixes the screen name with the platform; for example, Send("Home")
 * reports the screen "Android-Home".
 */
using Android.App;
using Android.Gms.Analytics;
using Android.Gms.Analytics.HitBuilders;
using RiskApp.PlatformSpecific;

namespace RiskApp.Droid.Tracking
{
    public class DroidGoogleAnalyticsTracker : IGoogleAnalyticsTracker
    {
        private readonly Tracker _analyticsTracker;

        public string Platform { get; } = "Android";

        public DroidGoogleAnalyticsTracker()
        {
            var analytics = GoogleAnalytics.GetInstance(Application.Context);
            _analyticsTracker = analytics.NewTracker("YOUR_GOOGLE_ANALYTICS_TRACKING_ID");
            _analyticsTracker.SetAnonymizeIp(true);
        }

        public void Send(string data)
        {
            _analyticsTracker.SetScreenName($"{Platform}-{data}");
            // The screen name set above remains on the tracker and applies to this hit and to any
            // later hit.
            _analyticsTracker.Send(new ScreenViewBuilder().Build());
        }
    }
}
