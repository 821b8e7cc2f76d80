/*
 * Runs nested coroutines outside MonoBehaviour by stepping plain IEnumerator programs from an
 * Update call that the owner must make regularly on the same thread. Each thread gets its own
 * lazily created manager because the instance field is thread-static. StartCoroutine only queues a
 * program, and each Update advances every queued program one step. Each program keeps a stack of
 * enumerators: a yielded enumerator runs to completion before its parent resumes, and a yielded
 * WWW holds the program until the download is done.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoroutineMgr
{
    private CoroutineMgr() { }

    [ThreadStatic]
    private static CoroutineMgr g_this;

    public static CoroutineMgr InstanceOnCurThread()
    {
        if (g_this == null)
        {
            g_this = new CoroutineMgr();

        }
        return g_this;
    }



    public class CoroutineProgram
    {
        public object Current;
        public Stack<IEnumerator> it = new Stack<IEnumerator>();

        public CoroutineProgram(IEnumerator program)
        {
            it.Push(program);
        }

        /// <summary>
        /// The top enumerator is stepped once. A yielded enumerator or WWW is pushed but not
        /// stepped until the next call. When the top finishes, it is popped and the parent resumes
        /// on the following call. False is returned only once the whole stack is empty.
        /// </summary>
        public bool MoveNext()
        {
            bool result = it.Peek().MoveNext();
            Current = it.Peek().Current;
            if (result && Current is IEnumerator)
            {
                it.Push(Current as IEnumerator);
                Current = it.Peek().Current;
                return true;
            }
            if (result && Current is WWW)
            {
                it.Push(new CoroutineWWW(Current as WWW));
                Current = it.Peek().Current;
                return true;
            }

            // A finished enumerator leaves Current stale, so the push checks above run only for a
            // real yield.
            if (!result)
            {
                it.Pop();
                if (it.Count == 0)
                {
                    return false;
                }
                Current = it.Peek().Current;
            }
            return true;
        }


    }


    private class CoroutineWWW : IEnumerator
    {
        private WWW www;

        public CoroutineWWW(WWW www)
        {
            this.www = www;
        }
        public object Current
        {
            get
            {
                return www;
            }

        }

        public bool MoveNext()
        {
            if (www.isDone)
            {
                return false;
            }
            return true;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }
    }
    List<CoroutineProgram> tasks = new List<CoroutineProgram>();
    List<CoroutineProgram> taskremove = new List<CoroutineProgram>();



    public void StartCoroutine(IEnumerator program)
    {
        tasks.Add(new CoroutineProgram(program));
    }



    /// <summary>
    /// Every queued program gets exactly one step. Programs that report completion are collected
    /// and removed after all have stepped.
    /// </summary>
    public void Update()
    {
        // StartCoroutine called from a running task during this loop changes the list, so the
        // loop walks a copy of it.
        foreach (var i in tasks.ToArray())
        {
            if (!i.MoveNext())
            {

                taskremove.Add(i);
            }
        }
        foreach (var i in taskremove)
        {

            tasks.Remove(i);
           
        }
        // The scratch list is emptied so finished programs are not removed again on the next
        // Update.
        taskremove.Clear();
    }
}
