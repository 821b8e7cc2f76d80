namespace GALLERA.Net
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Hands a received message to the [Execute] methods whose one parameter takes it: the instance methods of
    /// the registered objects and, after StaticRegister, the static ones of the game assembly.
    /// </summary>
    public class MessageDispatcher<T>
    {
        readonly List<object> targets = new List<object>();
        readonly List<MethodInfo> statics = new List<MethodInfo>();

        public void Register(object target)
        {
            if (target != null && !targets.Contains(target))
                targets.Add(target);
        }

        public void UnRegister(object target)
        {
            targets.Remove(target);
        }

        /// <summary>Adds the static [Execute] methods of the game assembly, or removes them when unregister is true.</summary>
        public void StaticRegister(bool unregister)
        {
            statics.Clear();
            if (!unregister)
                statics.AddRange(ExecuteAttribute.GetStaticExecuteMethod(Reflection.GetExecutingAssembly()));
        }

        /// <summary>Calls every handler of the message; a handler returning an IEnumerator gives it back (the last one).</summary>
        public bool Dispatch(T message, out IEnumerator coroutine)
        {
            coroutine = null;
            if (message == null)
                return false;
            Type type = message.GetType();
            bool done = false;
            foreach (MethodInfo m in statics.Where(m => Takes(m, type)))
            {
                done = true;
                coroutine = m.Invoke(null, new object[] { message }) as IEnumerator ?? coroutine;
            }
            foreach (object target in targets.ToArray())
            {
                foreach (MethodInfo m in ExecuteAttribute.GetInstanceExecuteMethod(target.GetType()).Where(m => Takes(m, type)))
                {
                    done = true;
                    coroutine = m.Invoke(target, new object[] { message }) as IEnumerator ?? coroutine;
                }
            }
            return done;
        }

        static bool Takes(MethodInfo m, Type type)
        {
            ParameterInfo[] ps = m.GetParameters();
            return ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(type);
        }
    }
}
