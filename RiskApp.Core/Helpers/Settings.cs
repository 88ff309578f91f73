/*
 * Persists two string tokens in the cross-platform settings store, each under its own fixed key,
 * through static get/set properties.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace RiskApp.Core.Helpers
{
    public static class Settings
    {
        private const string AccessTokenKey = "AccessToken_key";
        private const string PushTokenKey = "PushToken_key";

        /// <summary>
        /// Looked up on every access, so each read or write goes to the current platform store.
        /// </summary>
        private static ISettings AppSettings => CrossSettings.Current;

        public static string AccessToken
        {
            // A token that was never stored reads back as an empty string.
            get { return AppSettings.GetValueOrDefault(AccessTokenKey, string.Empty); }
            set
            {
                // Overwrites any earlier token stored under the same key.
                AppSettings.AddOrUpdateValue(AccessTokenKey, value);
            }
        }

        public static string PushToken
        {
            get { return AppSettings.GetValueOrDefault(PushTokenKey, string.Empty); }
            set
            {
                AppSettings.AddOrUpdateValue(PushTokenKey, value);
            }
        }
    }
}
