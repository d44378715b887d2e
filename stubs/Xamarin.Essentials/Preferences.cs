// Stand-in for Xamarin.Essentials.Preferences (the served netstandard build throws). Values are kept in
// a JSON file: XAMARIN_ESSENTIALS_PREFERENCES, else preferences.json under rennonor/essentials in the
// temp folder. The file is read on every call and rewritten on every change, so it always holds what
// the app stored. As on a phone, a value read with another type than it was stored with throws, and a
// DateTime is kept as its binary (long) form.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        internal const string DefaultSharedName = "preferences";

        static readonly object _lock = new object();

        internal static string FilePath =>
            Environment.GetEnvironmentVariable("XAMARIN_ESSENTIALS_PREFERENCES")
            ?? Path.Combine(Path.GetTempPath(), "rennonor", "essentials", "preferences.json");

        public static bool ContainsKey(string key) => ContainsKey(key, DefaultSharedName);

        public static void Remove(string key) => Remove(key, DefaultSharedName);

        public static string Get(string key, string defaultValue) => Get(key, defaultValue, DefaultSharedName);

        public static bool Get(string key, bool defaultValue) => Read(key, DefaultSharedName, defaultValue, JTokenType.Boolean);

        public static int Get(string key, int defaultValue) => Read(key, DefaultSharedName, defaultValue, JTokenType.Integer);

        public static DateTime Get(string key, DateTime defaultValue) =>
            DateTime.FromBinary(Read(key, DefaultSharedName, defaultValue.ToBinary(), JTokenType.Integer));

        public static void Set(string key, string value) => Set(key, value, DefaultSharedName);

        public static void Set(string key, bool value) => Write(key, DefaultSharedName, new JValue(value));

        public static void Set(string key, int value) => Write(key, DefaultSharedName, new JValue(value));

        public static void Set(string key, DateTime value) => Write(key, DefaultSharedName, new JValue(value.ToBinary()));

        internal static bool ContainsKey(string key, string sharedName)
        {
            lock (_lock)
                return Load().TryGetValue(sharedName, out var values) && values.ContainsKey(key);
        }

        internal static void Remove(string key, string sharedName) => Write(key, sharedName, null);

        internal static string Get(string key, string defaultValue, string sharedName) =>
            Read(key, sharedName, defaultValue, JTokenType.String);

        // As on a phone, storing null removes the key.
        internal static void Set(string key, string value, string sharedName) =>
            Write(key, sharedName, value == null ? null : new JValue(value));

        static T Read<T>(string key, string sharedName, T defaultValue, JTokenType type)
        {
            lock (_lock)
            {
                if (!Load().TryGetValue(sharedName, out var values) || !values.TryGetValue(key, out var token))
                    return defaultValue;
                if (token.Type != type)
                    throw new InvalidCastException($"Preference '{key}' holds a {token.Type}, not a {type}.");
                return token.ToObject<T>();
            }
        }

        static void Write(string key, string sharedName, JToken value)
        {
            lock (_lock)
            {
                var all = Load();
                if (!all.TryGetValue(sharedName, out var values))
                    all[sharedName] = values = new Dictionary<string, JToken>();
                if (value == null)
                    values.Remove(key);
                else
                    values[key] = value;
                Save(all);
            }
        }

        static Dictionary<string, Dictionary<string, JToken>> Load()
        {
            var path = FilePath;
            if (!File.Exists(path))
                return new Dictionary<string, Dictionary<string, JToken>>();
            return JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, JToken>>>(File.ReadAllText(path))
                ?? new Dictionary<string, Dictionary<string, JToken>>();
        }

        static void Save(Dictionary<string, Dictionary<string, JToken>> all)
        {
            var path = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            var temp = path + ".tmp";
            File.WriteAllText(temp, JsonConvert.SerializeObject(all, Formatting.Indented));
            if (File.Exists(path))
                File.Replace(temp, path, null);
            else
                File.Move(temp, path);
        }
    }
}
