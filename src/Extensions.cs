using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Collections;
using System.Xml.Linq;
using System.Reflection;
using System.ComponentModel;
using Common;
using ZendaVo.Util;
using UnityEngine;

public static class Extensions
{
    #region - Serialize -

    public static T Read<T>(this Stream s)
        where T : new()
    {
        // A freshly constructed list has Count 0, so for list types this overload reads nothing
        // from the stream; arrays cannot meet the new() constraint.
        T _T = new T();
        s.Read(ref _T);
        return _T;
    }

    public static void Read<T>(this Stream s, ref T value)
    {
        Type _TArgType = typeof(T);

        if (_TArgType == typeof(bool))
        {
            bool _valueBool;
            s.Read(out _valueBool);
            value = (T)(object)_valueBool;
        }
        else if (_TArgType == typeof(byte))
        {
            Byte _valueByte;
            s.Read(out _valueByte);
            value = (T)(object)_valueByte;
        }
        else if (_TArgType == typeof(sbyte))
        {
            SByte _valueSByte;
            s.Read(out _valueSByte);
            value = (T)(object)_valueSByte;
        }
        else if (_TArgType == typeof(ushort))
        {
            UInt16 _valueUInt16;
            s.Read(out _valueUInt16);
            value = (T)(object)_valueUInt16;
        }
        else if (_TArgType == typeof(Int16))
        {
            Int16 _valueInt16;
            s.Read(out _valueInt16);
            value = (T)(object)_valueInt16;
        }
        else if (_TArgType == typeof(uint))
        {
            UInt32 _valueUInt32;
            s.Read(out _valueUInt32);
            value = (T)(object)_valueUInt32;
        }
        else if (_TArgType == typeof(int))
        {
            int _valueInt32;
            s.Read(out _valueInt32);
            value = (T)(object)_valueInt32;
        }
        else if (_TArgType == typeof(UInt64))
        {
            UInt64 _valueUInt64;
            s.Read(out _valueUInt64);
            value = (T)(object)_valueUInt64;
        }
        else if (_TArgType == typeof(long))
        {
            Int64 _valueInt64;
            s.Read(out _valueInt64);
            value = (T)(object)_valueInt64;
        }
        else if (_TArgType == typeof(float))
        {
            float _valueSingle;
            s.Read(out _valueSingle);
            value = (T)(object)_valueSingle;
        }
        else if (_TArgType == typeof(double))
        {
            double _valueDouble;
            s.Read(out _valueDouble);
            value = (T)(object)_valueDouble;
        }
        else if (_TArgType == typeof(byte[]))
        {   // 二进制
            // The data goes into the array the caller passed in and value is not reassigned, so a
            // buffer must be supplied.
            byte[] _valueByteArray = value as byte[];
            s.Read(_valueByteArray);
        }
        else if (typeof(ISerializable).IsAssignableFrom(_TArgType))
        {
            // A null reference is replaced by a new instance so Deserialize has a target; the
            // caller sees it through ref.
            if (value == null)
            {
                value = (T)Activator.CreateInstance(_TArgType);
            }
            (value as ISerializable).Deserialize(s);
        }
        else if(value is IList)
        {
            // 对 Array List 的支持
            Type _TypeElem = null;
            if(_TArgType.IsArray)
                _TypeElem = _TArgType.GetElementType();
            else if (_TArgType.IsGenericType)
                _TypeElem = _TArgType.GetGenericArguments().FirstOrDefault();

            if (_TypeElem != null)
            {
                // Binds this same method to the element type, so nested arrays and lists are
                // handled recursively.
                MethodInfo _methodRead = (MethodBase.GetCurrentMethod() as MethodInfo).MakeGenericMethod(_TypeElem);
                // The existing Count decides how many elements are read; no length is taken from
                // the stream. The caller must size the array or list beforehand, and this must
                // match how many elements the writer wrote.
                for (int i = 0; i < (value as IList).Count; ++i)
                {
                    // Each element is read into a fresh instance of its type, so element types
                    // need a parameterless constructor or must be value types. Reflection copies
                    // the ref argument back into the args array, which is why slot 1 is read after
                    // the call.
                    object[] _InvokeArgs = new object[] { s, Activator.CreateInstance(_TypeElem) };
                    _methodRead.Invoke(null, _InvokeArgs);
                    (value as IList)[i] = _InvokeArgs[1];
                }
            }
            else
            {
                throw new NotImplementedException(_TArgType.FullName);
            }
        }
        else
        {
            throw new NotImplementedException(_TArgType.FullName);
        }
    }

