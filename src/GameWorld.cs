/*
 * Keeps the battle's shared state in a lazily created singleton: role registries keyed by battle
 * ID, a flat role list kept in mInstId order, and a seedable random generator. The replay manager
 * seeds the generator and registers roles under recorded battle IDs, so Range draws and role
 * lookups can repeat a recorded run. DoUpdate ticks every role in list order; the other methods
 * query or change the same collections, or adjust grids, AI and overhead UI for groups of roles.
 */
using System;
using System.Collections.Generic;
using ZendaVo.Util;
using UnityEngine;
using BehaviorTree;

public class GameWorld
{
    public bool m_bIsReplayMode;
    private System.Random _random = null;
    public System.Random SRandom
    {
        get
        {
            return _random;
        }
    }

    /// <summary>
    /// sm_iRangeCount counts calls to both Range overloads, and sm_iRandomValue holds the last raw
    /// integer drawn. Both can be compared between a recorded and a replayed run.
    /// </summary>
    public static int sm_iRangeCount;
    public static int sm_iRandomValue;
    public static float sm_fRandomValue;

	public static int curzhengCount;
    private static GameWorld _instance = null;
    public static GameWorld Instance
    {
        get
        {
            // Created on first access. Destroy clears the collections but keeps this instance.
            return _instance ?? (_instance = new GameWorld());
        }
    }

    private Camp _playerCamp;
    public Camp PlayerCamp
    {
        get { return _playerCamp; }
    }

    private Dictionary<int, EntityBase> entities = new Dictionary<int, EntityBase>();
    public Dictionary<int, EntityBase> Entities
    {
        get
        {
            return entities;
        }
    }


    private List<RoleLogic> _bornRoleList = new List<RoleLogic>();
    public List<RoleLogic> BornRoleList
    {
        get { return _bornRoleList; }
    }

    private List<RoleLogic> _roleList = new List<RoleLogic>();
    public List<RoleLogic> RoleList
    {
        get { return _roleList; }
    }

    /// <summary>
    /// Keyed by m_iBattleID; replayed actions find their roles here.
    /// </summary>
    private Dictionary<int, RoleLogic> roles = new Dictionary<int, RoleLogic>();
    public Dictionary<int, RoleLogic> Roles
    {
        get { return roles; }
    }

    private Dictionary<int, RoleLogic> partners = new Dictionary<int, RoleLogic>();
    public Dictionary<int, RoleLogic> Partners
    {
        get { return partners; }
    }

    private Dictionary<int, RoleLogic> enemies = new Dictionary<int, RoleLogic>();
    public Dictionary<int, RoleLogic> Enemies
    {
        get { return enemies; }
    }


    private List<Vector3> _rolePositionList = new List<Vector3>();

    public void SetPlayerCamp(Camp camp)
    {
        _playerCamp = camp;
    }

    /// <summary>
    /// 自动战斗
    /// </summary>
    public void AutoPlay()
    {
        // Gives every partner a new BT_Auto tree, then turns the skill panel's buttons off;
        // StopAutoPlay does the reverse with BT_Manual.
        foreach (KeyValuePair<int, RoleLogic> keyValue in Instance.Partners)
        {
            keyValue.Value.m_AI = new BT_Auto();
        }
        LinkObject.SRFC("Panel_Skill", "SetAllSkillButtonActive", false);
    }

    /// <summary>
    /// 转换成手动战斗
    /// </summary>
    public void StopAutoPlay()
    {
        foreach (KeyValuePair<int, RoleLogic> keyValue in Partners)
        {
            keyValue.Value.m_AI = new BT_Manual();
        }

        LinkObject.SRFC("Panel_Skill", "SetAllSkillButtonActive", true);
    }

    #region 随机数
    public void InitRandom()
    {
        _random = new System.Random();
    }

    public void InitRandom(int seed)
    {
        _random = new System.Random(seed);
    }

    /// <summary>
    /// Next excludes max, so Range(0, 3) returns 0, 1 or 2. Without an earlier InitRandom, an
    /// unseeded generator is created here, and its draws cannot be repeated.
    /// </summary>
    public int Range(int min, int max)
    {
        if (_random == null)
        {
            _random = new System.Random();
        }

        sm_iRangeCount++;
        sm_iRandomValue = _random.Next(min, max);

        return sm_iRandomValue;
    }

