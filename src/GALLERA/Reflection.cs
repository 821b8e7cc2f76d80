namespace GALLERA
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>The reflection calls the Execute attributes and Json use to find types and handler methods.</summary>
    public static class Reflection
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static Assembly GetExecutingAssembly()
        {
            return typeof(Reflection).Assembly;
        }

        public static IEnumerable<Type> GetAllTypes(Assembly assembly)
        {
            return assembly.GetTypes();
        }

        /// <summary>Every method of the type and its base types, public or not, static or instance.</summary>
        public static IEnumerable<MethodInfo> GetRuntimeMethods(Type type)
        {
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null; t = t.BaseType)
                list.AddRange(t.GetMethods(All | BindingFlags.DeclaredOnly));
            return list;
        }

        public static MethodInfo GetRuntimeMethod(Type type, string name, Type[] parameters)
        {
            return GetRuntimeMethods(type).FirstOrDefault(m => m.Name == name
                && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(parameters));
        }

        public static bool IsDefined<T>(MethodInfo method) where T : Attribute
        {
            return Attribute.IsDefined(method, typeof(T));
        }

        /// <summary>The type's name, with its namespace when full is true, and generic arguments written out.</summary>
        public static string GetTypeName(Type type, bool full)
        {
            string name = full ? (type.Namespace == null ? type.Name : type.Namespace + "." + type.Name) : type.Name;
            if (!type.IsGenericType)
                return name;
            int tick = name.IndexOf('`');
            if (tick >= 0)
                name = name.Substring(0, tick);
            return name + "<" + string.Join(",", type.GetGenericArguments().Select(a => GetTypeName(a, full))) + ">";
        }
    }
}
