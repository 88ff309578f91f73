namespace RiskApp.PlatformSpecific
{
    /// <summary>
    /// Platform analytics: sends one screen or event name as a hit.
    /// </summary>
    public interface IGoogleAnalyticsTracker
    {
        void Send(string data);
    }
}
