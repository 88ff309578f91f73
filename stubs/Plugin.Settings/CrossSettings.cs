// Stand-in for Xam.Plugins.Settings (not served by a registry): settings kept in memory for the process.
using System.Collections.Concurrent;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);

        bool AddOrUpdateValue(string key, string value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new SettingsImplementation();

        private sealed class SettingsImplementation : ISettings
        {
            private readonly ConcurrentDictionary<string, string> _values = new ConcurrentDictionary<string, string>();

            public string GetValueOrDefault(string key, string defaultValue)
            {
                return _values.TryGetValue(key, out string value) ? value : defaultValue;
            }

            public bool AddOrUpdateValue(string key, string value)
            {
                _values[key] = value;
                return true;
            }
        }
    }
}
