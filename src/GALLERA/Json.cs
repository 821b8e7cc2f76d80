/*
 * Routes JSON serialization and deserialization through a replaceable proxy, and defines JsonFx
 * converters for several Unity value types and for SortedDictionary<int, int>. The static Json
 * methods hand each call to Proxy, which the static constructor sets to a JsonFxProxy. They catch
 * any exception, log the message together with the input, and return null or default(T) instead of
 * throwing. Deserializing by type name first resolves the name through a static cache, which is
 * filled on demand from the executing assembly. Each converter writes its value as a flat
 * dictionary of named fields and reads it back from the same keys.
 */
namespace GALLERA
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using JsonFx.Json;
    using JsonFx.Json.Converter;

    /// <summary>
    /// JsonFx 代理
    /// </summary>
    public class JsonFxProxy : Json.JsonProxy
    {
        public JsonFxProxy()
            : base()
        {
        }

        public override string Serialize(object value)
        {
            // Delegates to JsonFx's static writer; any exception passes up to Json.Serialize,
            // which logs it.
            return JsonWriter.Serialize(value);
        }

        public override T Deserialize<T>(string json)
        {
            return JsonReader.Deserialize<T>(json);
        }

        public override object Deserialize(Type type, string json)
        {
            // Overrides the base reflective path and hands the type straight to JsonFx, so no
            // generic method is built per call.
            return JsonReader.Deserialize(json, type);
        }
    }

    /// <summary> Json序列化与反序列化类。 </summary>
    public class Json
    {
        /// <summary> 类型缓存 </summary>
        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

        /// <summary>
        /// 静态构造函数
        /// </summary>
        static Json()
        {
            // Sets the default proxy before any static member is used. Assigning Proxy later swaps
            // the backend for every later call, since each method reads the property anew.
            Proxy = new JsonFxProxy();
        }

        /// <summary>
        /// Json代理
        /// </summary>
        public static JsonProxy Proxy
        {
            get; set;
        }

        /// <summary>
        /// 克隆对象
        /// </summary>
        public static T Clone<T>(T value)
        {
            // Copies by a round trip through JSON text, so only what the proxy serializes
            // survives. If serialization fails, its null result is what Deserialize<T> receives.
            return Deserialize<T>(Serialize(value));
        }

        /// <summary> 序列化一个对象到Json字符串。 </summary>
        /// <returns> 返回序列化后的字符串 </returns>
        public static string Serialize(object value)
        {
            try
            {
                return Proxy.Serialize(value);
            }
            catch (System.Exception e)
            {
                // Extensions.Dump renders the failing object for the log; null is returned, so
                // callers must check for it.
                Debuger.LogError(string.Format("Json Serialize Error: {0}\n{1}", e.Message, Extensions.Dump(value)));
                return null;
            }
        }

        /// <summary> 使用指定的类型反序列化Json字符串。 </summary>
        /// <returns> 返回反序列化后的对象 </returns>
        public static T Deserialize<T>(string json)
        {
            try
            {
                return Proxy.Deserialize<T>(json);
            }
            catch (System.Exception e)
            {
                // Logs the message, the input text and the full type name. default(T) is null for
                // reference types and zero-like for structs, so a failed parse of an int looks the
                // same as a parsed 0.
                Debuger.LogError(string.Format("Json Deserialize<{2}> Error: {0}\n{1}", e.Message, json, Reflection.GetTypeName(typeof(T), true)));
                return default(T);
            }
        }

        /// <summary> 根据类型反序列化Json字符串。 </summary>
        /// <returns> 返回反序列化后的对象 </returns>
        public static object Deserialize(Type type, string json)
        {
            try
            {
                return Proxy.Deserialize(type, json);
            }
            catch (System.Exception e)
            {
                // type may be null here, for example when a type name failed to resolve, so the
                // name is only formatted when present.
                Debuger.LogError(string.Format("Json Deserialize({2}) Error: {0}\n{1}", e.Message, json, type == null ? null : Reflection.GetTypeName(type, true)));
                return null;
            }
        }

        /// <summary> 根据类型名反序列化Json字符串。 </summary>
        /// <returns> 返回反序列化后的对象 </returns>
        public static object Deserialize(string type, string json)
        {
            // Returns null when the name is neither cached nor found in the executing assembly;
            // that null type then goes to the proxy, and any exception is logged by the overload
            // below.
            Type trueType = Json.GetType(type);

            return Deserialize(trueType, json);
        }

        /// <summary>
        /// 增加一个类型到类型缓存中
        /// </summary>
        public static void AddTypeCache(Type t)
        {
            if (t == null)
            {
                return;
            }
            // Keyed by FullName, so a later type with the same full name replaces the earlier
            // entry. Null is ignored, which means names that fail to resolve are never cached and
            // are searched again on every call.
            typeCache[t.FullName] = t;
        }

        /// <summary>
        /// 根据类型名，取得类型
        /// </summary>
        private static System.Type GetType(string typename)
        {
            Type t = null;
            if (typeCache.TryGetValue(typename, out t))
            {
                return t;
            }
            // Assembly.GetType expects a full name such as GALLERA.Net.HttpRequestEventArgs and
            // returns null when no type matches.
            t = Reflection.GetExecutingAssembly().GetType(typename);
            AddTypeCache(t);
            return t;
        }

        #region JsonProxy

        /// <summary>
        /// Json 代理基类
        /// </summary>
        public abstract class JsonProxy
        {
            /// <summary> 反序列化方法中的泛型方法 </summary>
            protected static MethodInfo deserializeMethod = null;

            /// <summary>
            /// 序列化一个对象到Json字符串。
            /// </summary>
            /// <returns> 返回序列化后的字符串 </returns>
            public abstract string Serialize(object value);

            /// <summary>
            /// 反序列化Json字符串。
            /// </summary>
            /// <returns> 返回泛型反序列化后的对象 </returns>
            public abstract T Deserialize<T>(string value);

            /// <summary>
            /// 禁止外部实例化
            /// </summary>
            protected JsonProxy()
            {
            }

            /// <summary>
            /// 根据类型名反序列化。
            /// </summary>
            /// <returns> 返回反序列化后的对象 </returns>
            public virtual object Deserialize(System.Type type, string json)
            {
                // Looked up lazily once and shared by all subclasses through the static field; it
                // is the open generic Json.Deserialize<T>(string), chosen by its single string
                // parameter.
                if (deserializeMethod == null)
                {
                    deserializeMethod = Reflection.GetRuntimeMethod(typeof(Json), "Deserialize", new Type[] { typeof(string) });
                }

                // Closes the generic method over the requested type, so
                // Deserialize(typeof(Vector3), json) runs Json.Deserialize<Vector3>(json). That
                // call goes back into the proxy's Deserialize<T> and adds Json's logging and
                // default-on-failure handling.
                MethodInfo genericMethod = deserializeMethod.MakeGenericMethod(type);
                // The method is static, so the target is null; a value-type result comes back
                // boxed.
                return genericMethod.Invoke(null, new object[] { json });
            }
        }

        #endregion
    }
}

