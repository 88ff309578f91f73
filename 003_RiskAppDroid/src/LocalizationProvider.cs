using System.Reflection;
using Android.Content;
using Android.Content.Res;
using Java.Util;
using RiskApp.Localization;

namespace RiskApp.Droid
{
	public class LocalizationProvider : Localization.ISettings
	{
		private static string localeName = "en-us";

		public static void SetLocale(Context context)
		{
			var array = new Locale[]{
				new Locale("en", "US")
			};
			var matched = LocaleUtils.GetMatchingLocaleIndex(array, Locale.Default);
			localeName = array[matched].Language + "-" + array[matched].Country;
		}

		public void InitializeSpecific(Assembly resourcesAssembly)
		{
			FieldsManager.InitializeByName(resourcesAssembly, localeName);
		}
	}
}
