/*
 * Builds role GameObjects from prefabs: display models and card textures for UI screens,
 * semi-transparent placement previews, full battle roles, a virtual role and towers. Battle
 * creation loads the prefab and moves to its "lbi" child, then reuses or adds a RoleLogic subclass
 * there. It parents the root under the partner or enemy list and picks a battle ID not yet in
 * GameWorld.Roles. It then fills base properties from bsRoleRunData and builds skills from skill
 * prefabs. CreatePartnerRoleListParent and CreateEnemyRoleListParent must run before any method
 * that parents under mPartnerList or mEnemyList. Partner roles are also registered in
 * RoleDataContainer.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoleCreator
{
    /// <summary>
    /// Set by CreatePartnerRoleListParent; partner roles from CreateRole with keepWhenLoad true,
    /// and the virtual role, are parented under it.
    /// </summary>
    public GameObject mPartnerList;
    /// <summary>
    /// Set by CreateEnemyRoleListParent; non-partner roles and towers are parented under it.
    /// </summary>
    public GameObject mEnemyList;

    /// <summary>
    /// Created on the first read of Instance and kept for the rest of the run.
    /// </summary>
    private static RoleCreator _instance = null;
    public RoleCreator()
    {

    }

    public static RoleCreator Instance
    {
        get
        {          
            if (_instance == null)
                _instance = new RoleCreator();
            return _instance;
        }
    }
    public void CreatePartnerRoleListParent()
    {
        // Requires an active scene object named RoleDataContainer; if none exists, Find yields
        // null and the next line dereferences it.
        mPartnerList = GameObject.Find("RoleDataContainer");
        mPartnerList.SetLayer(LayerMask.NameToLayer("Partner"));
    }
    public void CreateEnemyRoleListParent()
    {
        // Each call creates another EnemyList object and overwrites the field, so the earlier one
        // stays in the scene without being referenced here.
        mEnemyList = new GameObject("EnemyList");
        mEnemyList.SetLayer(LayerMask.NameToLayer("Enemy"));
    }
    /// <summary>
    /// 创建展示界面的人物
    /// </summary>
    /// <param name="roleID"></param>
    /// <param name="star"></param>
    /// <param name="isAwaken"></param>
    /// <returns></returns>
    public GameObject CreateRoleByUI(int roleID, int star, bool isAwaken, bool isNeedOutLine = true)
    {
        // UI display paths set this flag to 1 and battle paths set it to 0, each before loading
        // its prefab.
        xdRoleExplorer.g_Explorer = 1;

        // The lookup is tried first with an empty string and then with "what"; only when both
        // return null is the error logged and null returned.
        bsRoleRunData new_roleInfo = bsRoleRunData.createRoleRunData(roleID, 1, star, string.Empty);
        if (new_roleInfo == null)
        { new_roleInfo = bsRoleRunData.createRoleRunData(roleID, 1, star, "what"); }
        if (new_roleInfo == null)
        { Debuger.LogError("找不到角色信息"); return null; }

        // fbxName_od is expected to hold the normal model name at index 0 and the awakened one at
        // index 1; a wrong count is only logged, and a one-entry array with isAwaken true throws
        // below.
        if (new_roleInfo.tplData.fbxName_od.Length != 2)
        {
            Debuger.LogError("角色模型数量不等于2！:" +roleID);
        }
        string actionName = string.Empty;
        if (isAwaken) 
            actionName = new_roleInfo.tplData.fbxName_od[1];
        else
            actionName = new_roleInfo.tplData.fbxName_od[0];
        
        // Only the local cache is tried here, and the instance and its BoxCollider are used
        // without a null check, so the prefab must be available locally and contain a BoxCollider.
        GameObject new_roleObj = AssetCacheMgr.AssetMgr.LoadLocalInstance(actionName + ".prefab") as GameObject;
        BoxCollider roleCol = new_roleObj.GetComponentInChildren<BoxCollider>();
        roleCol.enabled = false;//关闭碰撞盒
        //注意，如果是展示界面的角色，则添加描边
        Renderer[] allRoleRenderer = new_roleObj.GetComponentsInChildren<Renderer>();
        // Renderer.material gives each renderer its own material copy, so outline changes affect
        // only this instance; the outline colour is opaque black and the width is 0.03 or 0.
        for (int i = 0; i < allRoleRenderer.Length; i++)
        {
            allRoleRenderer[i].material.SetColor("_OutlineColor", new Color(0, 0, 0, 1));
            if (isNeedOutLine)
            {
                allRoleRenderer[i].material.SetFloat("_Outline", 0.03f);
            }
            else
            {
                allRoleRenderer[i].material.SetFloat("_Outline", 0f);
            }
        }
        return new_roleObj;
    }

    public GameObject CreateFbxByUI(string fbxName,bool isNeedOutLine = true,bool isLock = false)
    {
        xdRoleExplorer.g_Explorer = 1;
        string actionName = fbxName;

        GameObject new_roleObj = AssetCacheMgr.AssetMgr.LoadLocalInstance(actionName + ".prefab") as GameObject;
        // When the local cache has no instance, the prefab is loaded synchronously instead.
        if (new_roleObj == null)
        {
            new_roleObj = AssetCacheMgr.AssetMgr.SynLoadInstance(actionName + ".prefab") as GameObject;
        }
        // Every MonoBehaviour on the "lbi" child is destroyed so the display model runs no role
        // scripts; Unity performs the Destroy at the end of the frame.
        MonoBehaviour[] lbiCPs = new_roleObj.GetChild("lbi").GetComponents<MonoBehaviour>();
        for (int i = 0; i < lbiCPs.Length; i++)
        {
            UnityEngine.Object.Destroy(lbiCPs[i]);
        }

        BoxCollider roleCol = new_roleObj.GetComponentInChildren<BoxCollider>();
        roleCol.enabled = false;//关闭碰撞盒
        //注意，如果是展示界面的角色，则添加描边
        Renderer[] allRoleRenderer = new_roleObj.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < allRoleRenderer.Length; i++)
        {
            allRoleRenderer[i].material.SetColor("_OutlineColor", new Color(0, 0, 0, 1));
            if (isNeedOutLine)
            {
                allRoleRenderer[i].material.SetFloat("_Outline", 0.03f);
            }
            else
            {
                allRoleRenderer[i].material.SetFloat("_Outline", 0f);
            }
            // A locked model is tinted grey: 120 of 255 is about 0.47 on each colour channel.
            if (isLock)
            {
                allRoleRenderer[i].material.SetColor("_Color", (Color)new Color32(120, 120, 120, 255));
            }
        }
        return new_roleObj;
    }
    public Texture CreateRoleCardByUI(string fbxName)
    {
        string actionName = fbxName;
        // If no texture exists under the given name, the "Npc_Null" texture is returned instead;
        // that fallback can itself be null.
        Texture new_roleObj = resourceBundleMgr.myInst.GetSprite(actionName);
        if(new_roleObj == null)
        {
            new_roleObj = resourceBundleMgr.myInst.GetSprite("Npc_Null");
        }
        return new_roleObj;
    }

    //////////////////////////*********************** UI层 角色获取******************************/////////////////////////////
    public RoleLogic CreateRole(int roleID, int level, int star, Camp roleCamp, bool keepWhenLoad = false)
    {
        RoleLogic role = null;

        // The template is matched on real_id_d; with no match, the error is logged and null
        // returned before any object is created.
        roleBaseData basedata = bsDataTempletPool.Inst.roleBDTplList.Find((roleBaseData data) =>
        {
            return data.real_id_d == roleID;
        }
        );
        if (basedata == null)
        {
            Debuger.LogError("找不到人物模板数据： 角色ID：" + roleID);
            return null;
        }

        // Star is clamped into [star_od, maxStar_od]; for example, with 2 and 5, star 7 becomes 5
        // and star 0 becomes 2. The max check runs last, so it wins if the bounds are inverted.
        if (star < basedata.star_od) { star = basedata.star_od; }
        if (star > basedata.maxStar_od) { star = basedata.maxStar_od; }

        bsRoleRunData role_Data = bsRoleRunData.createRoleRunData(roleID, level, star, string.Empty);
        // A null run data is only logged and is still passed to the overload below, which
        // dereferences it.
        if (role_Data == null)
        {
            Debuger.LogError("角色runData ==nulllllllllll-----------------------");
        }

        role = CreateRole(role_Data, roleCamp, keepWhenLoad);

        return role;
    }

    /// <summary>
    /// 根据此次战斗选择的伙伴data列表查找伙伴并创建
    /// </summary>
    /// <param name="roleID"></param>
    /// <param name="roleCamp"></param>
    /// <returns></returns>
    public RoleLogic CreateRole(int roleID, Camp roleCamp)
    {

        RoleLogic role = null;
        // Searches the run data list held by TollgateAI, matching id_od rather than real_id_od.
        bsRoleRunData target_data = TollgateAI.Instance.mRoleRunDataList.Find((bsRoleRunData data) =>
        {
            return data.id_od == roleID;
        });
        if (target_data == null)
        {
            Debuger.LogError("没有找到伙伴数据！：" + roleID);
            return null;
        }
        // keepWhenLoad is true, so the role is parented under mPartnerList and registered in
        // RoleDataContainer.
        role = CreateRole(target_data, roleCamp, true);

        return role;
    }

    //创建半透明的上阵操作界面 低模图
    public RoleLogic CreateTransparentRole(int roleID, int level, int star, Camp roleCamp)
    {
        roleBaseData basedata = bsDataTempletPool.Inst.roleBDTplList.Find((roleBaseData data) =>
        {
            return data.real_id_d == roleID;
        }
        );
        if (basedata == null)
        {
            Debuger.LogError("找不到人物模板数据： 角色ID：" + roleID);
            return null;
        }

        if (star < basedata.star_od) { star = basedata.star_od; }
        if (star > basedata.maxStar_od) { star = basedata.maxStar_od; }

        // The result is not null-checked; the template check above is the only guard.
        bsRoleRunData role_Data = bsRoleRunData.createRoleRunData(roleID, level, star, string.Empty);

        //实例化游戏对象
        xdRoleExplorer.g_Explorer = 0;

        ZoneManager cur_Manager = ZoneManager.Instance;

        // The name suffix uses createInstCount, which this method does not increment, so the next
        // role created can receive the same name.
        GameObject roleGameObj = AssetCacheMgr.AssetMgr.SynLoadInstance(role_Data.fbxName_od + ".prefab") as GameObject;
        roleGameObj.name = role_Data.fbxName_od + "__" + ZoneManager.Instance.createInstCount;

        roleGameObj.SetActive(true);
        // From here roleGameObj refers to the "lbi" child, where the RoleLogic component lives.
        roleGameObj = roleGameObj.GetChild("lbi").gameObject;

        RoleLogic role = roleGameObj.GetComponent<RoleLogic>();
        // An existing RoleLogic has its entity removed before the null check; a prefab without one
        // skips the removal and gets the component added below.
        if (role != null) { GameWorld.Instance.Entities.Remove(role.m_iInstanceID); }

        // Role IDs 2002 and 2005 to 2008 get their own subclasses and all others get plain
        // RoleLogic; here every newly added role also gets Role_RimControl.
        if ((role == null))
        {
            if (role_Data.id_od == 2002)
            {
                role = roleGameObj.AddComponent<Role_KBBZZ>();
            }
            else if (role_Data.id_od == 2005)
            {
                role = roleGameObj.AddComponent<Role_RYJC>();
            }
            else if (role_Data.id_od == 2006)
            {
                role = roleGameObj.AddComponent<Role_YGSHZ>();
            }
            else if (role_Data.id_od == 2007)
            {
                role = roleGameObj.AddComponent<Role_YGFYJZ>();
            }
            else if (role_Data.id_od == 2008)
            {
                role = roleGameObj.AddComponent<Role_SYKM>();
            }
            else
            {
                role = roleGameObj.AddComponent<RoleLogic>();
            }
            roleGameObj.AddComponent<Role_RimControl>();
        }
        // m_iRoleID is assigned only after this loop, so the ID is built from the value the
        // component already holds, which is 0 on a newly added one. The role is never added to
        // GameWorld, so its ID does not reserve a slot.
        do
        {
            role.m_iBattleID = role.m_iRoleID * 1000 + GameWorld.Instance.Range(0, 1000);
        } while (GameWorld.Instance.Roles.ContainsKey(role.m_iBattleID));

        role.mRoleRunData = role_Data;
        role.m_iRoleID = role_Data.real_id_od;

        //身体尺寸
        role.m_iBodySize = role_Data.bodySize;
        //模型外观的lossy scale 设置
        role.mRootGameObject.transform.localScale *= (role.mRoleRunData.tplData.fbxSize / 100f);


        //设置阵营
        role.setRoleCamp(roleCamp);

        //设置角色可见
        role.footMan.GetChild("Shadow").gameObject.SetActive(true);

        //初始化技能CD
        role.initAttackCD();

        //关闭低模角色堆脚本
        MonoBehaviour[] allScript = role.GetComponentsInChildren<MonoBehaviour>();
        // Every MonoBehaviour in the children is disabled, the RoleLogic included, after the setup
        // calls above, so the preview stays static.
        for (int i = 0; i < allScript.Length; i++)
        {
            allScript[i].enabled = false;
        }
        //关闭碰撞盒
        BoxCollider roleCol = role.GetComponentInChildren<BoxCollider>();
        // The collider is used without a null check, so the prefab must contain a BoxCollider.
        roleCol.enabled = false;
        //改成半透明效果
        for (int i = 0; i < role.FootManRendererList.Count; i++)
        {
            // Each renderer keeps its RGB; _Color alpha becomes 0.5 and outline alpha becomes 0,
            // which hides the outline.
            Renderer roleRenderer = role.FootManRendererList[i];
            Color col = roleRenderer.material.GetColor("_Color");
            Color outlinecol = roleRenderer.material.GetColor("_OutlineColor");
            roleRenderer.material.SetColor("_Color", new Color(col.r, col.g, col.b, 0.5f));
            roleRenderer.material.SetColor("_OutlineColor", new Color(outlinecol.r, outlinecol.g, outlinecol.b, 0));
        }
        //返回角色对象 RoleLogic
        return role;

    }

    //创建角色人物对象
    public RoleLogic CreateRole(bsRoleRunData role_Data, Camp roleCamp, bool keepWhenLoad)
    {
        //实例化游戏对象
        xdRoleExplorer.g_Explorer = 0;

        ZoneManager cur_Manager = ZoneManager.Instance;

        // The instance is not null-checked, so the prefab named by fbxName_od must load.
        GameObject roleGameObj = AssetCacheMgr.AssetMgr.SynLoadInstance(role_Data.fbxName_od + ".prefab") as GameObject;
        // The suffix is the counter before the increment further down, so it matches mInstId.
        roleGameObj.name = role_Data.fbxName_od + "__" + ZoneManager.Instance.createInstCount;

        roleGameObj.SetActive(true);
        roleGameObj = roleGameObj.GetChild("lbi").gameObject;

        // A RoleLogic already present marks a reused object; such a role keeps its component and
        // has its buff lists cleared instead.
        RoleLogic role = roleGameObj.GetComponent<RoleLogic>();

        // Role IDs 2002 and 2005 to 2008 get their own subclasses, and 1049, 1050, 1051 and 3067
        // get Role_Tower. Role_RimControl is added only in the final else branch, not for the five
        // special IDs.
        if ((role == null))
        {
            if (role_Data.id_od == 2002)
            {
                role = roleGameObj.AddComponent<Role_KBBZZ>();
            }
            else if (role_Data.id_od == 2005)
            {
                role = roleGameObj.AddComponent<Role_RYJC>();
            }
            else if (role_Data.id_od == 2006)
            {
                role = roleGameObj.AddComponent<Role_YGSHZ>();
            }
            else if (role_Data.id_od == 2007)
            {
                role = roleGameObj.AddComponent<Role_YGFYJZ>();
            }
            else if (role_Data.id_od == 2008)
            {
                role = roleGameObj.AddComponent<Role_SYKM>();
            }
            else
            {
                if (role_Data.id_od == 1049 || role_Data.id_od == 1050 || role_Data.id_od == 1051 || role_Data.id_od == 3067)
                {
                    role = roleGameObj.AddComponent<Role_Tower>();
                }
                else
                {
                    role = roleGameObj.AddComponent<RoleLogic>();
                }
                roleGameObj.AddComponent<Role_RimControl>();
            }
        }
        else
        {
            //重置buff信息
            role.mAllBufferList.Clear();
            // Buffs are cleared only for reused roles; a newly added component skips this.
            role.mBufferList.Clear();
            role.mStaticBufferList.Clear();
        }
        //回收角色的数据重置
        if (role.m_bRecycleFlag)
        {
            // The reset runs once per reuse because the flag is cleared right after.
            role.ResetInfoForRecycle();
            role.m_bRecycleFlag = false;
        }

        role.mRoleRunData = role_Data;
        role.m_iRoleID = role_Data.real_id_od;
        role.moduleName = role_Data.fbxName_od;
        role.mRoleType = (RoleType)role_Data.role_type_od;
        role.mAttackType = role_Data.shootAttack_od;
        role.mAutoSelectType = (AutoSelectType)role_Data.attack_type_od;
        role.mTalentType = role_Data.hero_type_od;

        //身体尺寸
        role.m_iBodySize = role_Data.bodySize;

        // mInstId takes the counter before it is incremented below, so it equals the suffix in the
        // object's name.
        role.mInstId = ZoneManager.Instance.createInstCount;

        //设置角色owner==roleDataContainer
        if (keepWhenLoad)
        {
            // The RoleData key is id_od, not real_id_od. AddRoleData rejects only the same object,
            // so each call adds a new entry even for a repeated ID.
            role.mRootGameObject.transform.parent = mPartnerList.transform;
            //添加到角色数据表内
            RoleData new_role = new RoleData();
            new_role.m_iRoleID = role_Data.id_od;
            new_role.mRole = role;
            RoleDataContainer.Instance.AddRoleData(new_role);
        }
        else
        {
            // mEnemyList must already exist, which CreateEnemyRoleListParent ensures.
            role.mRootGameObject.transform.parent = mEnemyList.transform;
        }

        //位置尺寸变换
        role.mRootGameObject.transform.localScale *= (role.mRoleRunData.tplData.fbxSize / 100f);


        //增加创建ID
        ZoneManager.Instance.createInstCount++;

        //生成战斗ID
        do
        {
            // The ID is roleID × 1000 plus a random part; for example, role 1023 with 57 gives
            // 1023057. The loop retries while GameWorld.Roles already holds that ID and has no
            // exit otherwise.
            role.m_iBattleID = role.m_iRoleID * 1000 + GameWorld.Instance.Range(0, 1000);
        } while (GameWorld.Instance.Roles.ContainsKey(role.m_iBattleID));

        // Entities is keyed by the Unity instance ID of the "lbi" object; a reused object already
        // present keeps its existing entry.
        int instanceID = roleGameObj.GetInstanceID();
        if (!GameWorld.Instance.Entities.ContainsKey(instanceID))
        {
            GameWorld.Instance.Entities.Add(instanceID, role);
        }

        //加入游戏世界容器
        GameWorld.Instance.AddRole(role);

        // Flat stats are copied as-is and percentage stats are scaled by 0.01; for example, a crit
        // rate of 15 becomes 0.15. Physical and magic strike percents start at 0.
        role.mPropIO.SetBaseProp(RolePropID.rpHealth, role_Data.getFinalRunData(RolePropID.rpHealth));

        role.mPropIO.SetBaseProp(RolePropID.rpWalkSpeed, role_Data.getFinalRunData(RolePropID.rpWalkSpeed) * 0.01f);
        role.mPropIO.SetBaseProp(RolePropID.rpPhysicalStrikePercent, 0);
        role.mPropIO.SetBaseProp(RolePropID.rpMagicStrikePercent, 0);
        role.mPropIO.SetBaseProp(RolePropID.rpAttack, role_Data.getFinalRunData(RolePropID.rpAttack));
        role.mPropIO.SetBaseProp(RolePropID.rpAttackSpeed, role_Data.getFinalRunData(RolePropID.rpAttackSpeed));
        role.mPropIO.SetBaseProp(RolePropID.rpCritDamageAddPercent, role_Data.getFinalRunData(RolePropID.rpCritDamageAddPercent) * 0.01f);
        role.mPropIO.SetBaseProp(RolePropID.rpCritRate, role_Data.getFinalRunData(RolePropID.rpCritRate) * 0.01f);
        role.mPropIO.SetBaseProp(RolePropID.rpPhysicDefence, role_Data.getFinalRunData(RolePropID.rpPhysicDefence));
        role.mPropIO.SetBaseProp(RolePropID.rpMagicDefense, role_Data.getFinalRunData(RolePropID.rpMagicDefense));
        role.mPropIO.SetBaseProp(RolePropID.rpDodgeRate, role_Data.getFinalRunData(RolePropID.rpDodgeRate) * 0.01f);
        role.mPropIO.SetBaseProp(RolePropID.rpLevel, role_Data.getFinalRunData(RolePropID.rpLevel));
        role.mPropIO.SetBaseProp(RolePropID.rpAttackView, role_Data.getFinalRunData(RolePropID.rpAttackView) * 0.01f);
        role.mPropIO.SetBaseProp(RolePropID.rpFireResistance, role_Data.getFinalRunData(RolePropID.rpFireResistance));
        role.mPropIO.SetBaseProp(RolePropID.rpIceResistance, role_Data.getFinalRunData(RolePropID.rpIceResistance));
        role.mPropIO.SetBaseProp(RolePropID.rpPoisonResistance, role_Data.getFinalRunData(RolePropID.rpPoisonResistance));
        role.mPropIO.SetBaseProp(RolePropID.rpElectronicResistance, role_Data.getFinalRunData(RolePropID.rpElectronicResistance));
        role.mPropIO.SetBaseProp(RolePropID.rpSacredResistance, role_Data.getFinalRunData(RolePropID.rpSacredResistance));
        role.mPropIO.SetBaseProp(RolePropID.rpShadowResistance, role_Data.getFinalRunData(RolePropID.rpShadowResistance));
        role.mPropIO.SetBaseProp(RolePropID.rpSkillTypeAutoDamageModify, role_Data.getFinalRunData(RolePropID.rpSkillTypeAutoDamageModify) * 0.01f);
        role.mPropIO.SetBaseProp(RolePropID.rpSkillTypeActiveDamageModify, role_Data.getFinalRunData(RolePropID.rpSkillTypeActiveDamageModify) * 0.01f);
        role.mPropIO.SetBaseProp(RolePropID.rpHealthStealPre, role_Data.getFinalRunData(RolePropID.rpHealthStealPre) * 0.01f);

        // Keys 81 and above are skipped. For each remaining key, the base is multiplied by 1 + p%
        // and then d is added, with d scaled by 0.01 for fractional stats. For example, attack 200
        // with p = 10 and d = 30 gives 200 × 1.1 + 30 = 250. Crit rate 0.15 with p = 0 and d = 5
        // gives 0.2.
        Dictionary<int, bsAddPropValue> dic = role_Data.getRoleAddProp();


        foreach (KeyValuePair<int, bsAddPropValue> pair in dic)
        {
            if (pair.Key >= 81) { continue; }
            RolePropID key = (RolePropID)pair.Key;
            float value = role.mPropIO.GetBaseProp(key);
            value *= 1 + (pair.Value.p * 0.01f);
            if (key == RolePropID.rpWalkSpeed ||
                    key == RolePropID.rpCritDamageAddPercent ||
                    key == RolePropID.rpCritRate ||
                    key == RolePropID.rpDodgeRate ||
                    key == RolePropID.rpAttackView ||
                    ((int)key >= 53 && (int)key <= 62) ||
                    key == RolePropID.rpHealthStealPre ||
                    key == RolePropID.rpHealingAddition ||
                    key == RolePropID.rpHealedAddition ||
                    key == RolePropID.rpHealthRecvPre ||
                    key == RolePropID.rpPhysicalStrikePercent ||
                    key == RolePropID.rpMagicStrikePercent ||
                    (int)key >= 71 ||
                    key == RolePropID.rpTenacity
                    )
            {
                value += pair.Value.d * 0.01f;
            }
            else
            {
                value += pair.Value.d;
            }
            role.mPropIO.SetBaseProp(key, value);
        }
        // The rpHealth age value is set to the base health after the additions above.
        float healthValue = role.mPropIO.GetBaseProp(RolePropID.rpHealth);
        role.mPropIO.SetAgeProp(RolePropID.rpHealth, healthValue);

        //开始添加技能信息
        //表内信息获取
        bsRoleSkillConfigData roleSkill = bsIdBuildingMan.getRoleSkillConfigDataTpl(role_Data.id_od);

        List<bsSkillRunData> allskillRunDataList = new List<bsSkillRunData>();//包含所有的技能数据 一次实例化对象

        if (roleSkill != null)
        {
            //被动技能
            List<int> passiveRoleSkillIdList = new List<int>();
            // Indices 0 to 3 hold skillId3 to skillId6, followed by the comma list from
            // skillId7_d. The last entry is therefore the last skillId7 value, or skillId6 when
            // that list is empty.
            passiveRoleSkillIdList.Add(roleSkill.skillId3_d);

            passiveRoleSkillIdList.Add(roleSkill.skillId4_d);
            passiveRoleSkillIdList.Add(roleSkill.skillId5_d);
            passiveRoleSkillIdList.Add(roleSkill.skillId6_d);
            passiveRoleSkillIdList.AddRange(bsStrAnsy.strTrans_Dot_Int(roleSkill.skillId7_d, ','));
            //循环创建
            bsSkillRunData new_skillRunData = bsSkillRunData.createSkillRunData(roleSkill.skillId1_d, role_Data.level, 1, string.Empty);
            allskillRunDataList.Add(new_skillRunData);

            new_skillRunData = bsSkillRunData.createSkillRunData(roleSkill.skillId2_d, role_Data.level, 1, string.Empty);
            allskillRunDataList.Add(new_skillRunData);

            // A boss receives every passive entry. Other roles need star > 0 to get any passive
            // skills.
            if (role.mRoleType == RoleType.Boss)
            {
                for (int i = 0; i < passiveRoleSkillIdList.Count; i++)
                {
                    new_skillRunData = bsSkillRunData.createSkillRunData(passiveRoleSkillIdList[i], role_Data.level, 1, string.Empty);
                    allskillRunDataList.Add(new_skillRunData);
                }
            }
            else if (role_Data.star > 0)
            {//目前设计固定位置
                // Indices 0 to 2 are skillId3 to skillId5; the last entry is added next. Index 3
                // (skillId6) is added only from star 2 and when its ID is positive. For example,
                // star 1 gives skillId3, 4, 5 and the last entry.
                for (int i = 0; i < 3; i++)
                {
                    new_skillRunData = bsSkillRunData.createSkillRunData(passiveRoleSkillIdList[i], role_Data.level, 1, string.Empty);
                    allskillRunDataList.Add(new_skillRunData);
                }

                new_skillRunData = bsSkillRunData.createSkillRunData(passiveRoleSkillIdList[passiveRoleSkillIdList.Count - 1], role_Data.level, 1, string.Empty);
                allskillRunDataList.Add(new_skillRunData);

                if (role_Data.star >= 2 && passiveRoleSkillIdList[3] > 0)
                {
                    new_skillRunData = bsSkillRunData.createSkillRunData(passiveRoleSkillIdList[3], role_Data.level, 1, string.Empty);
                    allskillRunDataList.Add(new_skillRunData);
                }

                //进阶表内信息
                List<int> evolveSkillInfoList = role_Data.GetEvolveSkill();


                // Evolve skills from GetEvolveSkill are appended after the fixed passives.
                for (int i = 0; i < evolveSkillInfoList.Count; i++)
                {
                    bsSkillRunData temp = bsSkillRunData.createSkillRunData(evolveSkillInfoList[i], role_Data.level, 1, string.Empty);
                    allskillRunDataList.Add(temp);
                }

            }
        }

        //圣器技能
        for (int i = 0; i < role_Data.shengqiList.Length; i++)
        {
            // A shengqi skill unlocks at level 20 and its second skill at level 40; null slots are
            // skipped. The list itself is read without a null check.
            if (role_Data.shengqiList[i] != null && role_Data.shengqiList[i].skillData != null)
            {
                if (role_Data.shengqiList[i].level >= 20)
                {
                    allskillRunDataList.Add(role_Data.shengqiList[i].skillData);
                }
            }

            if (role_Data.shengqiList[i] != null && role_Data.shengqiList[i].skillData1 != null)
            {
                if (role_Data.shengqiList[i].level >= 40)
                {
                    allskillRunDataList.Add(role_Data.shengqiList[i].skillData1);
                }
            }
        }

        // UnityEngine.Object converts to false once destroyed, so this skips skill setup for an
        // object already destroyed.
        if (roleGameObj)
        {
            //当角色实例化完毕的时候，启动技能模块
            //创建所有的技能信息 
            bsSkillRunData tempSkillData = null;
            for (int i = 0; i < allskillRunDataList.Count; i++)
            {
                tempSkillData = allskillRunDataList[i];
                // Null entries, for example from a skill ID the table lacks, are skipped here.
                if (tempSkillData != null)
                {
                    //支持判断多种不同类型技能逻辑类名 
                    List<string> tempSkillNameList = new List<string>();
                    // "A,B|3" builds three logic names cycling through the list: A, B, A. "A,B"
                    // builds A and B. A string with more than one '|' builds none. The count must
                    // parse as an int, or int.Parse throws.
                    string[] skillInfo = tempSkillData.skillLogicClassName_od.Split('|');

                    if (skillInfo.Length == 2)
                    {
                        string[] skillInfoTEmp = skillInfo[0].Split(',');
                        int skillCount = int.Parse(skillInfo[1]);
                        for (int j = 0; j < skillCount; j++)
                        {
                            int skillIndex = j % skillInfoTEmp.Length;
                            tempSkillNameList.Add(skillInfoTEmp[skillIndex]);
                        }
                    }
                    else if (skillInfo.Length == 1)
                    {
                        tempSkillNameList = new List<string>(skillInfo[0].Split(','));
                    }

                    for (int j = 0; j < tempSkillNameList.Count; j++)
                    {
                        //现版本一个技能操作类
                        GameObject cs_Talent = AssetCacheMgr.AssetMgr.SynLoadInstance(tempSkillNameList[j] + ".prefab") as GameObject;
                        if (cs_Talent == null)
                        {
                            Debuger.LogError("没有找到该技能的配置信息:" + tempSkillData.id_od);
                            continue;
                        }

                        // A prefab without a SkillBase is skipped.
                        SkillBase skill = cs_Talent.GetComponent<SkillBase>();
                        // The template object is destroyed before the skip, so it does not stay in
                        // the scene.
                        if (!skill)
                        {
                            GameObject.Destroy(cs_Talent);
                            continue;
                        }

                        // The skill is created on the role by the template's SkillBase type name.
                        // Its art data is copied, and then the template object is destroyed at the
                        // end of the frame.
                        SkillBase cur_Skill = role.CreateSkill(skill.GetType().Name);

                        if (skill)
                        {
                            //读取列表的技能数据
                            cur_Skill.LoadArtData(skill);
                            //销毁临时技能的游戏对象
                            GameObject.Destroy(skill.gameObject);
                        }

                        // Table data is loaded after the art data, on the same skill object.
                        cur_Skill.LoadDBData(tempSkillData);

                        role.AddSkill(cur_Skill);

                        //只有普通攻击 index == 0 的 是需要根据攻速计算CD时间 转为法师技能（周期技能类型）
                        if (i == 0 && cur_Skill.ChargeDuration > 0)
                        {
                            float attakcSpeed = role.mPropIO.GetFinalProp(RolePropID.rpAttackSpeed);

                            // The charge duration is computed from the attack speed before it is
                            // raised to 100, so a speed of 80 still yields the duration for 80.
                            cur_Skill.ChargeDuration = bsRoleRunData.accSpeedWayFromAttackSpeed(role.mPropIO.GetFinalProp(RolePropID.rpAttackSpeed));

                            cur_Skill.m_mageAttack = attakcSpeed;
                            if (attakcSpeed < 100)
                            {
                                attakcSpeed = 100;
                                role.mPropIO.SetBaseProp(RolePropID.rpAttackSpeed, attakcSpeed);
                            }
                        }
                    }
                }
            }
        }

        //初始化技能数据
        for (int i = 0; i < role.mAllSkillList.Count; ++i)
        {
            if (role.mAllSkillList[i] != null)
            {
                role.mAllSkillList[i].Init();
            }
        }

        //设置位置
        //对象池回收重新获取的角色物体 省略了其它处理步骤 所以这里可以作为恢复的起点
        role.footMan.transform.localPosition = Vector3.zero;

        //设置角色可见
        role.footMan.GetChild("Shadow").gameObject.SetActive(true);

        // The role joins the zone only after its properties and skills are set; initAttackCD
        // follows so the cooldowns see the skills.
        role.JoinZone(string.Empty, role_Data.bodySize);

        //初始化技能CD
        role.initAttackCD();

        //标记角色属于远程还是近程
        role.SetBlockInfo(true);
        //设置阵营
        role.setRoleCamp(roleCamp);

        role.SetRoleOutline(RoleLogic.OUTLINE_WIDTH_THIN, RoleLogic.OUTLINE_BLACK, false);

        //返回角色对象
        return role;
    }

    //创建角色人物对象
    public RoleLogic CreateVirtualRole(bsRoleRunData role_Data, Camp roleCamp)
    {
        //实例化游戏对象
        xdRoleExplorer.g_Explorer = 1;

        // The root is parented under mPartnerList, so CreatePartnerRoleListParent must have run
        // first.
        GameObject roleGameObj = AssetCacheMgr.AssetMgr.SynLoadInstance("VirtualRole.prefab") as GameObject;
        roleGameObj.name = "VirtualRole";
        roleGameObj.transform.parent = mPartnerList.transform;
        roleGameObj = roleGameObj.GetChild("lbi").gameObject;

        // The VirtualRole prefab must carry a RoleLogic on "lbi"; nothing is added when it is
        // missing.
        RoleLogic role = roleGameObj.GetComponent<RoleLogic>();
        GameWorld.Instance.Entities.Remove(role.m_iInstanceID);

        // The virtual role gets no battle ID, no GameWorld registration, no skills and no JoinZone
        // call.
        role.m_iRoleID = role_Data.real_id_od;
        role.moduleName = "VirtualRole";
        role.mRoleType = (RoleType)role_Data.role_type_od;
        role.mAttackType = role_Data.shootAttack_od;
        role.mAutoSelectType = (AutoSelectType)role_Data.attack_type_od;
        role.mTalentType = TalentType.None;

        //身体尺寸
        role.m_iBodySize = role_Data.bodySize;

        //设置位置
        role.footMan.transform.localPosition = Vector3.zero;

        // The zone object is marked alive directly, since JoinZone is never called here.
        role.MyZoneObject.m_bIsAlive = true;

        //设置阵营
        role.setRoleCamp(roleCamp);

        // The role is placed at a fixed world position after its local position has been reset.
        role.footMan.transform.position = new Vector3(50, 10, 50);

        role.CloseAI(false);
        role.CloseFSM(false);


        //初始化技能CD
        role.initAttackCD();

        // Only level and a crit rate of 0 are set as base properties.
        role.mRoleRunData = role_Data;

        //等级
        role.mPropIO.SetBaseProp(RolePropID.rpLevel, role_Data.level);

        role.mPropIO.SetBaseProp(RolePropID.rpCritRate, 0);

        //返回角色对象
        return role;
    }

    //创建塔对象
    public RoleLogic CreateTower(int towerID, int towerLevel, Camp camp)
    {
        //实例化游戏对象
        xdRoleExplorer.g_Explorer = 0;
        // Towers are always built at star 1.
        bsRoleRunData role_Data = bsRoleRunData.createRoleRunData(towerID, towerLevel, 1, string.Empty);

        //塔添加技能信息
        //表内信息获取
        bsRoleSkillConfigData roleSkill = bsIdBuildingMan.getRoleSkillConfigDataTpl(towerID);

        List<bsSkillRunData> allskillRunDataList = new List<bsSkillRunData>();//包含所有的技能数据 一次实例化对象

        //循环创建
        bsSkillRunData new_skillRunData = bsSkillRunData.createSkillRunData(roleSkill.skillId1_d, towerLevel, 1, string.Empty);
        allskillRunDataList.Add(new_skillRunData);

        new_skillRunData = bsSkillRunData.createSkillRunData(roleSkill.skillId2_d, towerLevel, 1, string.Empty);
        allskillRunDataList.Add(new_skillRunData);

        GameObject roleGameObj = AssetCacheMgr.AssetMgr.SynLoadInstance(role_Data.fbxName_od + ".prefab") as GameObject;
        // Unlike CreateRole, the name carries no instance counter.
        roleGameObj.name = "Tower";

        roleGameObj.SetActive(true);

        //挂到敌方根节点
        roleGameObj.transform.parent = mEnemyList.transform;
        roleGameObj = roleGameObj.GetChild("lbi").gameObject;

        RoleLogic role = roleGameObj.GetComponent<RoleLogic>();

        // A tower prefab without RoleLogic gets Role_Tower.
        if (role == null) { role = roleGameObj.AddComponent<Role_Tower>(); }

        role.mRoleRunData = role_Data;
        role.m_iRoleID = role_Data.real_id_od;
        role.moduleName = role_Data.fbxName_od;
        role.mRoleType = (RoleType)role_Data.role_type_od;
        role.mAttackType = role_Data.shootAttack_od;
        role.mAutoSelectType = (AutoSelectType)role_Data.attack_type_od;
        role.mTalentType = role_Data.hero_type_od;
        role.m_iBodySize = role_Data.bodySize;

        // The instance ID is the counter before the increment on the next line.
        role.mInstId = ZoneManager.Instance.createInstCount;

        //增加创建ID
        ZoneManager.Instance.createInstCount++;

        //对于竞技场这种需要根据对手出怪比赛，ID不确定性，所以不从配置表自动匹配
        if (TollgateAI.Instance.mTollgateType == TollgateType.PVP || TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting)
        {
            // The ID is fixed rather than random; for example, tower 5001 gets 5001236. In this
            // branch the tower is not added to GameWorld.
            role.m_iBattleID = role.m_iRoleID * 1000 + 236;
        }
        else
        {
            // Outside PVP, the ID is chosen as in CreateRole and the tower is registered in
            // GameWorld.
            do
            {
                role.m_iBattleID = role.m_iRoleID * 1000 + GameWorld.Instance.Range(0, 1000);
            } while (GameWorld.Instance.Roles.ContainsKey(role.m_iBattleID));

            //加入游戏世界容器
            GameWorld.Instance.AddRole(role);
        }

        // Same scaling as CreateRole, but only up to attack view; resistances and added properties
        // are not applied to towers.
        role.mPropIO.SetBaseProp(RolePropID.rpHealth, role_Data.getFinalRunData(RolePropID.rpHealth));

        role.mPropIO.SetBaseProp(RolePropID.rpWalkSpeed, role_Data.getFinalRunData(RolePropID.rpWalkSpeed) * 0.01f);
        role.mPropIO.SetBaseProp(RolePropID.rpPhysicalStrikePercent, 0);
        role.mPropIO.SetBaseProp(RolePropID.rpMagicStrikePercent, 0);
        role.mPropIO.SetBaseProp(RolePropID.rpAttack, role_Data.getFinalRunData(RolePropID.rpAttack));
        role.mPropIO.SetBaseProp(RolePropID.rpAttackSpeed, role_Data.getFinalRunData(RolePropID.rpAttackSpeed));
        role.mPropIO.SetBaseProp(RolePropID.rpCritDamageAddPercent, role_Data.getFinalRunData(RolePropID.rpCritDamageAddPercent) * 0.01f);
        role.mPropIO.SetBaseProp(RolePropID.rpCritRate, role_Data.getFinalRunData(RolePropID.rpCritRate) * 0.01f);
        role.mPropIO.SetBaseProp(RolePropID.rpPhysicDefence, role_Data.getFinalRunData(RolePropID.rpPhysicDefence));
        role.mPropIO.SetBaseProp(RolePropID.rpMagicDefense, role_Data.getFinalRunData(RolePropID.rpMagicDefense));
        role.mPropIO.SetBaseProp(RolePropID.rpDodgeRate, role_Data.getFinalRunData(RolePropID.rpDodgeRate) * 0.01f);
        role.mPropIO.SetBaseProp(RolePropID.rpLevel, role_Data.getFinalRunData(RolePropID.rpLevel));
        role.mPropIO.SetBaseProp(RolePropID.rpAttackView, role_Data.getFinalRunData(RolePropID.rpAttackView) * 0.01f);

        // The age health is taken straight from the run data, with no added properties involved.
        role.mPropIO.SetAgeProp(RolePropID.rpHealth, role_Data.getFinalRunData(RolePropID.rpHealth));

        if (roleGameObj)
        {
            //当角色实例化完毕的时候，启动技能模块

            //创建所有的技能信息 
            bsSkillRunData tempSkillData = null;
            for (int i = 0; i < allskillRunDataList.Count; i++)
            {
                tempSkillData = allskillRunDataList[i];
                if (tempSkillData != null)
                {
                    //现版本一个技能操作类
                    GameObject cs_Talent = AssetCacheMgr.AssetMgr.SynLoadInstance(tempSkillData.skillLogicClassName_od + ".prefab") as GameObject;

                    SkillBase skill = cs_Talent.GetComponent<SkillBase>();
                    if (!skill)
                    {
                        GameObject.Destroy(cs_Talent);
                        continue;
                    }

                    SkillBase cur_Skill = role.CreateSkill(skill.GetType().Name);

                    if (skill)
                    {
                        //读取列表的技能数据
                        cur_Skill.LoadArtData(skill);
                        //销毁临时技能的游戏对象
                        GameObject.Destroy(skill.gameObject);
                    }

                    cur_Skill.LoadDBData(tempSkillData);
                    // Init runs before AddSkill for each tower skill.
                    cur_Skill.Init();
                    role.AddSkill(cur_Skill);

                    //只有普通攻击 index == 0 的 是需要根据攻速计算CD时间 转为法师技能（周期技能类型）
                    if (i == 0 && cur_Skill.ChargeDuration > 0)
                    {
                        float attakcSpeed = role.mPropIO.GetFinalProp(RolePropID.rpAttackSpeed);

                        cur_Skill.ChargeDuration = bsRoleRunData.accSpeedWayFromAttackSpeed(role.mPropIO.GetFinalProp(RolePropID.rpAttackSpeed));

                        cur_Skill.m_mageAttack = attakcSpeed;
                        if (attakcSpeed < 100)
                        {
                            attakcSpeed = 100;
                            role.mPropIO.SetBaseProp(RolePropID.rpAttackSpeed, attakcSpeed);
                        }
                    }
                }
            }
        }

        //将角色放置原点
        role.footMan.transform.localPosition = Vector3.zero;

        // The tower joins the zone after its skills are built; initAttackCD follows.
        role.JoinZone(string.Empty, role_Data.bodySize);

        //初始化技能CD
        role.initAttackCD();

        //标记角色属于远程还是近程
        role.SetBlockInfo(false);

        //设置阵营
        role.setRoleCamp(camp);

        // Towers get the same thin black outline as battle roles.
        role.SetRoleOutline(RoleLogic.OUTLINE_WIDTH_THIN, RoleLogic.OUTLINE_BLACK, false);

        //返回角色对象
        return role;
    }
}
