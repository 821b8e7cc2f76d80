/*
 * Generic EventArgs subclass carrying one settable Data payload of type T.
 */
using System;

namespace Common
{
    public class EventArgs<T> : EventArgs
    {
        public EventArgs() { }
        public T Data { get; set; }
    }
}
