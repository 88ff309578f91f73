namespace RiskApp.Core.Tracking
{
    /// <summary>
    /// The app's analytics events.
    /// </summary>
    public interface IAnalyticsTracker
    {
        void SendAppStarted();

        void SendReportGenerated();
    }
}
