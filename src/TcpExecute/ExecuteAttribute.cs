/*
 * Marks methods with ExecuteAttribute and finds them by reflection: GetExecuteMethod filters
 * GALLERA.Reflection.GetRuntimeMethods output through IsDefined, and the public helpers split that
 * into static or instance methods, or gather static ones across every type an assembly yields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common;
using Reflection = GALLERA.Reflection;


namespace TcpExecute
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ExecuteAttribute : Attribute
    {
        public ExecuteAttribute()
        {
        }

        /// <summary>
        /// 获取非公开或公开的静态可执行方法
        /// </summary>
        public static IEnumerable<MethodInfo> GetStaticExecuteMethod(Type type)
        {
            return GetExecuteMethod(type).Where(m => m.IsStatic);
        }
        public static IEnumerable<MethodInfo> GetStaticExecuteMethod(Assembly assembly)
        {
            // Each type contributes a possibly empty sequence and SelectMany flattens them, so an
            // assembly with no marked methods yields an empty sequence; like the other helpers, it
            // is lazy and re-reflects on each enumeration.
            return Reflection.GetAllTypes(assembly).Select(GetStaticExecuteMethod).SelectMany(s => s);
        }
        /// <summary>
        /// 获取非公开或公开的实例可执行方法
        /// </summary>
        public static IEnumerable<MethodInfo> GetInstanceExecuteMethod(Type targetType)
        {
            return GetExecuteMethod(targetType).Where(m => !m.IsStatic);
        }
        /// <summary>
        /// 获取非公开或公开的可执行方法
        /// </summary>
        private static IEnumerable<MethodInfo> GetExecuteMethod(Type targetType)
        {
            return Reflection.GetRuntimeMethods(targetType).Where(IsDefined);
        }

        /// <summary>
        /// 检查方法是否已定义Execute
        /// </summary>
        public static bool IsDefined(MethodInfo method)
        {
            // Attribute.IsDefined searches inherited attributes by default, so an override of a
            // marked base method also counts as marked.
            return Attribute.IsDefined(method, typeof(ExecuteAttribute));
        }
    }
}
