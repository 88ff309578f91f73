using System.Globalization;

namespace RiskApp.PlatformSpecific
{
    /// <summary>
    /// Gives the device's culture, used to pick the localized strings.
    /// </summary>
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();
    }
}
