/*
 * Stores values in Unity PlayerPrefs through one shared instance: Set writes strings as strings
 * and anything else as an int, and Get reads them back the same way, returning the default only
 * when the key is absent.
 */
using System;
using UnityEngine;

namespace Utility
{
    /// <summary>
    /// Typed player prefs: strings as strings, numbers and enums as their int.
    /// </summary>
    public class PlayerPrefsManager
    {
        private static PlayerPrefsManager _instance;

        public static PlayerPrefsManager Instance
        {
            get { return _instance ?? (_instance = new PlayerPrefsManager()); }
        }

        public bool Contains(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        public void Set<T>(string key, T value)
        {
            if (value is string)
                PlayerPrefs.SetString(key, (string)(object)value);
            else
                PlayerPrefs.SetInt(key, Convert.ToInt32(value));
        }

        public T Get<T>(string key, T defaultValue)
        {
            if (!PlayerPrefs.HasKey(key))
                return defaultValue;
            if (typeof(T) == typeof(string))
                return (T)(object)PlayerPrefs.GetString(key);

            var value = PlayerPrefs.GetInt(key);
            // Enums come back through Enum.ToObject and other types through ChangeType, so a bool
            // stored as 1 reads back as true.
            return typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), value) : (T)Convert.ChangeType(value, typeof(T));
        }
    }
}
