using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

/// <summary>
/// A UI item that other code calls by name. Each live item registers under its class name
/// (Panel_Skill, Panel_RoleIcon, PropNumber ...) from Awake to OnDestroy. SRFC/RFC call the named
/// method of every live item of that name, but only a method marked [RFC] (private ones too); when
/// the item has no such method the call goes to its OnRFCHandler. A group call runs every method
/// marked [RFC(group)] on every live item.
/// </summary>
public class LinkObject : MonoBehaviour
{
    const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    static readonly Dictionary<string, List<LinkObject>> sm_items = new Dictionary<string, List<LinkObject>>();
    static readonly Dictionary<Type, List<MethodInfo>> sm_rfcMethods = new Dictionary<Type, List<MethodInfo>>();

    /// <summary>
    /// The name the item is called by: its class name.
    /// </summary>
    public string Name
    {
        get { return GetType().Name; }
    }

    protected virtual void Awake()
    {
        List<LinkObject> list;
        if (!sm_items.TryGetValue(Name, out list))
        {
            list = new List<LinkObject>();
            sm_items.Add(Name, list);
        }
        if (!list.Contains(this))
        {
            list.Add(this);
        }
    }

    protected virtual void OnDestroy()
    {
        List<LinkObject> list;
        if (sm_items.TryGetValue(Name, out list))
        {
            list.Remove(this);
        }
    }

    public static void SRFC(string target, string method, params object[] args)
    {
        Call(null, target, method, args);
    }

    public static void SRFC(RFCGroup group, params object[] args)
    {
        CallGroup(group, args);
    }

    public void RFC(string target, string method, params object[] args)
    {
        Call(this, target, method, args);
    }

    public void RFC(RFCGroup group, params object[] args)
    {
        CallGroup(group, args);
    }

    /// <summary>
    /// Receives the calls addressed to this item that match none of its [RFC] methods.
    /// </summary>
    protected virtual void OnRFCHandler(LinkObject fromItem, string type, object parameters)
    {
    }

    static void Call(LinkObject from, string target, string method, object[] args)
    {
        List<LinkObject> list;
        if (!sm_items.TryGetValue(target, out list))
        {
            return;
        }
        args = args ?? new object[0];
        foreach (LinkObject item in list.ToArray())
        {
            if (item == null)
            {
                continue;
            }
            MethodInfo m = RfcMethods(item.GetType()).Find(x => x.Name == method && Fits(x, args));
            if (m != null)
            {
                Invoke(item, m, args);
            }
            else
            {
                item.OnRFCHandler(from, method, args);
            }
        }
    }

    static void CallGroup(RFCGroup group, object[] args)
    {
        args = args ?? new object[0];
        foreach (List<LinkObject> list in new List<List<LinkObject>>(sm_items.Values))
        {
            foreach (LinkObject item in list.ToArray())
            {
                if (item == null)
                {
                    continue;
                }
                // An override and the method it overrides run once, not twice.
                HashSet<string> done = new HashSet<string>();
                foreach (MethodInfo m in RfcMethods(item.GetType()))
                {
                    if (!done.Contains(m.Name) && Fits(m, args) && InGroup(m, group))
                    {
                        done.Add(m.Name);
                        Invoke(item, m, args);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The [RFC] methods of a type and its bases up to LinkObject, the most derived first.
    /// </summary>
    static List<MethodInfo> RfcMethods(Type type)
    {
        List<MethodInfo> list;
        if (!sm_rfcMethods.TryGetValue(type, out list))
        {
            list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(LinkObject); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Flags))
                {
                    if (m.IsDefined(typeof(RFC), false))
                    {
                        list.Add(m);
                    }
                }
            }
            sm_rfcMethods.Add(type, list);
        }
        return list;
    }

    static bool InGroup(MethodInfo m, RFCGroup group)
    {
        foreach (RFC a in m.GetCustomAttributes<RFC>(false))
        {
            if (a.group == group)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when the arguments fill the parameters, leaving out only ones with a default value.
    /// </summary>
    static bool Fits(MethodInfo m, object[] args)
    {
        ParameterInfo[] ps = m.GetParameters();
        if (args.Length > ps.Length)
        {
            return false;
        }
        for (int i = args.Length; i < ps.Length; i++)
        {
            if (!ps[i].IsOptional)
            {
                return false;
            }
        }
        return true;
    }

    static void Invoke(LinkObject item, MethodInfo m, object[] args)
    {
        ParameterInfo[] ps = m.GetParameters();
        object[] full = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++)
        {
            full[i] = i < args.Length ? args[i] : ps[i].DefaultValue;
        }
        try
        {
            m.Invoke(item, full);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }
}
