/*
 * Pools terrain buffs and updates at most UPDATE_NUM of them per frame. terrainBufferArtSetting
 * holds the three prefabs TerrainBuff plays when it is placed, on each tick and on each role hit.
 * CreateTerrainBuff reuses an unused buff of the same id, or builds and registers a new one and
 * tells creation listeners about it. DoUpdate walks the list round-robin from where the previous
 * frame stopped.
 */
using UnityEngine;
using System.Collections.Generic;

public class terrainBufferArtSetting : MonoBehaviour
{
    public GameObject terrainFx;
    public GameObject terrainCycleFx;
    public GameObject hitRoleFx;
}

public class TerrainBufferMgr : MonoBehaviour 
{
    public delegate void funcCreateTerrainBuffer( TerrainBuff newTerBuff );
    /// <summary>
    /// Called with each newly built buff after it has started and joined the list. Null entries are
    /// skipped.
    /// </summary>
    [HideInInspector]
    public List<funcCreateTerrainBuffer> funcCreateTerBuffList = new List<funcCreateTerrainBuffer>( 0 );

    #region 指定场景里的物体为单件
    public static TerrainBufferMgr _instance;
    public static TerrainBufferMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject obj = GameObject.Find("mainMap");
                if (obj)
                {
                    TerrainBufferMgr mgr = obj.GetComponent<TerrainBufferMgr>();
                    if (mgr == null)
                    {
                        mgr = obj.AddComponent<TerrainBufferMgr>();
                    }
                    _instance = mgr;
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Reusing a pooled buff rebuilds its run data for the new level and quality, but keeps the
    /// SkillEffect list and art setting built when it was first created.
    /// </summary>
    public TerrainBuff CreateTerrainBuff(int id, int quality, int lv, RoleLogic roleLg, SkillBase skill, Vector3 pos, Quaternion rot, System.Action<GameObject> _OnFinished = null, GameObject _OnFinishedObject = null)
    {
        for (int i = 0; i < mTerrainBuffList.Count; i++)
        {
            TerrainBuff terBuff = mTerrainBuffList[i];
            if (terBuff.m_bIsUsed == false && terBuff.mTerrainBuffRunData.id_od == id)
            {
                terBuff.mTerrainBuffRunData = TerrainBuffRunData.createAreaBuffRunData(id, lv, quality, roleLg == null ? "empty" : roleLg.name);
                terBuff.start(roleLg, skill, pos, rot, _OnFinished, _OnFinishedObject);
                return terBuff;
            }
        }

        TerrainBuff newTerBuff = new TerrainBuff();
        TerrainBuffRunData terrainBuffRunData = TerrainBuffRunData.createAreaBuffRunData( id, lv, quality, roleLg == null ? "empty" : roleLg.name );
        newTerBuff.InitSkillEffect(terrainBuffRunData, skill );
        newTerBuff.start(roleLg, skill, pos, rot, _OnFinished, _OnFinishedObject);
        mTerrainBuffList.Add( newTerBuff );
        for( int i = 0; i < funcCreateTerBuffList.Count; i++)
        {
            funcCreateTerrainBuffer tempFunc = funcCreateTerBuffList[i];
            if( tempFunc != null )
            {
                tempFunc.Invoke( newTerBuff );
            }
        }
        return newTerBuff;
    }

    #endregion

    public List<TerrainBuff> mTerrainBuffList = new List<TerrainBuff> (0);
    /// <summary>
    /// Only sets the flag. TerrainBuff's timed update reads it on the next tick and removes the
    /// buff itself. The one-off update never reads it.
    /// </summary>
    public void RemoveBuffer(TerrainBuff tb)
    {
        if(tb != null)
        {
            tb.m_bRemoveFlag = true;
        }
    }

    // Use this for initialization
    void Start () 
    {
    }

    /// <summary>
    /// Destroys every buff, empties both lists and clears the cache. Instance then looks on mainMap
    /// again.
    /// </summary>
    public void destroySelf()
    {
        for (int i = 0; i < mTerrainBuffList.Count; i++)
        {
            mTerrainBuffList[i].destroySelf();
        }
        funcCreateTerBuffList.Clear();
        mTerrainBuffList.Clear();
        if (_instance)
        {
            _instance = null;
        }
    }

    /// <summary>
    /// Index in mTerrainBuffList where the next frame's walk resumes.
    /// </summary>
    int updateIdx = 0;
    public static int UPDATE_NUM = 20;
    private TerrainBuff[] updateObject = new TerrainBuff[UPDATE_NUM];
    public bool mCloseUpdate = false;
    public void DoUpdate()
    {
        if (mCloseUpdate)
        {
            return;
        }
        // Clearing every flag first lets each buff update once this frame and keeps a wrapped walk
        // from updating a buff twice.
        if (mTerrainBuffList.Count > 0)
        {
            for( int i = 0; i < mTerrainBuffList.Count; i++ )
            {
                mTerrainBuffList[i].updateFlag = false;
            }
            TerrainBuff terBuff = null;
            int updateNum = mTerrainBuffList.Count < UPDATE_NUM ? mTerrainBuffList.Count : UPDATE_NUM;
            // i counts real updates toward updateNum, and iMax counts visits. When a visit without
            // a real update takes iMax past the list length, i is bumped and iMax restarts, so the
            // loop ends even when few buffs are in use. With 30 buffs in use, one frame updates 0
            // to 19 and the next frame updates 20 to 29 and then 0 to 9.
            for (int i = 0, iMax = 1; i < updateNum; )
            {
                bool remove = false;
                if (updateIdx >= mTerrainBuffList.Count)
                {
                    updateIdx = 0;
                }
                if (mTerrainBuffList.Count < 1)
                {
                    break;
                }
                terBuff = mTerrainBuffList[updateIdx];
                if (terBuff == null)
                {
                    break;
                }
                ++iMax;
                if (terBuff.m_bIsUsed == true && terBuff.updateFlag == false)
                {
                    terBuff.DoUpdate(true);
                    ++i;
                    // A one-off buff that is unused after its update is removed at updateIdx.
                    // updateIdx stays put because the next buff shifts into that slot.
                    if (terBuff.mTerrainBuffRunData.sustainTime_od < 0.0f && terBuff.m_bIsUsed == false)
                    {
                        Debuger.LogError("清除消息_陷阱" + terBuff._createRole.footMan.name + "__陷阱__:" + GameDriver.Instance.i_GameFrameRun + "__:" + GameDriver.Instance.LockStepTurnID + "__" + mTerrainBuffList.Count);
                        mTerrainBuffList.RemoveAt(updateIdx);
                        remove = true;
                        terBuff = null;
                    }
                }
                else
                {
                    // Reached for a buff already updated this frame or not in use. An unused
                    // buff's update returns at once, but an unused one-off buff is still dropped
                    // from the list.
                    if (terBuff.updateFlag == false)
                    {
                        terBuff.DoUpdate(false);
                        if (terBuff.mTerrainBuffRunData.sustainTime_od < 0.0f && terBuff.m_bIsUsed == false)
                        {
                            Debuger.LogError("清除消息_陷阱" + terBuff._createRole.footMan.name + "__陷阱__:" + GameDriver.Instance.i_GameFrameRun + "__:" + GameDriver.Instance.LockStepTurnID + "__" + mTerrainBuffList.Count);
                            mTerrainBuffList.RemoveAt(updateIdx);
                            remove = true;
                            terBuff = null;
                        }
                    }
                    // 循环完了
                    if (iMax > mTerrainBuffList.Count)
                    {
                        ++i;
                        iMax = 1;
                    }
                }

                if (remove == false)
                {
                    updateIdx++;
                }
            }
        }  
    }
}
