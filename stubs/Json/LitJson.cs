// Stand-in for LitJson (JsonMapper, JsonData): maps public fields/properties to and from JSON through System.Text.Json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace LitJson
{
    public static class JsonMapper
    {
        static readonly JsonSerializerOptions options = CreateOptions();

        static JsonSerializerOptions CreateOptions()
        {
            var o = new JsonSerializerOptions
            {
                IncludeFields = true,
                NumberHandling = JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.AllowNamedFloatingPointLiterals,
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                AllowTrailingCommas = true,
                ReadCommentHandling = JsonCommentHandling.Skip,
            };
            o.Converters.Add(new LenientStringConverter());
            o.Converters.Add(new LenientBoolConverter());
            return o;
        }

        public static string ToJson(object obj)
        {
            return obj == null ? "null" : JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T ToObject<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }

        public static JsonData ToObject(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
                return JsonData.FromElement(doc.RootElement);
        }

        // Strings also accept numbers and bools (kept as their text).
        class LenientStringConverter : JsonConverter<string>
        {
            public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions o)
            {
                switch (reader.TokenType)
                {
                    case JsonTokenType.String: return reader.GetString();
                    case JsonTokenType.Number: using (var d = JsonDocument.ParseValue(ref reader)) return d.RootElement.GetRawText();
                    case JsonTokenType.True: return "true";
                    case JsonTokenType.False: return "false";
                    case JsonTokenType.Null: return null;
                    default: throw new JsonException("Cannot read " + reader.TokenType + " as string");
                }
            }
            public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions o) { writer.WriteStringValue(value); }
        }

        // Bools also accept "true"/"false" strings and numbers (non-zero is true).
        class LenientBoolConverter : JsonConverter<bool>
        {
            public override bool Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions o)
            {
                switch (reader.TokenType)
                {
                    case JsonTokenType.True: return true;
                    case JsonTokenType.False: return false;
                    case JsonTokenType.Number: return reader.GetDouble() != 0;
                    case JsonTokenType.String:
                        string s = reader.GetString();
                        bool b;
                        double n;
                        if (bool.TryParse(s, out b)) return b;
                        if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out n)) return n != 0;
                        throw new JsonException("Cannot read '" + s + "' as bool");
                    default: throw new JsonException("Cannot read " + reader.TokenType + " as bool");
                }
            }
            public override void Write(Utf8JsonWriter writer, bool value, JsonSerializerOptions o) { writer.WriteBooleanValue(value); }
        }
    }

    // A parsed JSON value: object, array, string, number, bool or null.
    public class JsonData
    {
        Dictionary<string, JsonData> obj;
        List<JsonData> arr;
        string text;      // string value, or raw text of a number/bool
        JsonValueKind kind;

        public bool IsObject { get { return kind == JsonValueKind.Object; } }
        public bool IsArray { get { return kind == JsonValueKind.Array; } }

        // Missing keys read as null.
        public JsonData this[string key]
        {
            get { JsonData d; return IsObject && obj.TryGetValue(key, out d) ? d : null; }
        }

        internal static JsonData FromElement(JsonElement e)
        {
            var d = new JsonData { kind = e.ValueKind };
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    d.obj = new Dictionary<string, JsonData>();
                    foreach (JsonProperty p in e.EnumerateObject()) d.obj[p.Name] = FromElement(p.Value);
                    break;
                case JsonValueKind.Array:
                    d.arr = new List<JsonData>();
                    foreach (JsonElement item in e.EnumerateArray()) d.arr.Add(FromElement(item));
                    break;
                case JsonValueKind.String: d.text = e.GetString(); break;
                case JsonValueKind.Null: case JsonValueKind.Undefined: d.kind = JsonValueKind.Null; break;
                default: d.text = e.GetRawText(); break;
            }
            return d;
        }

        string ToJson()
        {
            switch (kind)
            {
                case JsonValueKind.Object:
                    var parts = new List<string>();
                    foreach (var kv in obj) parts.Add(JsonMapper.ToJson(kv.Key) + ":" + kv.Value.ToJson());
                    return "{" + string.Join(",", parts) + "}";
                case JsonValueKind.Array: return "[" + string.Join(",", arr.ConvertAll(x => x.ToJson())) + "]";
                case JsonValueKind.String: return JsonMapper.ToJson(text);
                case JsonValueKind.Null: return "null";
                default: return text;
            }
        }

        // Scalars give their text, containers their JSON.
        public override string ToString() { return IsObject || IsArray ? ToJson() : kind == JsonValueKind.Null ? "" : text; }

        public static explicit operator string(JsonData d) { return d == null || d.kind == JsonValueKind.Null ? null : d.ToString(); }
    }
}
