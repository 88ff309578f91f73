namespace RiskApp.PlatformSpecific
{
    /// <summary>
    /// Device description registered by the platform; nothing reads a member of it.
    /// </summary>
    public interface IDeviceInfo
    {
    }
}