    public static void Read(this Stream s, ref string value, int fixLength)
    {
        value = MyConvert.ToString(s.ReadBytes(fixLength));
    }
    public static void Write<T>(this Stream s, T value)
    {
        // Boxes the value so that one dispatch body serves both overloads and the list branch can
        // pass elements as object.
        s.Write<T>((object)value);
    }
    /// <summary>
    /// The encoding follows the generic argument, not the runtime type of value.
    /// Write&lt;int&gt;(5L) writes an int, and Convert throws OverflowException when the value does
    /// not fit the chosen type.
    /// </summary>
    public static void Write<T>(this Stream s, object value)
    {
        Type _TArgType = typeof(T);

        if (_TArgType == typeof(bool))
        {
            s.Write(Convert.ToBoolean(value));
        }
        else if (_TArgType == typeof(byte))
        {
            s.Write(Convert.ToByte(value));
        }
        else if (_TArgType == typeof(sbyte))
        {
            s.Write(Convert.ToSByte(value));
        }
        else if (_TArgType == typeof(ushort))
        {
            s.Write(Convert.ToUInt16(value));
        }
        else if (_TArgType == typeof(short))
        {
            s.Write(Convert.ToInt16(value));
        }
        else if (_TArgType == typeof(uint))
        {
            s.Write(Convert.ToUInt32(value));
        }
        else if (_TArgType == typeof(int))
        {
            s.Write(Convert.ToInt32(value));
        }
        else if (_TArgType == typeof(ulong))
        {
            s.Write(Convert.ToUInt64(value));
        }
        else if (_TArgType == typeof(long))
        {
            s.Write(Convert.ToInt64(value));
        }
        else if (_TArgType == typeof(float))
        {
            s.Write(Convert.ToSingle(value));
        }
        else if (_TArgType == typeof(double))
        {
            s.Write(Convert.ToDouble(value));
        }
        else if (_TArgType == typeof(byte[]))
        {   // 二进制
            s.Write(value as byte[]);
        }
        else if (typeof(ISerializable).IsAssignableFrom(_TArgType))
        {
            ((value ?? Activator.CreateInstance(_TArgType)) as ISerializable).Serialize(s);
        }
        else if (value is IList)
        {   // 对 Array List 的支持
            Type _TypeElem = null;
            if(_TArgType.IsArray)
                _TypeElem = _TArgType.GetElementType();
            else if (_TArgType.IsGenericType)
                _TypeElem = _TArgType.GetGenericArguments().FirstOrDefault();

            if (_TypeElem != null)
            {
                MethodInfo _methodWrite = (MethodBase.GetCurrentMethod() as MethodInfo).MakeGenericMethod(_TypeElem);
                // No element count is written; the reader must already know the length.
                for (int i = 0; i < (value as IList).Count; ++i)
                {
                    object[] _InvokeArgs = new object[] { s, (value as IList)[i] };
                    _methodWrite.Invoke(null, _InvokeArgs);
                }
            }
            else
            {
                throw new NotImplementedException(_TArgType.FullName);
            }
        }
        else
        {
            throw new NotImplementedException(_TArgType.FullName);
        }
    }

    /// <summary>
    /// Fixed-width string field, paired with Read(ref string, int) using the same fixLength.
    /// </summary>
    public static void Write(this Stream s, string value, int fixLength)
    {
        s.Write<byte[]>(MyConvert.ToBytes(value, fixLength));
    }

    #endregion

    //简单的插入排序算法
    #region - InsertionSort -

    /// <summary>
    /// Insertion sort
    /// </summary>
    /// <typeparam name="T">The type of the items in the list</typeparam>
    /// <param name="list">List to sort</param>
    /// <param name="comparison">Comparison function</param>
    public static void InsertionSort<T>(this IList<T> list, Comparison<T> comparison)
    {
        // A null list is ignored silently; only a null comparison throws.
        if (list == null)
            return;

        if (comparison == null)
            throw new ArgumentNullException("comparison");

        int count = list.Count;
        for (int j = 1; j < count; j++)
        {
            T key = list[j];

            int i = j - 1;
            // Shifts only while the left item is strictly greater, so equal items keep their order
            // (stable). Cost is O(n^2), suited to short or nearly sorted lists.
            for (; i >= 0 && comparison(list[i], key) > 0; i--)
            {
                list[i + 1] = list[i];
            }

            list[i + 1] = key;
        }
    }

