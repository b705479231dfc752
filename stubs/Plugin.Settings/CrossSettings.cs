// Stand-in for the settings plug-in (no registry serves it here): string settings kept in a
// JSON file, so they survive a restart. VELDERO_SETTINGS_FILE points the file elsewhere.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        /// <summary>
        /// Only string values here; the plug-in's ISettings has typed overloads with an optional
        /// file name, and its AddOrUpdateValue returns a bool.
        /// </summary>
        string GetValueOrDefault(string key, string defaultValue);
        void AddOrUpdateValue(string key, string value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();
    }

    internal class FileSettings : ISettings
    {
        private static string FilePath =>
            Environment.GetEnvironmentVariable("VELDERO_SETTINGS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VeldeRo", "settings.json");

        private Dictionary<string, string> Load()
        {
            return File.Exists(FilePath)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();
        }

        public string GetValueOrDefault(string key, string defaultValue)
        {
            return Load().TryGetValue(key, out string value) ? value : defaultValue;
        }

        public void AddOrUpdateValue(string key, string value)
        {
            var values = Load();
            values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(values));
        }
    }
}
