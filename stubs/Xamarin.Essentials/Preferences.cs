// Stand-in for Xamarin.Essentials.Preferences (the served package throws off a phone): the app's
// key-value settings, kept in memory for the life of the process.
using System.Collections.Generic;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public static string Get(string key, string defaultValue)
        {
            lock (_values)
                return _values.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void Set(string key, string value)
        {
            lock (_values)
                _values[key] = value;
        }

        public static void Remove(string key)
        {
            lock (_values)
                _values.Remove(key);
        }
    }
}