namespace JsonFx.Json.Converter
{
    using System;
    using System.Collections.Generic;

    ////////////////////////////////////////////////

    /// <summary>
    /// 用于处理Bounds类型
    /// </summary>
    public class BoundsConverter : JsonConverter
    {
        public BoundsConverter()
        {
        }

        /// <summary>
        /// 此转换器是否能转换相应类型
        /// </summary>
        public override bool CanConvert(Type type)
        {
            // Matches only the exact Bounds type.
            return (type == typeof(UnityEngine.Bounds));
        }

        /// <summary>
        /// 读取Json数据，转换为Bounds对象
        /// </summary>
        public override object ReadJson(Type objectType, Dictionary<string, object> values)
        {
            UnityEngine.Bounds bounds = new UnityEngine.Bounds();

            // A key missing from values makes the dictionary indexer throw KeyNotFoundException,
            // so every key written by WriteJson is required on read.
            bounds.center = new UnityEngine.Vector3(
                CastFloat(values["cx"]),
                CastFloat(values["cy"]),
                CastFloat(values["cz"]));

            // Stores extents, the half-size, not the full size.
            bounds.extents = new UnityEngine.Vector3(
                CastFloat(values["ex"]),
                CastFloat(values["ey"]),
                CastFloat(values["ez"]));

            return bounds;
        }

        /// <summary>
        /// 转换为JSON对象，写入字典
        /// </summary>
        public override Dictionary<string, object> WriteJson(Type type, object value)
        {
            UnityEngine.Bounds bounds = (UnityEngine.Bounds)value;

            // Example: center (1, 2, 3) and extents (0.5, 0.5, 0.5) give cx 1, cy 2, cz 3, ex 0.5,
            // ey 0.5, ez 0.5.
            Dictionary<string, object> final = new Dictionary<string, object>();
            final.Add("cx", bounds.center.x);
            final.Add("cy", bounds.center.y);
            final.Add("cz", bounds.center.z);
            final.Add("ex", bounds.extents.x);
            final.Add("ey", bounds.extents.y);
            final.Add("ez", bounds.extents.z);

            return final;
        }
    }

    ////////////////////////////////////////////////
    /// <summary>
    /// Layer Mask 转换器
    /// </summary>
    public class LayerMaskConverter : JsonConverter
    {
        public LayerMaskConverter()
        {
        }

        /// <summary>
        /// 是否能转换相应对象
        /// </summary>
        public override bool CanConvert(Type type)
        {
            return (type == typeof(UnityEngine.LayerMask));
        }

