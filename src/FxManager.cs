using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the live effects: effects without a mount point sit under its object (hiding the object
/// hides them), and each frame it closes the effects that do not loop once their particles have run
/// out. Effects moved onto the cast layer (HighLightNoTimeScale, so they keep playing while the
/// world is paused for a cast) are listed, and resetFxInCastList puts them back on their layer.
/// </summary>
public class FxManager : MonoBehaviour
{
    private static FxManager _instance;
    public static FxManager Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("FxManager");
                _instance = go.AddComponent<FxManager>();
            }
            return _instance;
        }
    }

    private readonly List<Fx> _fxList = new List<Fx>();
    private readonly List<Fx> _fxInCastList = new List<Fx>();

    public void Add(Fx fx)
    {
        _fxList.Add(fx);
    }

    public void Remove(Fx fx)
    {
        _fxList.Remove(fx);
        _fxInCastList.Remove(fx);
    }

    public void AddToCastList(Fx fx)
    {
        if (!_fxInCastList.Contains(fx))
        {
            fx.mLayerBeforeCast = fx.mInstance.layer;
            _fxInCastList.Add(fx);
        }
    }

    public void resetFxInCastList()
    {
        foreach (Fx fx in _fxInCastList.ToArray())
        {
            if (fx.mInstance != null)
            {
                fx.mInstance.SetLayer(fx.mLayerBeforeCast);
            }
        }
        _fxInCastList.Clear();
    }

    void Update()
    {
        foreach (Fx fx in _fxList.ToArray())
        {
            // An effect under a mount point goes when its role's object is destroyed.
            if (fx.mInstance == null)
            {
                Remove(fx);
            }
            else if ((!fx.mLoop || fx.mClosing) && fx.mInstance.activeSelf && !fx.IsAlive())
            {
                fx.Close();
            }
        }
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }
}
