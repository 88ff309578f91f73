using System.Globalization;
using RiskApp.PlatformSpecific;
using Android.Runtime;
using Java.Lang;
using Java.Util;

namespace RiskApp.Droid.Services
{
    public class Localize : ILocalize
    {
        public CultureInfo GetCurrentCultureInfo()
        {
            var androidLocale = Locale.Default;
            // Java locales use underscores and .NET culture names use hyphens, so en_GB becomes
            // en-GB.
            var netLanguage = androidLocale.ToString().Replace("_", "-");
            return new CultureInfo(netLanguage);
        }
    }

}