    /// <summary>
    /// Insertion sort for IList which implements IComparable
    /// </summary>
    /// <typeparam name="T">The type of the items in the list</typeparam>
    /// <param name="list">List to sort</param>
    public static void InsertionSort<T>(this IList<T> list)
        where T : IComparable<T>
    {
        // A null a sorts before any non-null b, and two nulls compare equal.
        Comparison<T> comparison = (a, b) =>
            a == null
                ? (b == null ? 0 : -1)
                : a.CompareTo(b);

        list.InsertionSort(comparison);
    }
    #endregion

    //根据Enum来获取中文字符串
    #region - ToDescription -
    /// <summary>  
    /// 获取枚举值的描述文字，没有描述属性时返回枚举名称  
    /// </summary>  
    public static string GetEnumDescription(this System.Enum enumValue)
    {
        string value = enumValue.ToString();
        // GetField returns null for a value that is not a single defined member, such as a
        // combined flag or an unnamed number. enumValue must be one named member.
        FieldInfo field = enumValue.GetType().GetField(value);   
        object[] objs = field.GetCustomAttributes(typeof(DescriptionAttribute), false);    //获取描述属性   

        if (objs == null || objs.Length == 0)    //当描述属性没有时，直接返回名称   
            return value;
        DescriptionAttribute descriptionAttribute = (DescriptionAttribute)objs[0];
        return descriptionAttribute.Description;   
    }  

    #endregion

    //xml解析
    #region - XML解析 -

    public static string AttributeValue(this XElement e, XName name)
    {
        if (e != null)
        {
            var attr = e.Attribute(name);
            if (attr != null)
            {
                return attr.Value;
            }
        }
        return null;
    }

    #endregion

    #region - NearlyEqual -

    public static bool AlmostEquals(this Vector3 target, Vector3 second, float sqrMagniturePrecision)
    {
        // Compares squared distance, so pass the tolerance squared: a distance of 0.01 needs
        // 0.0001. The comparison is strict, so a precision of 0 never matches.
        return (target - second).sqrMagnitude < sqrMagniturePrecision;
    }

    public static bool AlmostEquals(this Vector2 target, Vector2 second, float sqrMagniturePrecision)
    {
        return (target - second).sqrMagnitude < sqrMagniturePrecision;
    }

    public static bool AlmostEquals(this Quaternion target, Quaternion second, float maxAngle)
    {
        // Quaternion.Angle is in degrees.
        return Quaternion.Angle(target, second) < maxAngle;
    }

    public static bool AlmostEquals(this float target, float second, float floatDiff)
    {
        return Mathf.Abs(target - second) < floatDiff;
    }
    #endregion

    #region - 哈希扩展 -

    public static void Merge(this IDictionary target, IDictionary addHash)
    {
        // Merging a dictionary into itself is skipped, because writing to target while enumerating
        // addHash.Keys would then change the collection being enumerated.
        if (addHash == null || target.Equals(addHash))
        {
            return;
        }

        foreach (object key in addHash.Keys)
        {
            // Existing keys are overwritten by addHash values.
            target[key] = addHash[key];
        }
    }

    public static void MergeStringKeys(this IDictionary target, IDictionary addHash)
    {
        if (addHash == null || target.Equals(addHash))
        {
            return;
        }

        foreach (object key in addHash.Keys)
        {
            if (key is string)
            {
                target[key] = addHash[key];
            }
        }
    }

    public static Hashtable StripToStringKeys(this IDictionary original)
    {
        // Returns a new table; original is not modified.
        Hashtable target = new Hashtable();

        foreach (DictionaryEntry entry in original)
        {
            if (entry.Key is string)
            {
                target[entry.Key] = entry.Value;
            }
        }

        return target;
    }

    public static void StripKeysWithNullValues(this IDictionary original)
    {
        // Keys are copied first because removing entries while enumerating Keys would throw.
        object[] allKeys = new object[original.Count];
        original.Keys.CopyTo(allKeys, 0);

        for (int i = 0; i < allKeys.Length; i++)
        {
            object key = allKeys[i];
            if (original[key] == null)
            {
                original.Remove(key);
            }
        }
    }
    #endregion