        /// <summary>
        /// 读取Json数据，转换为LayerMask
        /// </summary>
        public override object ReadJson(Type type, Dictionary<string, object> values)
        {
            // The (int) cast unboxes, so the stored value must be a boxed int; a boxed long or
            // double fails with InvalidCastException. The resulting int then converts to
            // LayerMask.
            return (UnityEngine.LayerMask)(int)(values["value"]);
        }

        /// <summary>
        /// 转换Valume值，存入字典中
        /// </summary>
        public override Dictionary<string, object> WriteJson(Type type, object value)
        {
            Dictionary<string, object> final = new Dictionary<string, object>();
            UnityEngine.LayerMask positionCodec = (UnityEngine.LayerMask)value;
            // Stores the raw bit mask, so a mask holding only layer 3 is written as 8.
            final.Add("value", positionCodec.value);


            return final;
        }
    }
    /////////////////////////////////////////////////

    /// <summary>
    /// 向量对象的转换器
    /// </summary>
    public class VectorConverter : JsonConverter
    {
        public VectorConverter()
        {
        }

        public override bool CanConvert(Type type)
        {
            return
                type == typeof(UnityEngine.Vector2) ||
                type == typeof(UnityEngine.Vector3) ||
                type == typeof(UnityEngine.Vector4);
        }

        public override object ReadJson(Type type, Dictionary<string, object> values)
        {
            // Dispatches on the exact requested type. The key set grows with the dimension, from x
            // and y for Vector2 up to x, y, z and w for Vector4.
            if (type == typeof(UnityEngine.Vector2))
            {
                return new UnityEngine.Vector2(
                    CastFloat(values["x"]),
                    CastFloat(values["y"]));
            }
            else if (type == typeof(UnityEngine.Vector3))
            {
                return new UnityEngine.Vector3(
                    CastFloat(values["x"]),
                    CastFloat(values["y"]),
                    CastFloat(values["z"]));
            }
            else if (type == typeof(UnityEngine.Vector4))
            {
                return new UnityEngine.Vector4(
                    CastFloat(values["x"]),
                    CastFloat(values["y"]),
                    CastFloat(values["z"]),
                    CastFloat(values["w"]));
            }

            // Reached only when called with a type that CanConvert rejects.
            throw new NotImplementedException("Can only read Vector2,3,4. Not objects of type " + type);
        }

        public override Dictionary<string, object> WriteJson(Type type, object value)
        {
            // Example: Vector3 (1, 0, -2) is written as x 1, y 0, z -2.
            if (type == typeof(UnityEngine.Vector2))
            {
                UnityEngine.Vector2 vector = (UnityEngine.Vector2)value;

                Dictionary<string, object> final = new Dictionary<string, object>();
                final.Add("x", vector.x);
                final.Add("y", vector.y);

                return final;
            }

            if (type == typeof(UnityEngine.Vector3))
            {
                UnityEngine.Vector3 vector = (UnityEngine.Vector3)value;

                Dictionary<string, object> final = new Dictionary<string, object>();
                final.Add("x", vector.x);
                final.Add("y", vector.y);
                final.Add("z", vector.z);

                return final;
            }

            if (type == typeof(UnityEngine.Vector4))
            {
                UnityEngine.Vector4 vector = (UnityEngine.Vector4)value;

                Dictionary<string, object> final = new Dictionary<string, object>();
                final.Add("x", vector.x);
                final.Add("y", vector.y);
                final.Add("z", vector.z);
                final.Add("w", vector.w);

                return final;
            }

            throw new NotImplementedException("Can only write Vector2,3,4. Not objects of type " + type);
        }
    }

    /// <summary>
    /// 字典对象的转换器
    /// </summary>
    public class DictionaryIntIntConverter : JsonConverter
    {
        public DictionaryIntIntConverter()
        {
        }

        public override bool CanConvert(Type type)
        {
            return type == typeof(SortedDictionary<int, int>);
        }

        public override object ReadJson(Type type, Dictionary<string, object> value)
        {
            // JSON object keys are strings, so each key is parsed back to int. Keys that parse to
            // the same number, such as "1" and "01", make Add throw ArgumentException.
            SortedDictionary<int, int> final = new SortedDictionary<int, int>();
            foreach (KeyValuePair<string, object> pair in value)
            {
                final.Add(
                    System.Convert.ToInt32(pair.Key),
                    System.Convert.ToInt32(pair.Value));
            }

            return final;
        }

        public override Dictionary<string, object> WriteJson(Type type, object value)
        {
            // value must be a SortedDictionary<int, int>; any other object becomes null here. Keys
            // are written as decimal strings, so {1: 5, 2: 7} becomes {"1": 5, "2": 7}.
            SortedDictionary<int, int> collection = value as SortedDictionary<int, int>;
            Dictionary<string, object> final = new Dictionary<string, object>();
            foreach (KeyValuePair<int, int> pair in collection)
            {
                final.Add(
                    pair.Key.ToString(),
                    pair.Value);
            }
            return final;
        }
    }
}
