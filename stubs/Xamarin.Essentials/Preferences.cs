// Stand-in for Xamarin.Essentials.Preferences (the served package throws off a phone): the
// app's key-value settings, kept in memory for the life of the process, in named containers.
using System.Collections.Generic;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private const string DefaultContainer = "";
        private static readonly Dictionary<string, Dictionary<string, string>> _containers = new Dictionary<string, Dictionary<string, string>>();

        public static string Get(string key, string defaultValue)
        {
            lock (_containers)
            {
                return _containers.TryGetValue(DefaultContainer, out var values) && values.TryGetValue(key, out var value) ? value : defaultValue;
            }
        }

        public static void Set(string key, string value)
        {
            lock (_containers)
            {
                if (!_containers.TryGetValue(DefaultContainer, out var values))
                    _containers[DefaultContainer] = values = new Dictionary<string, string>();
                values[key] = value;
            }
        }

        /// <summary>
        /// Clears the whole container named sharedName, not a key.
        /// </summary>
        public static void Clear(string sharedName)
        {
            lock (_containers)
            {
                _containers.Remove(sharedName);
            }
        }
    }
}