    //用数组简单实现容器操作
    #region - 整数数组容器 -
    public static bool Contains(this int[] target, int nr)
    {
        if (target == null)
        {
            return false;
        }

        for (int index = 0; index < target.Length; ++index)
        {
            if (target[index] == nr)
            {
                return true;
            }
        }

        return false;
    }
    #endregion

    //用来把数值转成字符串
    #region - 把数值转成字符串 -
    /// <summary>
    /// Unit缩写
    /// </summary>
    public static string ToStringE(this double value)
    {
        //小于1000，直接返回
        if (value < 1000)
        {
            // Truncates to two decimals, then rounds up to a whole number, e.g. 12.341 -> 1234 ->
            // 13, 0.999 -> 99 -> 1. Negative values also take this path.
            int _value = (int)(value * 100);
            return (Mathf.CeilToInt(_value / 100f)).ToString();
        }

        string unitKey = string.Empty;
        // Picks the first unit whose quotient is under 1000, so Unit.Units must enumerate from
        // smallest to largest.
        foreach (var item in Unit.Units)
        {
            if (value / item.Value < 1000)
            {
                unitKey = item.Key;
                break;
            }
        }

        if (unitKey == string.Empty)
        {
            // No unit is large enough, so it falls back to scientific notation with two decimals.
            return value.ToString("E2");
        }

        // Truncates rather than rounds: 12345 with a unit worth 1000 gives 12.34 followed by the
        // unit key. Trailing zeros are dropped, so 12.30 prints as 12.3.
        value = value / Unit.Units[unitKey];
        int __value = (int)(value * 100);
        value = __value / 100.0;
        return value + unitKey;
    }
    #endregion

    /// <summary>
    /// Material
    /// </summary>
    #region - Material操作 -
    private static List<UIAtlas> lisGrayAtlas = new List<UIAtlas>();       
    private static Dictionary<string, UIAtlas> dicfsAtlas = new Dictionary<string, UIAtlas>();
    //gcKeeper reference      
    private static List<UIAtlas> lstfsAtlas = new List<UIAtlas>();      
    private static List<UnityEngine.Material> lstfsMaterial = new List<UnityEngine.Material>();

    public static void ToDark(this UISprite spr)
    {
        if (spr.atlas == null)
        {
            return;
        }

        // A sprite already on a dark copy is left alone, so repeated calls never stack suffixes.
        if (spr.atlas.name.Contains("_fsdark"))
        {
            return;
        }

        UIAtlas fsAtlas = null;
        string name = spr.atlas.name + "_fsdark";
        // The dictionary stores originals under their own names and dark copies under name +
        // "_fsdark". ToNormal depends on the original being registered here.
        if (dicfsAtlas.ContainsKey(name))
        {
            fsAtlas = dicfsAtlas[name];
        }
        else
        {
            if (!dicfsAtlas.ContainsKey(spr.atlas.name))
            {
                dicfsAtlas.Add(spr.atlas.name, spr.atlas);
            }

            fsAtlas = GameObject.Instantiate(spr.atlas) as UIAtlas;
            // Keeps the cached copy alive across scene loads so the dictionary never points at a
            // destroyed atlas.
            GameObject.DontDestroyOnLoad(fsAtlas.gameObject);
            fsAtlas.name = name;
            UnityEngine.Material fsMat = GameObject.Instantiate(spr.material) as UnityEngine.Material;
            Shader shader = Shader.Find("Unlit/Transparent Colored");
            // If no shader can be found, the method returns before caching, and the sprite keeps
            // its atlas.
            if (!shader)
            {
                shader = Resources.Load("Shaders/Transparent Colored", typeof(Shader)) as Shader;
                if (!shader)
                {
                    return;
                }
            }
            fsMat.shader = shader;
            // Halving each colour channel through _Color is what darkens the copy.
            fsMat.SetColor("_Color", new Color(0.5f, 0.5f, 0.5f));
            fsAtlas.spriteMaterial = fsMat;
            dicfsAtlas.Add(name, fsAtlas);
        }

        spr.atlas = fsAtlas;
    }

    public static void ToNormal(this UISprite spr)
    {
        if (spr.atlas == null)
        {
            return;
        }

        string name = spr.atlas.name;
        if (name.Contains("_fsdark"))
        {
            // Removes the suffix to get the original atlas name. The sprite stays dark if that
            // original was never registered.
            int startIndex = name.IndexOf("_fsdark");
            name = name.Remove(startIndex, ("_fsdark").Length);
            if (dicfsAtlas.ContainsKey(name))
            {
                spr.atlas = dicfsAtlas[name];
            }
        }
        else
        {
            return;
        }
    }

