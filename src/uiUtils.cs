/*
 * Static helpers for UI and scene code. They disable colliders under a transform, pick random list
 * elements without repeats, strip components, defer a call with coroutines hosted on
 * AppInst.Instance, test collinearity and count the lines of wrapped text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static fslSharpType;

public class uiUtils
{
    /// <summary>
    /// GetComponentsInChildren includes parent itself and, by default, only active objects. Only
    /// the exception transform is spared; its own children still lose their BoxColliders.
    /// </summary>
    public static void DisableAllCollidersOfChildrenButNot(Transform parent, Transform exception)
    {
        Transform[] allTransforms = parent.GetComponentsInChildren<Transform>();

        foreach (Transform tf in allTransforms)
        {
            if (tf != exception)
            {
                BoxCollider[] bxs = tf.GetComponents<BoxCollider>();
                foreach (BoxCollider bx in bxs)
                {
                    bx.enabled = false;
                }
            }
        }
    }

    static public List<T> ListRandomPicker<T>(List<T> lstObjs, int nCount)
    {
        List<T> lstChoosen = new List<T>();
        // Picks from a copy, so the caller's list is not changed and no element is chosen twice.
        List<T> lstTemp = new List<T>(lstObjs.ToArray());

        for (int i = 0; i < nCount; i++)
        {
            // Stops once no elements remain. When nCount exceeds the list
            // size, the result holds every element and is shorter than nCount.
            if (lstTemp.Count == 0)
                break;
            // The integer Random.Range excludes its maximum, so the index always falls inside the
            // list.
            T temp = lstTemp[Random.Range(0, lstTemp.Count)];
            lstTemp.Remove(temp);
            lstChoosen.Add(temp);
        }

        return lstChoosen;
    }

    public static void RemoveAllComponetsBut<T>(GameObject gameObject) where T : Component
    {
        //keep Transform and the given Component intact
        foreach (Component comp in gameObject.GetComponents<Component>())
        {
            if (comp is Transform || comp is T)
            {
                continue;
            }
            // Object.Destroy takes effect at the end of the frame, so the components still exist
            // until then.
            Object.Destroy(comp);
        }
    }

    public static void DoNextFrame(fsVoidDel todo)
    {
        AppInst.Instance.StartCoroutine(_doNextFrame(todo));
    }

    static IEnumerator _doNextFrame(fsVoidDel todo)
    {
        yield return new WaitForEndOfFrame();
        todo();
    }

    public static void DoWhenTimeUp(fsVoidDel todo, float time)
    {
        AppInst.Instance.StartCoroutine(_doWhenTimeUp(todo, time));
    }

    static IEnumerator _doWhenTimeUp(fsVoidDel todo, float time)
    {
        float o_time = Time.time;
        while (true)
        {
            if (Time.time - o_time >= time)
            {
                break;
            }
            yield return 0;
        }
        todo();
    }

    public static bool IsInMyWay(Vector3 origin, Vector3 dest, Vector3 point)
    {
        Vector3 v1 = dest - origin;
        Vector3 v2 = point - origin;
        Vector3 n1 = Vector3.Normalize(v1);
        Vector3 n2 = Vector3.Normalize(v2);

        float dp = Vector3.Dot(n2, n1);
        // True when the point lies on the line through origin and dest, in front or behind, within
        // the tolerance. Example: origin (0,0,0), dest (1,0,0) and point (-2,0,0) give dp -1,
        // which is true. A point equal to origin normalizes to zero, giving dp 0 and false.
        if (Mathf.Abs(Mathf.Abs(dp) - 1.0f) <= 0.01f)
            return true;
        return false;
    }

    /// <summary>
    /// Counts display lines when text wraps every lineCharacters characters. Example: "abcde" with
    /// 2 gives ab|cd|e, 3 lines. An empty string gives 0, and a trailing '\n' still counts its
    /// line.
    /// </summary>
    public static int GetSteingLinesCount(string str, int lineCharacters)
    {
        int lines = 0;
        int charactersCountBeforeLineBreak = 0;

        foreach (char c in str)
        {
            if (c == '\n')
            {
                charactersCountBeforeLineBreak = 0;
                lines++;
            }
            else
            {
                // The wrap happens when the next character arrives, so an exactly full line does
                // not open an empty extra line.
                if (charactersCountBeforeLineBreak >= lineCharacters)
                {
                    charactersCountBeforeLineBreak = 0;
                    lines++;
                }
                charactersCountBeforeLineBreak++;
            }
        }
        if (charactersCountBeforeLineBreak > 0) { lines++; }

        return lines;
    }
}
