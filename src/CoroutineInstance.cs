/*
 * Runs a coroutine on this component, then destroys the hosting GameObject once the routine
 * finishes, so each instance serves a single job.
 */
using UnityEngine;
using System.Collections;

public class CoroutineInstance : MonoBehaviour
{

    public Coroutine ProcessWork(IEnumerator routine)
    {
        // The returned Coroutine completes only after the wrapped routine has finished and the
        // destroy has been requested.
        return StartCoroutine(DestroyWhenComplete(routine));
    }

    public IEnumerator DestroyWhenComplete(IEnumerator routine)
    {
        yield return StartCoroutine(routine);
        Object.Destroy(gameObject);
    }
}
