// Stand-in for the L# interpreter (CLRSharp): loads the script DLL as a .NET assembly and runs its code by reflection instead of interpreting IL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CLRSharp
{
    public interface ICLRSharp_Logger
    {
        void Log(string str);
        void Log_Error(string str);
        void Log_Warning(string str);
    }

    public interface ICLRType
    {
        string Name { get; }
        IMethod GetMethod(string funcname, MethodParamList types);
    }

    public interface IMethod
    {
        object Invoke(ThreadContext context, object _this, object[] _params);
    }

    public class MethodParamList : List<ICLRType>
    {
        public static MethodParamList Make() { return new MethodParamList(); }
        public static MethodParamList constEmpty() { return new MethodParamList(); }
    }

    // A script object: the real instance and its script type.
    public class CLRSharp_Instance
    {
        public readonly ICLRType type;
        public readonly object instance;
        public CLRSharp_Instance(ICLRType type, object instance) { this.type = type; this.instance = instance; }
    }

    public class ThreadContext
    {
        public readonly CLRSharp_Environment environment;
        public ThreadContext(CLRSharp_Environment env) { environment = env; }
    }

    public class CLRSharp_Environment
    {
        readonly ICLRSharp_Logger logger;
        readonly List<Assembly> modules = new List<Assembly>();
        readonly Dictionary<string, ICLRType> byName = new Dictionary<string, ICLRType>();

        public CLRSharp_Environment(ICLRSharp_Logger logger) { this.logger = logger; }

        // The script DLL (and its symbols, if any) are loaded as a plain .NET assembly; the symbol reader provider is not needed.
        public void LoadModule(Stream dllStream, Stream pdbStream, object symbolReaderProvider)
        {
            modules.Add(Assembly.Load(ReadAll(dllStream), pdbStream == null ? null : ReadAll(pdbStream)));
            byName.Clear();
        }

        public ICLRType GetType(Type type) { return type == null ? null : new ReflectedType(type); }

        // Looks in the loaded script modules first, then in every assembly of the process; null (with a logged error) if absent.
        public ICLRType GetType(string fullname)
        {
            ICLRType found;
            if (byName.TryGetValue(fullname, out found)) return found;
            foreach (Assembly a in modules.Concat(AppDomain.CurrentDomain.GetAssemblies()))
            {
                Type t = a.GetType(fullname);
                if (t != null) return byName[fullname] = new ReflectedType(t);
            }
            if (logger != null) logger.Log_Error("CLRSharp: type not found: " + fullname);
            return null;
        }

        static byte[] ReadAll(Stream s)
        {
            var ms = new MemoryStream();
            s.CopyTo(ms);
            return ms.ToArray();
        }
    }

    class ReflectedType : ICLRType
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        readonly Type type;

        public ReflectedType(Type type) { this.type = type; }
        public string Name { get { return type.FullName; } }
        public Type Type { get { return type; } }

        // Exact parameter types first, then any overload whose parameters accept the given types; null if none.
        public IMethod GetMethod(string funcname, MethodParamList types)
        {
            Type[] wanted = types.Select(t => ((ReflectedType)t).type).ToArray();
            IEnumerable<MethodBase> candidates = funcname == ".ctor"
                ? (IEnumerable<MethodBase>)type.GetConstructors(All)
                : type.GetMethods(All).Where(m => m.Name == funcname);
            MethodBase found = candidates.FirstOrDefault(m => Match(m, wanted, true)) ?? candidates.FirstOrDefault(m => Match(m, wanted, false));
            return found == null ? null : new ReflectedMethod(this, found);
        }

        static bool Match(MethodBase m, Type[] wanted, bool exact)
        {
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length != wanted.Length) return false;
            for (int i = 0; i < ps.Length; i++)
                if (exact ? ps[i].ParameterType != wanted[i] : !ps[i].ParameterType.IsAssignableFrom(wanted[i]) && wanted[i] != typeof(CLRSharp_Instance)) return false;
            return true;
        }
    }

    class ReflectedMethod : IMethod
    {
        readonly ReflectedType owner;
        readonly MethodBase method;

        public ReflectedMethod(ReflectedType owner, MethodBase method) { this.owner = owner; this.method = method; }

        // Exceptions thrown by the script reach the caller as they are, not wrapped.
        public object Invoke(ThreadContext context, object _this, object[] _params)
        {
            object[] args = _params == null ? null : _params.Select(Unwrap).ToArray();
            if (method is ConstructorInfo) return new CLRSharp_Instance(owner, ((ConstructorInfo)method).Invoke(BindingFlags.DoNotWrapExceptions, null, args, null));
            return method.Invoke(method.IsStatic ? null : Unwrap(_this), BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static object Unwrap(object o)
        {
            var inst = o as CLRSharp_Instance;
            return inst == null ? o : inst.instance;
        }
    }

    // Delegate binders: a script compiled to .NET makes and calls delegates by itself, so registration is only recorded.
    public interface IDelegate_BindTool
    {
    }

    public static class Delegate_Binder
    {
        static readonly Dictionary<Type, IDelegate_BindTool> binds = new Dictionary<Type, IDelegate_BindTool>();
        public static void RegBind(Type deleType, IDelegate_BindTool bindTool) { binds[deleType] = bindTool; }
    }

    public class Delegate_BindTool : IDelegate_BindTool { }
    public class Delegate_BindTool<T1> : IDelegate_BindTool { }
    public class Delegate_BindTool<T1, T2> : IDelegate_BindTool { }
    public class Delegate_BindTool<T1, T2, T3> : IDelegate_BindTool { }
    public class Delegate_BindTool_Ret<TRet> : IDelegate_BindTool { }
    public class Delegate_BindTool_Ret<TRet, T1, T2> : IDelegate_BindTool { }
}
