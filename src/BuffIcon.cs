/*
 * Reusable on-screen buff icons. Each BuffIcon loads its own Buff prefab instance once. Init fills
 * it with a buff and its texture, SetBuffStack updates the count label, and Hide deactivates it
 * and clears its ids and used flag. BuffIconComparer orders icons for display: used first, then
 * bad before good, then higher buff id first.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuffIcon
{
    public readonly GameObject mGameObject;
    public readonly TextMesh mTextMesh;
    public readonly Material mIconMaterial;
    public int m_iBuffID;
    public int m_iDisplayID;
    public int m_iStacks;
    public GoodBadType m_iGoodOrBad;
    public bool m_bIsUsed;

    public BuffIcon()
    {
        // Loads synchronously in the constructor, so the child lookups below need the prefab to
        // contain BuffStack with a TextMesh and BuffIcon with a Renderer.
        mGameObject = (GameObject)AssetCacheMgr.AssetMgr.SynLoadInstance("Buff.prefab");
        mTextMesh = mGameObject.GetChild("BuffStack").GetComponent<TextMesh>();
        mIconMaterial = mGameObject.GetChild("BuffIcon").GetComponent<Renderer>().material;
    }

    public void Init(int buffID, int displayID, GoodBadType goodBadType)
    {
        m_iBuffID = buffID;
        m_iDisplayID = displayID;
        m_iStacks = 1;
        m_iGoodOrBad = goodBadType;
        // The texture name comes from the display id, not the buff id; display id 7 loads
        // Icon_Buff_7.png. The label starts hidden because the count was just set to 1.
        mIconMaterial.mainTexture = (Texture) AssetCacheMgr.AssetMgr.SynLoadAsset("Icon_Buff_" + m_iDisplayID + ".png");
        if (m_iStacks <= 1)
        {
            mTextMesh.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A count of 0 or 1 hides the label, while 3 shows "3".
    /// </summary>
    public void SetBuffStack(int stack)
    {
        m_iStacks = stack;

        if (m_iStacks <= 1)
        {
            mTextMesh.gameObject.SetActive(false);
        }
        else
        {
            mTextMesh.text = m_iStacks.ToString();
            mTextMesh.gameObject.SetActive(true);
        }
    }

    public void Hide()
    {
        mGameObject.SetActive(false);
        Reset();
    }

    /// <summary>
    /// Leaves m_iGoodOrBad and the texture unchanged; Init overwrites both when the icon is reused.
    /// </summary>
    void Reset()
    {
        m_iBuffID = 0;
        m_iDisplayID = 0;
        m_iStacks = 0;
        m_bIsUsed = false;
    }
}

public class BuffIconComparer : IComparer<BuffIcon>
{
    /// <summary>
    /// A negative result puts x before y. Icons with equal used state and equal good/bad type and
    /// the same buff id compare as 0.
    /// </summary>
    public int Compare(BuffIcon x, BuffIcon y)
    {
        //以下是降序排列的规则
        //当启用状态与否不同时
        if (x.m_bIsUsed && !y.m_bIsUsed)
        {
            return -1;
        }
        if (!x.m_bIsUsed && y.m_bIsUsed)
        {
            return 1;
        }

        //当有效性不同时
        if (x.m_iGoodOrBad == GoodBadType.Bad && y.m_iGoodOrBad == GoodBadType.Good)
        {
            return -1;
        }
        if (x.m_iGoodOrBad == GoodBadType.Good && y.m_iGoodOrBad == GoodBadType.Bad)
        {
            return 1;
        }

        //当启用状态相同时
        if (x.m_iGoodOrBad == y.m_iGoodOrBad)
        {
            if (x.m_iBuffID > y.m_iBuffID)
            {
                return -1;
            }
            if (x.m_iBuffID < y.m_iBuffID)
            {
                return 1;
            }
        }

        return 0;
    }
}
