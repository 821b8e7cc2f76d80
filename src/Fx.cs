using UnityEngine;
using AssetCacheMgr;

/// <summary>
/// One playing effect: a copy (mInstance) of the effect prefab "name.prefab" (mAsset), put under a
/// mount point or, without one, under the FxManager object. mRootParticle is its first particle
/// system; a copy that has none (placeholder art) gets one, so callers can always turn it.
/// An effect that does not loop is closed by FxManager once its particles have run out; BeginClose
/// stops the looping and lets them run out, Close removes the copy at once.
/// </summary>
public class Fx
{
    public string mName;
    public GameObject mAsset;
    public GameObject mInstance;
    public ParticleSystem mRootParticle;

    /// <summary>
    /// Looping effects play until closed.
    /// </summary>
    public bool mLoop;
    public bool mClosing;

    /// <summary>
    /// The layer the effect had before it was moved onto the cast layer; FxManager puts it back.
    /// </summary>
    public int mLayerBeforeCast;

    /// <param name="parent">The mount point; pos, scale and rot are then local to it. With null they are world values.</param>
    public static Fx CreateFxAndPlay(string name, GameObject parent, Vector3 pos, Vector3 scale, Quaternion rot, bool loop = false)
    {
        Fx fx = new Fx();
        fx.mName = name;
        fx.mAsset = AssetMgr.SynLoadAsset(name + ".prefab") as GameObject;
        fx.mInstance = fx.mAsset != null ? (GameObject)Object.Instantiate(fx.mAsset) : new GameObject(name);
        fx.mInstance.name = name;
        fx.mInstance.SetActive(true);

        Transform t = fx.mInstance.transform;
        Vector3 assetScale = fx.mAsset != null ? fx.mAsset.transform.localScale : Vector3.one;
        t.parent = parent != null ? parent.transform : FxManager.Instance.transform;
        t.localPosition = pos;
        t.localRotation = rot;
        t.localScale = Vector3.Scale(assetScale, scale);

        fx.mRootParticle = fx.mInstance.GetComponentInChildren<ParticleSystem>(true);
        if (fx.mRootParticle == null)
        {
            fx.mRootParticle = fx.mInstance.AddComponent<ParticleSystem>();
            fx.mRootParticle.loop = loop;
        }

        FxManager.Instance.Add(fx);
        if (loop)
        {
            fx.setLoopPlay();
        }
        fx.Play(true);
        return fx;
    }

    public void Play()
    {
        Play(true);
    }

    /// <summary>
    /// Shows and restarts the effect, or hides it (false) until the next Play.
    /// </summary>
    public void Play(bool play)
    {
        if (mInstance == null)
        {
            return;
        }
        mInstance.SetActive(play);
        if (play)
        {
            foreach (ParticleSystem ps in mInstance.GetComponentsInChildren<ParticleSystem>(true))
            {
                ps.Play(false);
            }
        }
    }

    /// <param name="times">-1 (the only count used) loops until the effect is closed.</param>
    public void setLoopPlay(int times = -1)
    {
        mLoop = true;
        SetParticleLoop(true);
    }

    public void setLayer(int layer)
    {
        if (mInstance == null)
        {
            return;
        }
        if (layer == LayerMask.NameToLayer("HighLightNoTimeScale"))
        {
            FxManager.Instance.AddToCastList(this);
        }
        mInstance.SetLayer(layer);
    }

    /// <summary>
    /// Fades the effect out: its particles stop looping and it closes when they have run out.
    /// </summary>
    public void BeginClose()
    {
        if (mInstance == null)
        {
            return;
        }
        mClosing = true;
        mLoop = false;
        SetParticleLoop(false);
    }

    public void Close()
    {
        if (mInstance != null)
        {
            Object.Destroy(mInstance);
            mInstance = null;
        }
        FxManager.Instance.Remove(this);
    }

    /// <summary>
    /// True while some particle system of the effect still plays (or is paused).
    /// </summary>
    public bool IsAlive()
    {
        foreach (ParticleSystem ps in mInstance.GetComponentsInChildren<ParticleSystem>(true))
        {
            if (ps.IsAlive())
            {
                return true;
            }
        }
        return false;
    }

    private void SetParticleLoop(bool loop)
    {
        if (mInstance == null)
        {
            return;
        }
        foreach (ParticleSystem ps in mInstance.GetComponentsInChildren<ParticleSystem>(true))
        {
            ps.loop = loop;
        }
    }
}
