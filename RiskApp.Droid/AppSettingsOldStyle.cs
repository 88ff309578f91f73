/*
 * Opens the system app-details settings screen for this app's own package, where the user can
 * change its permissions.
 */
using System;
using Android.App;
using Android.Content;
using Android.Media;
using Android.Net;
using Android.Views.Accessibility;
using Android.Content.PM;

namespace RiskApp.Droid
{
	public static class AppSettingsOldStyle
	{
		public static bool IsOpenAppPermissionsSettingsPageSupported
		{
			get { return true; }
		}

		public static void OpenAppPermissionsSettingsPage()
		{
			// Open settings for this app 
			var intent = new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings);
			// A "package" URI naming this app's own package tells the settings screen which app to
			// show.
			var uri = Android.Net.Uri.FromParts("package", Application.Context.PackageName, null);
			intent.SetData(uri);
			// NewTask is needed because the activity is started from the application context
			// rather than an activity, and Android rejects that otherwise.
			intent.SetFlags(ActivityFlags.NewTask);
			Application.Context.StartActivity(intent);
		}
	}
}
