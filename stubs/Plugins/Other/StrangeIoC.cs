// Stand-in for the StrangeIoC framework: event dispatcher, [Inject], EventCommand, EventMediator and MVCSContext with its binders.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.mediation.impl;

// Marks a public property that the context fills (see MVCSContext.Inject).
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class InjectAttribute : Attribute
{
}

namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public delegate void EventCallback(IEvent evt);
    public delegate void EmptyCallback();

    public interface IEvent
    {
        object type { get; set; }
        object target { get; set; }
        object data { get; set; }
    }

    /// <summary>
    /// The stub offers only adding, removing and dispatching; StrangeIoC's IEventDispatcher also
    /// has members such as HasListener and UpdateListener.
    /// </summary>
    public interface IEventDispatcher
    {
        void AddListener(object evt, EventCallback callback);
        void AddListener(object evt, EmptyCallback callback);
        void RemoveListener(object evt, EventCallback callback);
        void RemoveListener(object evt, EmptyCallback callback);
        void Dispatch(object eventType);
        void Dispatch(object eventType, object data);
    }
}

namespace strange.extensions.dispatcher.eventdispatcher.impl
{
    public class TmEvent : IEvent
    {
        public object type { get; set; }
        public object target { get; set; }
        public object data { get; set; }
    }

    public class EventDispatcher : IEventDispatcher
    {
        private readonly Dictionary<object, List<Delegate>> _listeners = new Dictionary<object, List<Delegate>>();

        public void AddListener(object evt, EventCallback callback) { Add(evt, callback); }
        public void AddListener(object evt, EmptyCallback callback) { Add(evt, callback); }
        public void RemoveListener(object evt, EventCallback callback) { Remove(evt, callback); }
        public void RemoveListener(object evt, EmptyCallback callback) { Remove(evt, callback); }

        public void Dispatch(object eventType)
        {
            Dispatch(eventType, null);
        }

        public void Dispatch(object eventType, object data)
        {
            List<Delegate> list;
            if (!_listeners.TryGetValue(eventType, out list))
                return;
            TmEvent evt = new TmEvent { type = eventType, target = this, data = data };
            foreach (Delegate d in list.ToArray())
            {
                if (d is EventCallback)
                    ((EventCallback)d)(evt);
                else
                    ((EmptyCallback)d)();
            }
        }

        private void Add(object evt, Delegate callback)
        {
            List<Delegate> list;
            if (!_listeners.TryGetValue(evt, out list))
                _listeners[evt] = list = new List<Delegate>();
            if (!list.Contains(callback))
                list.Add(callback);
        }

        private void Remove(object evt, Delegate callback)
        {
            List<Delegate> list;
            if (_listeners.TryGetValue(evt, out list))
                list.Remove(callback);
        }
    }
}

namespace strange.extensions.command.impl
{
    public class EventCommand
    {
        public IEventDispatcher dispatcher { get; set; }

        public virtual void Execute()
        {
        }
    }
}

namespace strange.extensions.mediation.impl
{
    public class EventMediator : MonoBehaviour
    {
        public IEventDispatcher dispatcher { get; set; }

        public virtual void OnRegister()
        {
        }
    }
}

namespace strange.extensions.context.impl
{
    public class InjectionBinding
    {
        internal Type value;
        internal bool singleton;
        internal object instance;

        public InjectionBinding To<T>() { value = typeof(T); return this; }
        public InjectionBinding ToSingleton() { singleton = true; return this; }
    }

    public class InjectionBinder
    {
        internal readonly Dictionary<Type, InjectionBinding> bindings = new Dictionary<Type, InjectionBinding>();

        public InjectionBinding Bind<T>()
        {
            InjectionBinding b = new InjectionBinding { value = typeof(T) };
            bindings[typeof(T)] = b;
            return b;
        }
    }

    public class MediationBinding
    {
        internal Type mediator;

        public MediationBinding To<T>() { mediator = typeof(T); return this; }
    }

    public class MediationBinder
    {
        internal readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();

        public MediationBinding Bind<T>()
        {
            MediationBinding b = new MediationBinding();
            bindings[typeof(T)] = b;
            return b;
        }
    }

    public class CommandBinding
    {
        private readonly MVCSContext _context;
        private readonly object _key;

        internal CommandBinding(MVCSContext context, object key)
        {
            _context = context;
            _key = key;
        }

        // Every dispatch of the key on the context's dispatcher builds, fills and runs a new command.
        public CommandBinding To<T>() where T : EventCommand, new()
        {
            // The listener takes no event, so a command here never sees the dispatched data; in
            // StrangeIoC an EventCommand is given the event through its injected evt property.
            _context.dispatcher.AddListener(_key, (EmptyCallback)delegate
            {
                T command = new T();
                command.dispatcher = _context.dispatcher;
                _context.Inject(command, null);
                command.Execute();
            });
            return this;
        }
    }

    public class CommandBinder
    {
        private readonly MVCSContext _context;

        internal CommandBinder(MVCSContext context)
        {
            _context = context;
        }

        public CommandBinding Bind(object key)
        {
            return new CommandBinding(_context, key);
        }
    }

    public class MVCSContext
    {
        public MonoBehaviour contextView;
        public IEventDispatcher dispatcher = new EventDispatcher();
        public InjectionBinder injectionBinder = new InjectionBinder();
        public MediationBinder mediationBinder = new MediationBinder();
        public CommandBinder commandBinder;

        public MVCSContext(MonoBehaviour view)
        {
            contextView = view;
            commandBinder = new CommandBinder(this);
            mapBindings();
            MediateViews();
            Launch();
        }

        protected virtual void mapBindings()
        {
        }

        /// <summary>
        /// Launch does nothing in this stub, unlike StrangeIoC's MVCSContext, whose Launch
        /// dispatches ContextEvent.START.
        /// </summary>
        public virtual void Launch()
        {
        }

        // Gives each bound view already under the context view its mediator.
        private void MediateViews()
        {
            // Views are looked up only this once, while the constructor runs, so a view created
            // later gets no mediator here; in StrangeIoC a View registers with its context when it
            // wakes, so later views are mediated too.
            if (contextView == null)
                return;
            foreach (KeyValuePair<Type, MediationBinding> pair in mediationBinder.bindings)
            {
                if (pair.Value.mediator == null)
                    continue;
                foreach (Component view in contextView.GetComponentsInChildren(pair.Key, true))
                {
                    Inject(view, null);
                    EventMediator mediator = (EventMediator)view.gameObject.AddComponent(pair.Value.mediator);
                    mediator.dispatcher = dispatcher;
                    Inject(mediator, view);
                    mediator.OnRegister();
                }
            }
        }

        // Fills the [Inject] properties of target: the view for a mediator, bound types, and a
        // dispatcher of its own for an unbound IEventDispatcher.
        internal void Inject(object target, object view)
        {
            foreach (PropertyInfo p in target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (!p.IsDefined(typeof(InjectAttribute), true) || !p.CanWrite)
                    continue;
                object value = null;
                InjectionBinding b;
                if (view != null && p.PropertyType.IsInstanceOfType(view))
                    value = view;
                else if (injectionBinder.bindings.TryGetValue(p.PropertyType, out b))
                {
                    value = b.instance ?? Activator.CreateInstance(b.value);
                    if (b.singleton)
                        b.instance = value;
                }
                else if (p.PropertyType == typeof(IEventDispatcher))
                    value = new EventDispatcher();
                // An [Inject] property with no binding and no match is left as it was in this
                // stub; StrangeIoC's injector throws an InjectionException for such a missing
                // binding.
                if (value != null)
                    p.SetValue(target, value, null);
            }
        }
    }
}