    public float Range(float min, float max)
    {
        if (_random == null)
        {
            _random = new System.Random();
        }

        sm_iRangeCount++;
        // Next excludes its upper bound of 2147483640, so the draw is at most 2147483639, and
        // dividing by 2147483646 gives a fraction below 1. For example, a draw of 1073741823 gives
        // about 0.5, and Range(2f, 4f) then returns about 3.
        sm_iRandomValue = _random.Next(0, Int32.MaxValue - 7);
        float random_float = sm_iRandomValue / 2147483646f;

        random_float = min + random_float * (max - min);

        return random_float;
    }
    #endregion

    /// <summary>
    /// Enemies are dropped from Roles, RoleList and Entities, and Enemies is then emptied. Partners
    /// stay registered but lose their buffs.
    /// </summary>
    public void CleanData()
    {
        foreach (KeyValuePair<int, RoleLogic> role in Enemies)
        {
            RemoveRole(role.Value);
            Entities.Remove(role.Value.m_iInstanceID);
        }
        Enemies.Clear();

        foreach (KeyValuePair<int, RoleLogic> role in Partners)
        {
            role.Value.RemoveBuff();
        }
    }

    /// <summary>
    /// Empties the registries and resets the frame counter; BornRoleList and the random generator
    /// are kept.
    /// </summary>
    public void Destroy()
    {
        Roles.Clear();
        Enemies.Clear();
        Entities.Clear();
        Partners.Clear();
        RoleList.Clear();

		curzhengCount = 0;

    }

    /// <summary>
    /// Returns the same list object each time, refilled with the positions of living roles, so a
    /// caller's copy changes on the next call.
    /// </summary>
    public List<Vector3> GetRolesPositionList()
    {
        _rolePositionList.Clear();
        foreach (KeyValuePair<int, RoleLogic> i in Roles)
        {
            if (i.Value.IsRoleDead())
            {
                continue;
            }
            _rolePositionList.Add(i.Value.mRootGameObject.transform.position);
        }
        return _rolePositionList;
    }

    /// <summary>
    /// For each living role not friendly to me, sets the blocked state of the grid under its feet
    /// to !close; close true unblocks those grids.
    /// </summary>
    public void CloseEnemyBattleFlag(RoleLogic me, bool close)
    {
        for (int i = 0; i < _roleList.Count; i++)
        {
            RoleLogic ent = _roleList[i];
            if (!ent.IsFriend(me) && !ent.IsRoleDead())
            {
                Vector2 gridIndex = AIGridPathFind.Instance.TransWorldPositionToGridIndex(ent.footMan.transform.position);
                AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(ent.MyZoneObject, (int)gridIndex.x, (int)gridIndex.y, !close);
            }
        }

    }

    /// <summary>
    /// Returns the closest living, selectable enemy inside the battle area, or null when there is
    /// none. The vertical difference is replaced by 10 for every candidate, so the ranking follows
    /// horizontal distance. Ties keep the earlier role in RoleList, and candidates at 9999999 or
    /// farther are ignored.
    /// </summary>
    public RoleLogic findNearlyEnemy(RoleLogic me)
    {
        if (me == null)
            return null;

        float disMin = 9999999;
        RoleLogic retRole = null;
        for (int i = 0; i < _roleList.Count; i++)
        {
            RoleLogic d = _roleList[i];
            if (!d.IsFriend(me) && !d.IsRoleDead() && d.m_bIsInBattleArea && d.m_iFlagCannotBeSelected < 1)
            {
                Vector3 dis = me.footMan.transform.position - d.footMan.transform.position;
                dis.y = 10;
                if (dis.magnitude < disMin)
                {
                    disMin = dis.magnitude;
                    retRole = d;
                }
            }
        }
        return retRole;
    }

    /// <summary>
    /// Removes the role from every list and dictionary by its battle ID, but not from Entities.
    /// </summary>
    public void clearRoleInHere(RoleLogic role)
    {
        _bornRoleList.Remove(role);
        _roleList.Remove(role);

        roles.Remove(role.m_iBattleID);
        partners.Remove(role.m_iBattleID);
        enemies.Remove(role.m_iBattleID);
    }

    public void setRoleCanReciveInput(RoleLogic role, bool _active)
    {
        if (role == null)
        {
            return;
        }
        role.GetComponent<BoxCollider>().enabled = _active;

    }

    public int SortAddRoleByInstId(RoleLogic a, RoleLogic b)
    {
        return a.mInstId.CompareTo(b.mInstId);
    }

