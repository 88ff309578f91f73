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
            // The BCP 47 tag is a .NET culture name: en_GB gives en-GB, and zh_CN_#Hans gives
            // zh-Hans-CN.
            var netLanguage = androidLocale.ToLanguageTag();
            return new CultureInfo(netLanguage);
        }
    }

}
