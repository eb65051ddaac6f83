// Stand-in for UnityEngine.PlayerPrefs: int/float/string values kept in a JSON file (PlayerPrefs.path).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string _path;
        static Dictionary<string, object> values;

        public static string path
        {
            get { return _path ?? (_path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(Path.GetTempPath(), "unity-playerprefs.json")); }
            set { _path = value; values = null; Data(); }
        }

        static Dictionary<string, object> Data()
        {
            if (values != null) return values;
            values = new Dictionary<string, object>();
            if (!File.Exists(path)) return values;
            try
            {
                using (var doc = JsonDocument.Parse(File.ReadAllText(path)))
                    foreach (var p in doc.RootElement.EnumerateObject())
                    {
                        var v = p.Value;
                        if (v.ValueKind == JsonValueKind.String) values[p.Name] = v.GetString();
                        else if (v.ValueKind == JsonValueKind.Number) values[p.Name] = v.TryGetInt32(out var i) ? (object)i : (float)v.GetDouble();
                    }
            }
            catch (Exception e) { Debug.LogWarning("PlayerPrefs: cannot read " + path + ": " + e.Message); }
            return values;
        }

        static void Write()
        {
            var dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(path, JsonSerializer.Serialize(values, new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Data().TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Data().TryGetValue(key, out var v) && v is string s ? s : defaultValue; }

        public static void SetInt(string key, int value) { Data()[key] = value; Write(); }
        public static void SetString(string key, string value) { Data()[key] = value ?? ""; Write(); }
        public static void DeleteKey(string key) { if (Data().Remove(key)) Write(); }
    }
}
