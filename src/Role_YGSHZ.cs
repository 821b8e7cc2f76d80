/*
 * Runs a boss role with a normal look and a red "violent" look, caching both textures of one child
 * renderer in Awake. EnterViolentState switches to the red texture and replaces two skills with
 * two others, while ChangeRed and ChangeNormal only swap the texture. The role records the fight
 * start time and forwards the disappearance of one specific buff as an AI event handled by its
 * blackboard. While the death animation plays, onDoUpdate tracks its progress and fires a single
 * camera shake past the halfway mark.
 */
using System.Collections.Generic;
using ZendaVo.Util;
using UnityEngine;
using Events;

public class Role_YGSHZ : RoleLogic
{
    public float m_fFightBeginTime;
    public float m_fEnterViotentStateInternal;     //进入狂暴状态的间隔
    public bool m_bIsViolent;     //是否处于狂暴状态

    private Renderer _renderer;
    private Texture2D _roleTextureInNormal;
    private Texture2D _roleTextureInViolent;
    /// <summary>
    /// Death-animation stage counter (0, 1, 2); it is reset only in Awake, so the shake fires at
    /// most once per role instance.
    /// </summary>
    private int stateShaked;
    public override void Awake()
    {
        base.Awake();

        stateShaked = 0;
        var rootObject = mRootGameObject.GetChild("Npc48_t4_light");
        _renderer = rootObject.GetComponent<Renderer>();
        _roleTextureInNormal = (Texture2D)_renderer.material.GetTexture("_MainTex");
        _roleTextureInViolent = (Texture2D)AssetCacheMgr.AssetMgr.SynLoadAsset("Npc48_t4_light_red.tga");

        EventDispatcher.AddEventListener(SceneEvents.FightBegin, OnFightBegin);
        EventDispatcher.AddEventListener<RoleBuff>(BuffEvents.BuffDisappear, OnBuffDisappear);
        // Lets the blackboard receive the AI event that OnBuffDisappear triggers.
        EventDispatcher.AddEventListener<string, RoleLogic, object[]>(RoleAIEvents.BuffDisappear, mBlackBoard.HandleAIEvent);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        EventDispatcher.RemoveEventListener(SceneEvents.FightBegin, OnFightBegin);
        EventDispatcher.RemoveEventListener<RoleBuff>(BuffEvents.BuffDisappear, OnBuffDisappear);
        EventDispatcher.RemoveEventListener<string, RoleLogic, object[]>(RoleAIEvents.BuffDisappear, mBlackBoard.HandleAIEvent);
    }

    public override void onDoUpdate()
    {
        if (m_strCurrentAnimationName == "death")
        {
            // Fraction of the animation already played. Example: length 4 with 1 remaining gives 1
            // - 0.25 = 0.75.
            float progress = (1 - m_fCurrentAnimationRemainTime / m_fCurrentAnimationLength);
            if (progress >= 0.08f && stateShaked == 0)
            {
                stateShaked += 1;
            }
            // The 0.51 stage needs the 0.08 stage first, so the shake happens once, on the first
            // frame past 51%.
            if (progress >= 0.51f && stateShaked == 1)
            {
                stateShaked += 1;
                CameraShakeManager.Instance.DoShake2(2.1f, 50f, 0.5f,0.15f);
            }
        }
    }

    public void EnterViolentState()
    {
        m_bIsViolent = true;
        _renderer.material.SetTexture("_MainTex", _roleTextureInViolent);
        // Swaps two skills out by id and adds two others by id.
        RemoveSkill(200602);
        RemoveSkill(200603);
        AddSkill(200608);
        AddSkill(200609);
    }

    public void ChangeRed()
    {
        _renderer.material.SetTexture("_MainTex", _roleTextureInViolent);
    }

    public void ChangeNormal()
    {
        _renderer.material.SetTexture("_MainTex", _roleTextureInNormal);
    }

    /// <summary>
    /// Removes every skill with this id from both skill lists. i-- offsets the shift after Remove,
    /// so the element that moves into slot i is still checked.
    /// </summary>
    private void RemoveSkill(int skillID)
    {
        for (int i = 0; i < mAllSkillList.Count; ++i)
        {
            if (mAllSkillList[i].mSkillRunData.id_od == skillID)
            {
                SkillBase removedSkill = mAllSkillList[i];
                mAllSkillList.Remove(removedSkill);
                mActiveSkillList.Remove(removedSkill);
                i--;
                Destroy(removedSkill);
            }
        }
    }

    /// <summary>
    /// Builds skills the same way as Role_YGFYJZ.AddSkill: it loads a prefab per comma-separated
    /// class name, copies its art data, destroys it, then loads the database data, calls Init and
    /// registers the skill.
    /// </summary>
    private void AddSkill(int skillID)
    {
        var skillRundata = bsSkillRunData.createSkillRunData(skillID, 1, 1, string.Empty);
        string[] classNameList = skillRundata.skillLogicClassName_od.Split(',');
        for (int i = 0; i < classNameList.Length; ++i)
        {
            GameObject curSkillObj;

            curSkillObj = (GameObject)AssetCacheMgr.AssetMgr.SynLoadInstance(classNameList[i] + ".prefab");

            if (curSkillObj == null)
            {
                continue;
            }

            SkillBase tempArtData = curSkillObj.GetComponent<SkillBase>();

            if (!(bool)tempArtData)
            {
                Destroy(curSkillObj);
                continue;
            }

            SkillBase skill = CreateSkill(tempArtData.GetType().Name);

            if ((bool)tempArtData)
            {
                skill.LoadArtData(tempArtData);
                Destroy(tempArtData.gameObject);
            }

            skill.LoadDBData(skillRundata);
            skill.Init();

            AddSkill(skill);
        }
    }

    private void OnFightBegin()
    {
        // Stores the GameDriver time at which the fight started.
        m_fFightBeginTime = GameDriver.Instance.time;
    }

    private void OnBuffDisappear(RoleBuff buff)
    {
        // Only this one buff id is forwarded. The event name, this role and the id packed in an
        // object array are passed to the blackboard's handler.
        if (buff.mBuffRunData.id_od == 2006051)
        {
            EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(RoleAIEvents.BuffDisappear, RoleAIEvents.BuffDisappear, this, new object[] { buff.mBuffRunData.id_od });
        }
    }
}
