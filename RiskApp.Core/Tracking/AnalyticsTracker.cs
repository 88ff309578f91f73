using RiskApp.PlatformSpecific;

namespace RiskApp.Core.Tracking
{
    /// <summary>
    /// Hands each app event on to the platform tracker under its event name.
    /// </summary>
    public class AnalyticsTracker : IAnalyticsTracker
    {
        public const string AppStarted = "AppStarted";
        public const string ReportGenerated = "ReportGenerated";

        private readonly IGoogleAnalyticsTracker _tracker;

        public AnalyticsTracker(IGoogleAnalyticsTracker tracker)
        {
            _tracker = tracker;
        }

        public void SendAppStarted()
        {
            _tracker.Send(AppStarted);
        }

        public void SendReportGenerated()
        {
            _tracker.Send(ReportGenerated);
        }
    }
}
