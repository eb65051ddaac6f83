// Stand-in for SimpleJSON (JSON, JSONNode, JSONArray, JSONClass, JSONData): a JSON tree parsed with System.Text.Json.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON) { return JSONNode.Parse(aJSON); }
    }

    public abstract class JSONNode : IEnumerable<JSONNode>
    {
        public virtual JSONNode this[string aKey] { get { return new JSONMissing(); } set { } }
        public virtual JSONNode this[int aIndex] { get { return new JSONMissing(); } set { } }
        public virtual string Value { get { return ""; } set { } }
        public virtual int Count { get { return 0; } }
        public virtual void Add(string aKey, JSONNode aItem) { }
        public void Add(JSONNode aItem) { Add(null, aItem); }
        public virtual IEnumerable<JSONNode> Children { get { yield break; } }

        // Missing keys and JSON null compare equal to null.
        internal virtual bool IsNullLike { get { return false; } }

        public int AsInt
        {
            get
            {
                int i;
                if (int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
                double d;
                return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0;
            }
        }
        public double AsDouble
        {
            get
            {
                double d;
                return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0.0;
            }
        }
        public bool AsBool
        {
            get
            {
                bool b;
                if (bool.TryParse(Value, out b)) return b;
                return AsDouble != 0.0;
            }
        }
        public JSONArray AsArray { get { return this as JSONArray ?? new JSONArray(); } }
        public JSONClass AsObject { get { return this as JSONClass ?? new JSONClass(); } }

        public IEnumerator<JSONNode> GetEnumerator() { return Children.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public override string ToString()
        {
            var sb = new StringBuilder();
            Write(sb);
            return sb.ToString();
        }
        internal abstract void Write(StringBuilder sb);

        public static implicit operator JSONNode(string s) { return s == null ? null : new JSONData(s); }
        public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }

        public static bool operator ==(JSONNode a, object b)
        {
            if (ReferenceEquals(a, null) || a.IsNullLike)
                return b == null || (b is JSONNode n && n.IsNullLike);
            return a.Equals(b);
        }
        public static bool operator !=(JSONNode a, object b) { return !(a == b); }

        // Value nodes equal strings and value nodes holding the same text; containers are equal only to themselves.
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null) return IsNullLike;
            if (this is JSONArray || this is JSONClass) return false;
            if (obj is string s) return !IsNullLike && Value == s;
            var d = obj as JSONData;
            return d != null && !(this is JSONMissing) && IsNullLike == d.IsNullLike && Value == d.Value;
        }
        public override int GetHashCode() { return base.GetHashCode(); }

        // Empty or malformed text gives null.
        public static JSONNode Parse(string aJSON)
        {
            if (string.IsNullOrWhiteSpace(aJSON)) return null;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(aJSON, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
                    return FromElement(doc.RootElement);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        static JSONNode FromElement(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var obj = new JSONClass();
                    foreach (JsonProperty p in e.EnumerateObject()) obj[p.Name] = FromElement(p.Value);
                    return obj;
                case JsonValueKind.Array:
                    var arr = new JSONArray();
                    foreach (JsonElement item in e.EnumerateArray()) arr.Add(FromElement(item));
                    return arr;
                case JsonValueKind.String: return new JSONData(e.GetString());
                case JsonValueKind.Number: return new JSONData(e.GetRawText(), JSONData.Kind.Number);
                case JsonValueKind.True: return new JSONData("true", JSONData.Kind.Bool);
                case JsonValueKind.False: return new JSONData("false", JSONData.Kind.Bool);
                default: return new JSONData("null", JSONData.Kind.Null);
            }
        }

        static readonly JsonSerializerOptions escapeOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        internal static string Quote(string s) { return JsonSerializer.Serialize(s ?? "", escapeOptions); }
    }

    public class JSONArray : JSONNode
    {
        readonly List<JSONNode> list = new List<JSONNode>();

        public override JSONNode this[int aIndex]
        {
            get { return aIndex >= 0 && aIndex < list.Count ? list[aIndex] : new JSONMissing(); }
            set
            {
                if (value == null) value = new JSONData("null", JSONData.Kind.Null);
                if (aIndex >= 0 && aIndex < list.Count) list[aIndex] = value; else list.Add(value);
            }
        }
        public override JSONNode this[string aKey] { get { return new JSONMissing(); } set { Add(value); } }
        public override int Count { get { return list.Count; } }
        public override void Add(string aKey, JSONNode aItem) { list.Add(aItem ?? new JSONData("null", JSONData.Kind.Null)); }
        public override IEnumerable<JSONNode> Children { get { return list.ToArray(); } }

        internal override void Write(StringBuilder sb)
        {
            sb.Append('[');
            for (int i = 0; i < list.Count; i++)
            {
                if (i > 0) sb.Append(',');
                list[i].Write(sb);
            }
            sb.Append(']');
        }
    }

    public class JSONClass : JSONNode
    {
        readonly OrderedDictionary<string, JSONNode> dict = new OrderedDictionary<string, JSONNode>();

        public override JSONNode this[string aKey]
        {
            get { JSONNode n; return aKey != null && dict.TryGetValue(aKey, out n) ? n : new JSONMissing(); }
            set { Add(aKey, value); }
        }
        public override JSONNode this[int aIndex]
        {
            get { return aIndex >= 0 && aIndex < dict.Count ? dict.GetAt(aIndex).Value : new JSONMissing(); }
            set { if (aIndex >= 0 && aIndex < dict.Count) dict.SetAt(aIndex, value ?? new JSONData("null", JSONData.Kind.Null)); }
        }
        public override int Count { get { return dict.Count; } }
        public override void Add(string aKey, JSONNode aItem)
        {
            if (aKey == null) aKey = System.Guid.NewGuid().ToString();
            dict[aKey] = aItem ?? new JSONData("null", JSONData.Kind.Null);
        }
        public override IEnumerable<JSONNode> Children { get { return new List<JSONNode>(dict.Values); } }

        internal override void Write(StringBuilder sb)
        {
            sb.Append('{');
            bool first = true;
            foreach (KeyValuePair<string, JSONNode> kv in dict)
            {
                if (!first) sb.Append(',');
                first = false;
                sb.Append(Quote(kv.Key)).Append(':');
                kv.Value.Write(sb);
            }
            sb.Append('}');
        }
    }

    // A string, number, bool or null value; Value is its text.
    public class JSONData : JSONNode
    {
        internal enum Kind { String, Number, Bool, Null }

        string data;
        Kind kind;

        public JSONData(string aData) { data = aData ?? ""; kind = Kind.String; }
        internal JSONData(string aData, Kind aKind) { data = aData; kind = aKind; }

        public override string Value { get { return data; } set { data = value ?? ""; kind = Kind.String; } }
        internal override bool IsNullLike { get { return kind == Kind.Null; } }

        internal override void Write(StringBuilder sb) { sb.Append(kind == Kind.String ? Quote(data) : data); }
    }

    // What indexing returns for an absent key or index: reads as "" / 0 / false and compares equal to null.
    internal sealed class JSONMissing : JSONNode
    {
        internal override bool IsNullLike { get { return true; } }
        internal override void Write(StringBuilder sb) { sb.Append("null"); }
    }
}
