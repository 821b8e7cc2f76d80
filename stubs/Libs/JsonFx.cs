// Stand-in for JsonFx 1.x (JsonFx.Json): JsonReader, JsonWriter, JsonName, JsonIgnore and the JsonConverter base, over System.Text.Json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace JsonFx.Json
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Enum | AttributeTargets.Class)]
    public class JsonNameAttribute : Attribute
    {
        public JsonNameAttribute() { }
        public JsonNameAttribute(string jsonName) { Name = jsonName; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class JsonIgnoreAttribute : Attribute
    {
    }

    // Turns one type to and from a JSON object held as a dictionary.
    public abstract class JsonConverter
    {
        public abstract bool CanConvert(Type type);
        public abstract object ReadJson(Type type, Dictionary<string, object> value);
        public abstract Dictionary<string, object> WriteJson(Type type, object value);

        protected float CastFloat(object o)
        {
            return o == null ? 0f : Convert.ToSingle(o, CultureInfo.InvariantCulture);
        }
    }

    public static class JsonReader
    {
        public static T Deserialize<T>(string value)
        {
            // Null or empty text gives default(T) without parsing, and malformed text throws
            // System.Text.Json's JsonException rather than JsonFx's own
            // JsonDeserializationException.
            return string.IsNullOrEmpty(value) ? default(T) : JsonSerializer.Deserialize<T>(value, JsonFxOptions.Options);
        }

        public static object Deserialize(string value, Type type)
        {
            return string.IsNullOrEmpty(value) ? null : JsonSerializer.Deserialize(value, type ?? typeof(object), JsonFxOptions.Options);
        }
    }

    public static class JsonWriter
    {
        public static string Serialize(object value)
        {
            return JsonSerializer.Serialize(value, value == null ? typeof(object) : value.GetType(), JsonFxOptions.Options);
        }
    }

    // Public fields and properties by name, JsonName renaming and JsonIgnore skipping, enums by name; untyped values read as
    // Dictionary<string, object>, List<object>, int, long, double, bool or string.
    static class JsonFxOptions
    {
        public static readonly JsonSerializerOptions Options = Create();

        static JsonSerializerOptions Create()
        {
            var o = new JsonSerializerOptions
            {
                IncludeFields = true,
                NumberHandling = JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.AllowNamedFloatingPointLiterals,
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { ApplyAttributes } },
            };
            // Enum values are read and written by their member names; a JsonName on an enum member
            // is not applied here, while JsonFx writes and reads that name for the value.
            o.Converters.Add(new JsonStringEnumConverter());
            o.Converters.Add(new PlainObjectConverter());
            return o;
        }

        static void ApplyAttributes(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            for (int i = info.Properties.Count - 1; i >= 0; i--)
            {
                JsonPropertyInfo p = info.Properties[i];
                if (p.AttributeProvider == null) continue;
                if (p.AttributeProvider.IsDefined(typeof(JsonIgnoreAttribute), true)) { info.Properties.RemoveAt(i); continue; }
                object[] names = p.AttributeProvider.GetCustomAttributes(typeof(JsonNameAttribute), true);
                if (names.Length > 0 && !string.IsNullOrEmpty(((JsonNameAttribute)names[0]).Name)) p.Name = ((JsonNameAttribute)names[0]).Name;
            }
        }
    }

    class PlainObjectConverter : System.Text.Json.Serialization.JsonConverter<object>
    {
        public override object Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            using (JsonDocument doc = JsonDocument.ParseValue(ref reader)) return ToPlain(doc.RootElement);
        }

        public override void Write(Utf8JsonWriter writer, object value, JsonSerializerOptions options)
        {
            if (value == null) writer.WriteNullValue();
            else if (value.GetType() == typeof(object)) { writer.WriteStartObject(); writer.WriteEndObject(); }
            else JsonSerializer.Serialize(writer, value, value.GetType(), options);
        }

        static object ToPlain(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var d = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = ToPlain(p.Value);
                    return d;
                case JsonValueKind.Array:
                    var l = new List<object>();
                    foreach (JsonElement v in e.EnumerateArray()) l.Add(ToPlain(v));
                    return l;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number:
                    int i; long n;
                    if (e.TryGetInt32(out i)) return i;
                    if (e.TryGetInt64(out n)) return n;
                    return e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
