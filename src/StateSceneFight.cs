/*
 * Scene state for the fighting phase. Entering it starts monster waves, the countdown UI, damage,
 * aura skills, role AI, tollgate script skills, the camera and touch input; leaving it stops the
 * countdown and turns damage off again. While it is active, Update adds frame time to the agent's
 * fight time. It then either counts down a pending failure and ends the battle as a loss, or hands
 * the frame to the tollgate handle.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using ZendaVo.Util;

/// <summary>
/// 场景战斗状态
/// </summary>
public class StateSceneFight : StateBase<SceneAI>
{
    public StateSceneFight(int iStateID)
        : base(iStateID)
    {
    }
    public override void OnActive(int iFromStateID, params object[] param)
    {
        Debuger.LogWarning("场景战斗阶段");
        base.OnActive(iFromStateID,param);

        if (TollgateAI.Instance.mTollgateType != TollgateType.PVPHunting)
            MonsterWaveCreator.Instance.Launch();

        mAgent.m_fFightTime = 0f;

        //普通战斗刷出倒计时UI
        if (!SystemSwitch.IsTestMode && TollgateAI.Instance.mTollgateType != TollgateType.PVP && TollgateAI.Instance.mTollgateType != TollgateType.PVPHunting)
        {
            SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverStartCD, null);
        }

        EventDispatcher.TriggerEvent(Events.SceneEvents.FightBegin);

        // Damage is on only while this state runs; OnExit sets it false again.
        SystemSwitch.IsDamageOpen = true;

        //战斗开始时，打开所有角色的光环技能和AI
        foreach (KeyValuePair<int, RoleLogic> iter in GameWorld.Instance.Roles.OrderByKey())
        {
            for (int i=0;i<iter.Value.mAllSkillList.Count;i++)
            {
                if (iter.Value.mAllSkillList[i].Type == SkillType.Aura)
                {
                    iter.Value.mAllSkillList[i].ActivateEffects();
                }
            }
            // Aura skills are activated for every role, but AI is opened only for roles flagged as
            // inside the battle area.
            if (iter.Value.m_bIsInBattleArea)
            {
                iter.Value.OpenAI();
            }
        }
        for (int i = 0; i < TollgateAI.Instance.mTollgateSkillList.Count; i++)
        {
            SkillBase skill = TollgateAI.Instance.mTollgateSkillList[i];
            if (skill.Type == SkillType.TollgateScript)
            {
                for(int j=0;j<GameWorld.Instance.RoleList.Count;j++)
                {
                    // customParam_od holds talent types as numeric strings; int.Parse throws on
                    // any other entry, and the list is parsed again for each role.
                    string[] talents = skill.mSkillRunData.tplData.customParam_od;
                    RoleLogic cur = GameWorld.Instance.RoleList[j];
                    for (int k = 0; k < talents.Length; k++)
                    {
                        int talentType = int.Parse(talents[k]);
                        if (talentType == (int)cur.mTalentType)
                        {
                            skill.ActivateEffects(cur);
                            // The break stops a role from being activated twice when its talent
                            // type appears more than once.
                            break;
                        }
                    }
                }
            }
        }
        
        // When the UI was hidden and the ready-go period is over, the battle cover and UI are
        // shown again.
        if (Panel_Skill.getInst() != null && UIManager.Instance.uiHideState > 0 && !TollgateAI.Instance.isInReadyGoTime())
        {
            SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverSetActive, true, true);
            LinkObject.SRFC(RFCGroup.UIShow);
        }

        bsCameraRunPosition.inst.enabled = true;
        // Touch input stays closed during the ready-go period.
        if (!TollgateAI.Instance.isInReadyGoTime())
        {
            TouchControl.Instance.OpenTouch();
        }

    }
    public override void OnExit(int iToStateID)
    {
        base.OnExit(iToStateID);
        if (!SystemSwitch.IsTestMode)
        {
            SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverStopCD, null);
        }

        SystemSwitch.IsDamageOpen = false;
    }
    public override void Update()
    {
        // While updates are closed, fight time does not advance and no failure countdown runs.
        if (TollgateAI.Instance.mCloseUpdate)
        {
            return;
        }
        mAgent.m_fFightTime += GameDriver.Instance.deltaTime;

        if (TollgateAI.Instance.pubFailed)
        {
            TollgateAI.Instance.pubFailedAge -= GameDriver.Instance.deltaTime;
            // Once the failure countdown passes zero, the flag is cleared first, so this branch
            // runs only once, and the battle ends with argument 0.
            if (TollgateAI.Instance.pubFailedAge < 0f)
            {
                TollgateAI.Instance.pubFailed = false;
                TollgateAI.Instance.setProcessIsEnding(0);//正式结束战斗
                TollgateAI.Instance.NewGameOver(0);//失败
            }
        }
        else
        {
            TollgateAI.Instance.mTollgateHandle.DoUpdateWhenFight();
        }
    }
}