    public static void ToDark(this UITexture tex) {
        UnityEngine.Material _dark = resourceBundleMgr.myInst.GetMaterial("UI/Atlas/fsDark");
        tex.material = _dark;
    }

    public static void ToNormal(this UITexture tex)
    {
        UnityEngine.Material _normal = resourceBundleMgr.myInst.GetMaterial("UI/Atlas/fsNormal");
        tex.material = _normal;
    }

    /// <summary>
    /// gray
    /// </summary>
    /// <param name="button"></param>
    public static void ToGray(this UIButton button)
    {
        // GetComponentsInChildren without includeInactive skips inactive children, so they keep
        // their current atlas.
        UISprite[] sprites = button.gameObject.GetComponentsInChildren<UISprite>();

        Shader shader = Shader.Find("Unlit/TransparentGray");
        if (!shader)
        {
            shader = Resources.Load("Shaders/TransparentGray", typeof(Shader)) as Shader;
            if (!shader)
            {
                return;
            }
        }

        for (int i = 0; i < sprites.Length; i++)
        {
            // Every child sprite must have an atlas, or the name lookup throws. Sprites already on
            // a gray copy are skipped so they are not grayed twice.
            if (sprites[i].atlas.name.EndsWith("_Gray")) continue;

            // The list holds both originals and gray copies, matched by name. Atlases sharing a
            // name share one gray copy.
            var graymat = lisGrayAtlas.Find(data => data.name == (sprites[i].atlas.name + "_" + "Gray"));

            if (graymat == null)
            {
                lisGrayAtlas.Add(sprites[i].atlas);

                graymat = UnityEngine.Object.Instantiate(sprites[i].atlas) as UIAtlas;
                graymat.name = sprites[i].atlas.name + "_" + "Gray";
                UnityEngine.Material newMat = UnityEngine.Object.Instantiate(graymat.spriteMaterial) as UnityEngine.Material;
                newMat.shader = shader;
                graymat.spriteMaterial = newMat;

                lisGrayAtlas.Add(graymat);
            }

            sprites[i].atlas = graymat;

        }
    }

    public static void ToNormal(this UIButton button)
    {
        UISprite[] sprites = button.gameObject.GetComponentsInChildren<UISprite>();

        for (int i = 0; i < sprites.Length; i++)
        {
            if (!sprites[i].atlas.name.EndsWith("_Gray")) continue;

            // Strips the last "_Gray" to find the original atlas by name. If no match is found,
            // the sprite gets a null atlas.
            var graymat = lisGrayAtlas.Find(data => data.name == (sprites[i].atlas.name.Substring(0, sprites[i].atlas.name.LastIndexOf("_Gray"))));

            sprites[i].atlas = graymat;
        }
    }
    #endregion

    #region - List -

    public static List<T> Exclude<T>(this List<T> lst, List<T> exclude)
    {
        // Works on a copy; lst is unchanged. Each excluded item removes one occurrence, so [1,1,2]
        // minus [1] gives [1,2].
        List<T> re = new List<T>(lst.ToArray());
        foreach (T t in exclude)
        {
            if (re.Contains(t))
            {
                re.Remove(t);
            }
        }
        return re;
    }

    /// <summary>
    /// Get an element by index, safe for larger index.
    /// </summary>
    /// <typeparam name="T">The type of element</typeparam>
    /// <param name="array">Array to get element from</param>
    /// <param name="index">Index of the element to get</param>
    /// <returns>The element with specific index, if the index is out of range of the array, then default value of specified type</returns>
    public static T Get<T>(this T[] array, int index)
    {
        if (array == null)
        {
            LoggerHelper.Critical("Array is null.");
            // For reference types this tries a public parameterless constructor, so a missing
            // List<int> comes back as an empty list, while string has none and comes back null.
            // Value types get default(T).
            return default(T) == null ? GetDefaultValue<T>() : default(T);
        }
        else if (array.Length <= index)
        {
            LoggerHelper.Critical(string.Format("Index '{0}' is out of range.", index));
            return default(T) == null ? GetDefaultValue<T>() : default(T);
        }

        return array[index];
    }

