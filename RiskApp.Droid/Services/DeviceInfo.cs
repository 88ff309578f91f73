/*
 * Android's IDeviceInfo implementation; its body declares no members.
 */
using RiskApp.PlatformSpecific;

namespace RiskApp.Droid.Services
{
    public class DeviceInfo : IDeviceInfo
    {
    }
}
