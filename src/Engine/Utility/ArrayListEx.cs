/*
 * Stores objects in an ArrayList and hands back their slot index as a handle. Removed slots are
 * set to null and queued in m_lstIdlePos. Add reuses the oldest free slot before growing the list.
 * Count therefore includes empty slots.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Engine.Utility
{
    public class ArrayListEx
    {
        private ArrayList m_Container = null;

        List<int> m_lstIdlePos = new List<int>();
        public ArrayListEx()
        {
            m_Container = new ArrayList();
        }

        /// <summary>
        /// Pre-fills every slot with null and marks it free. For example, capacity 3 gives the free
        /// list [0,1,2].
        /// </summary>
        public ArrayListEx(int nCapacity)
        {
            m_Container = new ArrayList(nCapacity);
            for (int i = 0; i < m_Container.Capacity; i++)
            {
                m_Container.Add(null);
                m_lstIdlePos.Add(i);
            }
        }

        public int Add(object value)
        {
            if (m_Container == null)
                m_Container = new ArrayList();
            if (m_lstIdlePos.Count <= 0)
            {
                m_Container.Add(value);
                return m_Container.Count - 1;
            }
            // Takes the oldest freed index. Example: from free list [1,2,0], Add returns 1.
            int n = m_lstIdlePos[0];
            m_Container[n] = value;
            m_lstIdlePos.RemoveAt(0);
            return n;
        }

        public object Get(int index)
        {
            // Out-of-range indices return null, just as an empty slot does.
            if (index < 0 || index >= m_Container.Count)
                return null;
            return m_Container[index];
        }

        public void Remove(int index)
        {
            if (index < 0 || index >= m_Container.Count)
                return;
            // Other indices keep their positions, so handles that were handed out stay valid.
            m_Container[index] = null;
            m_lstIdlePos.Add(index);
        }

        /// <summary>
        /// Empties both lists, so a pre-sized container loses its free slots and grows again from
        /// index 0.
        /// </summary>
        public void Clear()
        {
            if (null != m_Container) 
                m_Container.Clear();

            if (null != m_lstIdlePos) 
                m_lstIdlePos.Clear();
        }

        public int Count
        {
            get { return m_Container.Count; }
        }
    }
}