    /// <summary>
    /// 判断两个数组长度相同且第一个数组的每个元素都在第二个数组中
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="array"></param>
    /// <param name="array2"></param>
    /// <returns></returns>
    public static bool IsEqual<T>(this T[] array, T[] array2)
    {
        if (array == null || array2 == null)
            return false;

        if (array.Length != array2.Length)
            return false;

        // Checks membership only, not counts: {1,1,2} and {1,2,2} compare equal. Elements of array
        // must be non-null.
        for (int i = 0; i < array.Length; ++i)
        {
            bool found = false;
            for (int j = 0; j < array2.Length; ++j)
            {
                if (array[i].Equals(array2[j]))
                {
                    found = true;
                }
            }

            if (!found)
                return false;
        }

        return true;
    }

    /// <summary>
    /// Get an element by index, safe for larger index.
    /// </summary>
    /// <typeparam name="T">The type of element</typeparam>
    /// <param name="list">List to get element from</param>
    /// <param name="index">Index of the element to get</param>
    /// <returns>The element with specific index, if the index is out of range of the list, then default value of specified type</returns>
    public static T Get<T>(this List<T> list, int index)
    {
        if (list == null)
        {
            LoggerHelper.Critical("List is null.");
            return default(T) == null ? GetDefaultValue<T>() : default(T);
        }
        else if (list.Count <= index)
        {
            LoggerHelper.Critical(string.Format("Index '{0}' is out of range.", index));
            return default(T) == null ? GetDefaultValue<T>() : default(T);
        }

        return list[index];
    }
    #endregion

    #region - Dictionary -

    /// <summary>
    /// Get value by key from target dictionary, safe in the absence of valid key, which is the difference with C#'s original indexer.
    /// </summary>
    /// <typeparam name="TKey">The type of dictionary's key</typeparam>
    /// <typeparam name="TValue">The type of dictionary's value</typeparam>
    /// <param name="dictionary">Target dictionary</param>
    /// <param name="key">The key of specified value</param>
    /// <returns>The value to get from target dictionary or default value of specified type if the key is not exist in dictionary</returns>
    public static TValue Get<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
    {
        if (dictionary == null)
        {
            LoggerHelper.Critical("Dictionary is null.");
            return default(TValue) == null ? GetDefaultValue<TValue>() : default(TValue);
        }
        else if (!dictionary.ContainsKey(key))
        {
            LoggerHelper.Critical(string.Format("Key '{0}' is not exist.", key));
            return default(TValue) == null ? GetDefaultValue<TValue>() : default(TValue);
        }

        return dictionary[key];
    }

    public static T GetDefaultValue<T>()
    {
        Type t = typeof(T);
        // GetConstructor with EmptyTypes finds only public parameterless constructors.
        var c = t.GetConstructor(Type.EmptyTypes);

        if (c == null)
        {
            return default(T);
        }

        return (T)c.Invoke(null);
    }
    
    /// <summary>
    /// TryGetValue with a default value.
    /// </summary>
    /// <param name="dictionary"></param>
    /// <param name="key"></param>
    /// <param name="defaultValue"></param>
    /// <returns>The value</returns>
    public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
    {
        TValue value;
        return dictionary.TryGetValue(key, out value) ? value : defaultValue;
    }

