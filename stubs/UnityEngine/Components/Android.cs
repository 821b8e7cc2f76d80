// Stand-in for Unity (UnityEngine): AndroidJavaObject / AndroidJavaClass; every call goes to a Java-side stand-in registered by class name, or answers default.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// The Java side: a host registers a handler per Java class name. The handler gets the object (its className and the
	// handle the constructor returned), the kind of access ("new", "Call", "CallStatic", "Get", "GetStatic"), the member name and the arguments.
	public static class AndroidJavaHost
	{
		public delegate object Handler(AndroidJavaObject target, string kind, string member, object[] args);
		static readonly Dictionary<string, Handler> s_Handlers = new Dictionary<string, Handler>();

		public static void Register(string className, Handler handler)
		{
			if (handler == null) s_Handlers.Remove(className); else s_Handlers[className] = handler;
		}

		internal static object Invoke(AndroidJavaObject target, string kind, string member, object[] args)
		{
			Handler h;
			return target.className != null && s_Handlers.TryGetValue(target.className, out h) ? h(target, kind, member, args ?? new object[0]) : null;
		}
	}

	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			handle = AndroidJavaHost.Invoke(this, "new", className, args);
		}

		public string className { get; }
		// Whatever the Java-side stand-in returned for "new" (its own state for this object).
		public object handle { get; }

		static T As<T>(object v) { return v is T t ? t : default(T); }

		public void Call(string methodName, params object[] args) { AndroidJavaHost.Invoke(this, "Call", methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return As<T>(AndroidJavaHost.Invoke(this, "Call", methodName, args)); }
		public void CallStatic(string methodName, params object[] args) { AndroidJavaHost.Invoke(this, "CallStatic", methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return As<T>(AndroidJavaHost.Invoke(this, "CallStatic", methodName, args)); }
		public T Get<T>(string fieldName) { return As<T>(AndroidJavaHost.Invoke(this, "Get", fieldName, null)); }
		public T GetStatic<T>(string fieldName) { return As<T>(AndroidJavaHost.Invoke(this, "GetStatic", fieldName, null)); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
