// Stand-in for MiniJSON (the single-file JSON reader/writer for Unity): Json.Deserialize and Json.Serialize, over System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        // Gives Dictionary<string, object>, List<object>, long, double, bool, string or null; null also for text that is not JSON.
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json)) return ToPlain(doc.RootElement, () => new Dictionary<string, object>());
            }
            catch (JsonException) { return null; }
        }

        // Objects are made by newObject (the Pomelo client wants its own dictionary type).
        internal static object ToPlain(JsonElement e, Func<Dictionary<string, object>> newObject)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var d = newObject();
                    foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = ToPlain(p.Value, newObject);
                    return d;
                case JsonValueKind.Array:
                    var l = new List<object>();
                    foreach (JsonElement v in e.EnumerateArray()) l.Add(ToPlain(v, newObject));
                    return l;
                case JsonValueKind.String: return e.GetString();
                // A number with an exponent but no point, such as 1e2, gives the double 100 here,
                // while MiniJSON parses every number without a point as a long, which makes 1e2
                // read as 0.
                case JsonValueKind.Number: long n; return e.TryGetInt64(out n) ? (object)n : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        // Dictionaries become objects, other collections arrays; values that are none of JSON's kinds are written as their ToString().
        public static string Serialize(object obj)
        {
            using (var ms = new MemoryStream())
            {
                using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, SkipValidation = true }))
                    Write(w, obj);
                return System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        static void Write(Utf8JsonWriter w, object v)
        {
            if (v == null) w.WriteNullValue();
            else if (v is string || v is char) w.WriteStringValue(v.ToString());
            else if (v is bool) w.WriteBooleanValue((bool)v);
            else if (v is float) w.WriteRawValue(((float)v).ToString("R", CultureInfo.InvariantCulture), true);
            else if (v is double) w.WriteRawValue(((double)v).ToString("R", CultureInfo.InvariantCulture), true);
            else if (v is IConvertible && v.GetType().IsPrimitive || v is decimal) w.WriteRawValue(Convert.ToString(v, CultureInfo.InvariantCulture), true);
            else if (v is IDictionary)
            {
                w.WriteStartObject();
                foreach (DictionaryEntry kv in (IDictionary)v) { w.WritePropertyName(kv.Key.ToString()); Write(w, kv.Value); }
                w.WriteEndObject();
            }
            else if (v is IEnumerable)
            {
                // Any IEnumerable becomes an array here, while MiniJSON only writes IList values
                // as arrays and writes other collections as their ToString() string.
                w.WriteStartArray();
                foreach (object item in (IEnumerable)v) Write(w, item);
                w.WriteEndArray();
            }
            else w.WriteStringValue(v.ToString());
        }
    }
}