    /// <summary>
    /// TryGetValue with a default value provider, defaultValueProvider will only be invoked if the key doesn't exist in dictionary.
    /// </summary>
    /// <param name="dictionary"></param>
    /// <param name="key"></param>
    /// <param name="defaultValueProvider">Default value provider</param>
    /// <returns>The value</returns>
    public static TValue GetValueOrDefaultValueProvider<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TValue> defaultValueProvider)
    {
        TValue value;
        // The provider is called only on a miss, and its result is not stored in the dictionary.
        return dictionary.TryGetValue(key, out value) ? value : defaultValueProvider();
    }

    #endregion

    #region - DateTime, long, int -

    /// <summary>
    /// Format this DateTime with fixed format, which is yyyy-MM-dd HH:mm:ss.
    /// </summary>
    /// <param name="datetime">The DateTime to format</param>
    /// <returns>A string object</returns>
    public static string FormatTime(this DateTime datetime)
    {
        return datetime.ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// Format the specified datetime with fixed format, which is yyyy-MM-dd HH:mm:ss.
    /// </summary>
    /// <param name="datetime">The datetime to format</param>
    /// <returns>A string object</returns>
    public static string FormatTime(this long datetime)
    {
        // Expects a value produced by DateTime.ToBinary, not ticks or Unix seconds; the Kind bits
        // are decoded from it.
        DateTime time = DateTime.FromBinary(datetime);
        return time.ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// Convert specified time stamp to DateTime.
    /// </summary>
    /// <param name="timeStamp">The time stamp to convert</param>
    /// <returns>A DateTime object</returns>
    public static DateTime GetTime(this int timeStamp)
    {
        // The epoch is converted to local time before adding seconds, so the result is local time.
        // An int covers at most 2^31-1 seconds past 1970.
        return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(timeStamp);
    }

    #endregion

    #region - Parse & Pack -

    /// <summary>
    /// Convert a string to dictionary
    /// </summary>
    /// <typeparam name="T">The type of key</typeparam>
    /// <typeparam name="U">The type of value</typeparam>
    /// <param name="strMap">String to convert, for example: key1:value1,key2:value2</param>
    /// <param name="keyValueSpriter">The separating character of key/value pair</param>
    /// <param name="mapSpriter">The separating character of map</param>
    /// <returns>A Dictionary of type Dictionary<T, U></returns>
    public static Dictionary<T, U> ToDictionary<T, U>(this string strMap, char keyValueSpriter = ':', char mapSpriter = ',')
    {
        Type _TypeKey = typeof(T);
        Type _TypeVlue = typeof(U);

        Dictionary<T, U> resultMap = new Dictionary<T, U>();
        Dictionary<string, string> mapTmp = ToDictionary(strMap, keyValueSpriter, mapSpriter);

        foreach (var _pair in mapTmp)
        {
            try
            {
                T _TKey = (T)Utils.GetValue(_pair.Key, _TypeKey);
                U _TValue = (U)Utils.GetValue(_pair.Value, _TypeVlue);
                // A failed conversion, or a key that converts to a value already added, is logged
                // and the pair is skipped instead of aborting the whole parse.
                resultMap.Add(_TKey, _TValue);
            }
            catch (Exception)
            {
                LoggerHelper.Warning(string.Format("Parse failure: {0}, {1}", _pair.Key, _pair.Value));
            }
        }

        return resultMap;
    }

    /// <summary>
    /// Convert a string to dictionary
    /// </summary>
    /// <param name="strMap">String to convert, for example: key1:value1,key2:value2</param>
    /// <param name="keyValueSpriter">The separating character of key/value pair</param>
    /// <param name="mapSpriter">The separating character of map</param>
    /// <returns>A Dictionary</returns>
    public static Dictionary<string, string> ToDictionary(this string strMap, char keyValueSpriter = ':', char mapSpriter = ',')
    {
        Dictionary<string, string> resultMap = new Dictionary<string, string>();

        if (string.IsNullOrEmpty(strMap))
        {
            return resultMap;
        }

        // Empty segments are skipped, so a trailing separator is tolerated. Nothing is trimmed, so
        // "a: 1" keeps the space in the value.
        string[] mapTmp = strMap.Split(mapSpriter);

        for (int i = 0; i < mapTmp.Length; i++)
        {
            if (string.IsNullOrEmpty(mapTmp[i]))
                continue;

            string[] pairTmp = mapTmp[i].Split(keyValueSpriter);

            // A value containing the key/value separator, e.g. "a:b:c", does not split into two
            // parts and is rejected.
            if (pairTmp.Length == 2)
            {
                // The first occurrence of a key wins; later duplicates are only logged.
                if (!resultMap.ContainsKey(pairTmp[0]))
                {
                    resultMap.Add(pairTmp[0], pairTmp[1]);
                }
                else
                {
                    LoggerHelper.Warning(string.Format("Key {0} already exist, index {1} of {2}.", pairTmp[0], i, strMap));
                }
            }
            else
            {
                LoggerHelper.Warning(string.Format("KeyValuePair are not match: {0}, index {1} of {2}.", mapTmp[i], i, strMap));
            }
        }

        return resultMap;
    }

    /// <summary>
    /// Convert a dictionary to string
    /// </summary>
    /// <typeparam name="T">The type of key</typeparam>
    /// <typeparam name="U">The type of value</typeparam>
    /// <param name="map">Key/value pairs to convert</param>
    /// <param name="keyValueSpriter">The separating character of key/value pair</param>
    /// <param name="mapSpriter">The separating character of map</param>
    /// <returns>A string object, for example: key1:value1,key2:value2</returns>
    public static string ToString<T, U>(this IEnumerable<KeyValuePair<T, U>> map, char keyValueSpriter = ':', char mapSpriter = ',')
    {
        // The source is enumerated twice, once to count and once to build. Separators inside keys
        // or values are not escaped, so such maps do not parse back.
        if (map.Count() == 0)
        {
            return string.Empty;
        }
        else
        {
            StringBuilder sb = new StringBuilder();

            foreach (var _pair in map)
            {
                sb.AppendFormat("{0}{1}{2}{3}", _pair.Key, keyValueSpriter, _pair.Value, mapSpriter);
            }

            // Drops the trailing pair separator added after the last pair.
            return sb.ToString().Remove(sb.Length - 1, 1);
        }
    }

    /// <summary>
    /// Convert a string to List
    /// </summary>
    /// <typeparam name="T">The type of element in list</typeparam>
    /// <param name="strList">String to convert, for example: elem1,elem2</param>
    /// <param name="listSpriter">The separating character of list</param>
    /// <returns>A List of type List<T></returns>
    public static List<T> ParseListAny<T>(this string strList, char listSpriter = ',')
    {
        Type _TypeElem = typeof(T);
        List<string> listTmp = strList.ParseList(listSpriter);
        List<T> result = new List<T>();

        foreach (string _val in listTmp)
        {
            // Unlike ToDictionary<T, U>, a conversion failure here is not caught and propagates to
            // the caller.
            result.Add((T)Utils.GetValue(_val, _TypeElem));
        }

        return result;
    }

    /// <summary>
    /// Convert a string to List
    /// </summary>
    /// <param name="strList">String to convert, for example: elem1,elem2</param>
    /// <param name="listSpriter">The separating character of list</param>
    /// <returns>A List</returns>
    public static List<string> ParseList(this string strList, char listSpriter = ',')
    {
        List<string> result = new List<string>();

        if (string.IsNullOrEmpty(strList))
        {
            return result;
        }

        string trimString = strList.Trim();

        if (string.IsNullOrEmpty(strList))
        {
            return result;
        }

        string[] elements = trimString.Split(listSpriter);

        foreach (string elem in elements)
        {
            // The emptiness check runs before trimming, so a whitespace-only element is kept as
            // "": "a, ,b" gives ["a", "", "b"].
            if (!string.IsNullOrEmpty(elem))
            {
                result.Add(elem.Trim());
            }
        }

        return result;
    }

    /// <summary>
    ///  Convert a List to string
    /// </summary>
    /// <typeparam name="T">The type of element in list</typeparam>
    /// <param name="list">List to convert, for example: elem1,elem2</param>
    /// <param name="listSpriter">The separating character of list</param>
    /// <returns>A string object</returns>
    public static string PackList<T>(this List<T> list, char listSpriter = ',')
    {
        if (list.Count == 0)
        {
            return string.Empty;
        }

        StringBuilder sb = new StringBuilder();

        foreach (var item in list)
        {
            sb.AppendFormat("{0}{1}", item, listSpriter);
        }

        // Drops the trailing separator; the empty case returned earlier, so sb has at least one
        // character here.
        sb.Remove(sb.Length - 1, 1);

        return sb.ToString();
    }

    /// <summary>
    /// Convert an array to string
    /// </summary>
    /// <typeparam name="T">The type of element in list</typeparam>
    /// <param name="array">Array to convert, for example: elem1,elem2</param>
    /// <param name="listSpriter">The separating character of list</param>
    /// <returns>A string object</returns>
    public static string PackArray<T>(this T[] array, char listSpriter = ',')
    {
        List<T> list = new List<T>();
        // Copies into a list only to reuse PackList's formatting.
        list.AddRange(array);
        return list.PackList(listSpriter);
    }

    #endregion

    #region - GameObject -

    public static Transform GetChild(this GameObject go, string child)
    {
        return Tools.FindChild(child, go.transform);
    }

    public static Transform GetChild(this Transform tr, string child)
    {
        return Tools.FindChild(child, tr);
    }

    public static void SetLayer(this GameObject go, int layer)
    {
        NGUITools.SetLayer(go, layer);
    }
    #endregion

    #region - Extenstion Methods For List -

    public static bool IsEqual<T>(this List<T> listA, List<T> listB)
    {
        if (listA.Count != listB.Count)
            return false;

        for (int i = 0; i < listA.Count; ++i)
        {
            // Same membership-only rule as the array version: [1,1,2] and [1,2,2] are equal.
            if (!listB.Contains(listA[i]))
                return false;
        }

        return true;
    }
    #endregion
}
