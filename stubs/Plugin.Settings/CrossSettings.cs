// Stand-in for Xam.Plugins.Settings (Plugin.Settings): a real settings store that keeps each value
// in a JSON file under the user's local application-data folder, so a second start remembers them.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        T GetValueOrDefault<T>(string key, T defaultValue, string fileName = null);

        bool AddOrUpdateValue<T>(string key, T value, string fileName = null);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        private static readonly Lazy<ISettings> Settings = new Lazy<ISettings>(() => new FileSettings());

        public static ISettings Current => Settings.Value;
    }

    /// <summary>
    /// One JSON file per settings file name (the default is "Settings"), in
    /// LocalApplicationData/Plugin.Settings.
    /// </summary>
    internal class FileSettings : ISettings
    {
        private readonly object _lock = new object();
        private readonly Dictionary<string, JObject> _files = new Dictionary<string, JObject>();
        private readonly string _folder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
            "Plugin.Settings");

        public T GetValueOrDefault<T>(string key, T defaultValue, string fileName = null)
        {
            lock (_lock)
            {
                var token = Load(fileName)[key];
                return token == null ? defaultValue : token.ToObject<T>();
            }
        }

        public bool AddOrUpdateValue<T>(string key, T value, string fileName = null)
        {
            lock (_lock)
            {
                var values = Load(fileName);
                // Any value that JToken.FromObject can serialize is stored, and the whole file is
                // rewritten at each call; the real plugin on Android keeps its values in the
                // platform's shared preferences instead.
                values[key] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
                Directory.CreateDirectory(_folder);
                File.WriteAllText(PathOf(fileName), values.ToString(Formatting.Indented));
                return true;
            }
        }

        private string PathOf(string fileName)
        {
            return Path.Combine(_folder, (fileName ?? "Settings") + ".json");
        }

        private JObject Load(string fileName)
        {
            var name = fileName ?? "Settings";
            if (!_files.TryGetValue(name, out var values))
            {
                var path = PathOf(fileName);
                values = File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
                _files[name] = values;
            }
            return values;
        }
    }
}