    /// <summary>
    /// A role already in Roles under any key is not added again. Adding a different role under a
    /// taken battle ID makes Dictionary.Add throw. RoleList is re-sorted by mInstId after each
    /// insert, so DoUpdate visits roles in that order whatever order they were added in.
    /// </summary>
    public void AddRole(RoleLogic role)
    {
        if (Roles.ContainsValue(role))
        {
        }
        else
        {
            Roles.Add(role.m_iBattleID, role);
        }

        if (RoleList.Contains(role))
        {
        }
        else
        {
            RoleList.Add(role);
            RoleList.Sort(SortAddRoleByInstId);
        }
    }

    /// <summary>
    /// Removes by the role's current m_iBattleID, and logs an error for each collection that does
    /// not hold it.
    /// </summary>
    public void RemoveRole(RoleLogic role)
    {
        if (Roles.ContainsValue(role))
        {
            Roles.Remove(role.m_iBattleID);
        }
        else
        {
            Debuger.LogError("试图删除不存在的角色！");
        }

        if (RoleList.Contains(role))
        {
            RoleList.Remove(role);
        }
        else
        {
            Debuger.LogError("试图删除不存在的角色！");
        }
    }

    /// <summary>
    /// Returns the first role whose footMan object has this name, or null.
    /// </summary>
    public RoleLogic findRole(string roleName)
    {
        for (int i = 0; i < _roleList.Count; i++)
        {
            if (_roleList[i].footMan.name == roleName)
            {
                return _roleList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 用于在怪左右变动时，暂时关掉血条的显示，以免太拥挤了。
    /// </summary>
    public void showAllRoleHealth(bool active, RoleLogic tichuRole = null)
    {
        for (int i = 0; i < _roleList.Count; i++)
        {            
            RoleLogic item = _roleList[i];

            //重要BOSS不关闭        
            if (tichuRole != null && tichuRole == item)            
                continue;

            // Bosses are skipped unless their id_od is one of the two listed values.
            if (item.mRoleType == RoleType.Boss)
            {
                if (item.mRoleRunData.id_od == 3024 || item.mRoleRunData.id_od == 3025)
                {
                }
                else
                {
                    continue;
                }
            }

            if (!item.IsRoleDead() && item.mOverHeadUI.mOverHead != null)
            {
                item.mOverHeadUI.mOverHead.SetActive(active);
            }

                        
            
        }

        


        // Runs only when hiding and a virtual role exists: each role is put on the Partner or
        // Enemy layer according to whether it is friendly to the virtual role.
        if (!active && TollgateAI.Instance.mVirtualRole != null)

        {
            for (int i = 0; i < _roleList.Count; i++)
            {
                RoleLogic item = _roleList[i];

                //重要BOSS不关闭        
                if (tichuRole != null && tichuRole == item)                
                    continue;                

                

                if (item != null && item.mRootGameObject != null)
                {
                    item.mRootGameObject.SetLayer(LayerMask.NameToLayer(TollgateAI.Instance.mVirtualRole.IsFriend(item) ? "Partner" : "Enemy"));
                }
            }
        }
    }

    public void closeAllHealth()
    {
        // GetComponentsInChildren without an argument skips inactive objects, so only billboards
        // that are showing are found and hidden.
        CameraFacingBillboard[] cfbs = UIManager.Instance._GUI.GetComponentsInChildren<CameraFacingBillboard>();
        for (int i = 0; i < cfbs.Length; i++)
        {
            cfbs[i].gameObject.SetActive(false);
        }
    }



    public void monsterBornOver(int numMonster, RoleLogic monster)
    {
        if (bsMapInfoMgr.Ins.mapProcess.Count == 0 && numMonster == 2 && !monster.IsFriend(RoleLogic.sm_MainRole))
        {
        }
    }

    /// <summary>
    /// Advances the frame counter, then updates each role. A null entry is removed without
    /// advancing i: for [A, null, B], A updates, the null goes, and B moves to index 1 and updates
    /// next.
    /// </summary>
    public void DoUpdate()
    {
		curzhengCount++;

        for (int i = 0; i < RoleList.Count; )
        {

            if (RoleList[i] != null)
            {
                RoleList[i].DoUpdate();
                i++;
            }
            else
            {
                RoleList.RemoveAt(i);
            }


        }
    }




}
