// Stand-in for PreviewLabs PlayerPrefs: a key/value store kept in memory, written by Flush to
// PlayerPrefs.json under Application.persistentDataPath and read back from there on first use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace PreviewLabs
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath => Path.Combine(UnityEngine.Application.persistentDataPath, "PlayerPrefs.json");

        private static Dictionary<string, string> Values => values ??= File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
            : new Dictionary<string, string>();

        private static T Get<T>(string key, T defaultValue, Func<string, T> parse) =>
            Values.TryGetValue(key, out string v) ? parse(v) : defaultValue;

        private static void Set(string key, IFormattable value) => Values[key] = value.ToString(null, CultureInfo.InvariantCulture);

        public static int GetInt(string key, int defaultValue) => Get(key, defaultValue, v => int.Parse(v, CultureInfo.InvariantCulture));
        public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue, v => float.Parse(v, CultureInfo.InvariantCulture));
        public static string GetString(string key, string defaultValue) => Get(key, defaultValue, v => v);
        public static bool GetBool(string key, bool defaultValue) => Get(key, defaultValue, bool.Parse);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Values[key] = value;
        public static void SetBool(string key, bool value) => Values[key] = value.ToString();

        public static void Flush() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
    }
}
