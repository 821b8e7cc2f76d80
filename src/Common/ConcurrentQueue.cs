/*
 * Wraps a generic queue so several threads can add and take items through one private lock.
 * Enqueue adds an item, and TryDequeue reports an empty queue by returning false instead of
 * throwing.
 */
using System.Collections.Generic;

namespace Common
{
    public class ConcurrentQueue<T>
    {
        private Queue<T> items;
        private object syncRoot = new object();

        public ConcurrentQueue()
        {
            items = new Queue<T>();
        }

        public ConcurrentQueue(int capacity)
        {
            items = new Queue<T>(capacity);
        }

        public ConcurrentQueue(IEnumerable<T> collection)
        {
            items = new Queue<T>(collection);
        }

        public void Enqueue(T item)
        {
            lock (syncRoot)
            {
                items.Enqueue(item);
            }
        }

        public bool TryDequeue(out T item)
        {
            bool ret;
            lock (syncRoot)
            {
                // Testing Count and dequeuing under the same lock stops another thread from
                // emptying the queue between the check and the Dequeue.
                if (items.Count > 0)
                {
                    item = items.Dequeue();
                    ret = true;
                }
                else
                {
                    item = default(T);
                    ret = false;
                }
            }
            return ret;
        }
    }
}
