/*
 * Marks methods for execution and finds them by reflection. Every lookup filters
 * Reflection.GetRuntimeMethods through Reflection.IsDefined<ExecuteAttribute>, then splits the
 * result by IsStatic.
 */
namespace GALLERA.Net
{
    using GALLERA;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// 标记连接将执行的方法。
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public class ExecuteAttribute : System.Attribute
    {
        #region method base

        /// <summary>
        /// 根据类型名返回带有Execute标记的静态方法。
        /// </summary>
        public static IEnumerable<MethodInfo> GetStaticExecuteMethod(System.Type type)
        {
            // LINQ is lazy, so the type is scanned when the result is enumerated, not when this
            // method returns.
            return GetExecuteMethod(type).Where(m => m.IsStatic);
        }

        /// <summary>
        /// 在程序集中查找所有使用了Execute标签的静态方法
        /// </summary>
        public static IEnumerable<MethodInfo> GetStaticExecuteMethod(Assembly assembly)
        {
            // Collects the marked static methods of each type in the assembly and flattens them
            // into one sequence.
            return Reflection.GetAllTypes(assembly).Select<System.Type, IEnumerable<MethodInfo>>(GetStaticExecuteMethod).SelectMany(s => s);
        }

        /// <summary>
        /// 指定类型所有的标记了Execute的实例方法
        /// </summary>
        public static IEnumerable<MethodInfo> GetInstanceExecuteMethod(System.Type targetType)
        {
            return GetExecuteMethod(targetType).Where(m => !m.IsStatic);
        }

        /// <summary>
        /// 指定类型所有的标记了Execute的方法
        /// </summary>
        private static IEnumerable<MethodInfo> GetExecuteMethod(System.Type targetType)
        {
            return Reflection.GetRuntimeMethods(targetType).Where(Reflection.IsDefined<ExecuteAttribute>);
        }

        #endregion
    }
}
