using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the NGUI panels and items. On Start it hooks the click and press of every child that has
/// a collider to OnItemClick / OnItemPress, and the end of every child tween to TweenFinish; buttons
/// made later are hooked with AddEventListener. Each child is hooked once, and a panel may still
/// replace a button's listener with its own afterwards.
/// </summary>
public class BaseItem : LinkObject
{
    private readonly HashSet<GameObject> _hooked = new HashSet<GameObject>();

    protected virtual void Start()
    {
        foreach (Collider c in GetComponentsInChildren<Collider>(true))
        {
            AddEventListener(c.gameObject);
        }
        foreach (UITweener t in GetComponentsInChildren<UITweener>(true))
        {
            UITweener tweener = t;
            tweener.AddOnFinished(new EventDelegate(() => TweenFinish(tweener)));
        }
    }

    protected virtual void Update()
    {
    }

    /// <param name="pathInHierarchy">The path of go below this item, e.g. "Btn_Auto/Ani_Auto".</param>
    public virtual void OnItemClick(GameObject go, string pathInHierarchy)
    {
    }

    /// <summary>
    /// A click made in code, as by a second press of the same button.
    /// </summary>
    public void OnItemClick(GameObject go)
    {
        OnItemClick(go, PathOf(go));
    }

    public virtual void OnItemPress(GameObject go, bool state)
    {
    }

    protected virtual void TweenFinish(UITweener tweener)
    {
    }

    protected void AddEventListener(GameObject go)
    {
        if (go == null || !_hooked.Add(go))
        {
            return;
        }
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        listener.onClick += g => OnItemClick(g, PathOf(g));
        listener.onPress += (g, state) => OnItemPress(g, state);
    }

    private string PathOf(GameObject go)
    {
        string path = go.name;
        for (Transform t = go.transform.parent; t != null && t != transform; t = t.parent)
        {
            path = t.name + "/" + path;
        }
        return path;
    }
}
