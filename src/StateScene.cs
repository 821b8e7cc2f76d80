/*
 * Scene-level states run by the scene AI: a boss feature sequence, the end story, the scene
 * entrance and the scene exit. The static Prepare arms the boss feature by loading its data for a
 * chapter and setting bEnable. Its OnActive and coroutine read that static data for music,
 * prefabs, camera track and timing, so Prepare must come first. The entrance and exit states hide
 * UI, start role AI or scripted moves, and raise begin events. Several states depend on vp_Timer
 * delays, and the boss and exit states call vp_Timer.CancelAll, which drops every pending timer,
 * not only their own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;


public class StateSceneBossFeature : StateBase<SceneAI>
{
    /// <summary>
    /// This is shared across instances; Prepare sets it and OnActive and nextFrame read it.
    /// </summary>
    private static bsBossFeatureData _data;

    /// <summary>
    /// It guards the skip button so a second double-click does nothing once the fade has started.
    /// </summary>
    private bool bQuit;

    /// <summary>
    /// Prepare sets this true when data exists, and activation clears it again.
    /// </summary>
    public static bool bEnable = false;

    /// <summary>
    /// This is the time scale in force before the feature; the feature runs at 1 and FeatureOver
    /// restores this value.
    /// </summary>
    private float lastTimeScale = 1.0f;


    public StateSceneBossFeature(int iStateID)
        : base(iStateID)
    {
    }

    public override void OnActive(int iFromStateID, params object[] param)
    {
        bEnable = false;
        // The driver, main camera, touch camera, camera layer, enemy parent and screen adapter are
        // set up before the sequence starts.
        GameDriver.BuildDriver();
        lastTimeScale = Time.timeScale;
        Time.timeScale = 1.0f;
        Panel_Mask.Instance.FadeOut();
        Camera.main.enabled = true;
        EasyTouch.instance.easyTouchCamera = Camera.main;
        Camera.main.gameObject.SetLayer(LayerMask.NameToLayer("Explorer"));
        RoleCreator.Instance.CreateEnemyRoleListParent();
        ScreenAdapter.Instance.Start();

        bsCameraRunPosition.inst.enabled = false;

        //隐藏 ui
        if (UIManager.Instance.uiHideState < 1)
        {
            // UI is hidden only when uiHideState is below 1.
            SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverSetActive, false, false);
            LinkObject.SRFC(RFCGroup.UIHide);
            GameWorld.Instance.showAllRoleHealth(false);
        }

        // Loading is moved to a coroutine on the app instance, which first waits for the end of
        // the frame.
        AppInst.Instance.StartCoroutine(nextFrame());

        //...播放Bgm
        AudioMgr.Instance.d2BGMPlay(_data.bgm);
    }

    private IEnumerator nextFrame()
    {

        yield return new WaitForEndOfFrame();

        // The boss model, camera track and skip overlay are loaded synchronously, and the camera
        // path animator is set to drive the main camera.
        GameObject bossPrefab = AssetCacheMgr.AssetMgr.SynLoadInstance(_data.boss_prefab) as GameObject;

        GameObject cameraPath = AssetCacheMgr.AssetMgr.SynLoadInstance(_data.camera_track) as GameObject;
        CameraPathAnimator cpa = cameraPath.GetComponent<CameraPathAnimator>();
        cpa.animationObject = Camera.main.transform;

        // After sum_time seconds the mask fades in and FeatureOver ends the sequence, unless a
        // skip has cancelled all timers first.
        vp_Timer.In(_data.sum_time, () =>
        {
            Panel_Mask.Instance.FadeIn(new EventDelegate(FeatureOver));
        });

        GameObject skipFrame = AssetCacheMgr.AssetMgr.SynLoadInstance("BossFeatureSkip.prefab") as GameObject;
        Transform btnSkip = skipFrame.GetChild("btnSkip");

        bQuit = false;

        Transform labSkip = skipFrame.GetChild("Label");
        TweenAlpha taLabSkip = labSkip.GetComponent<TweenAlpha>();
        if (btnSkip != null)
        {
            // The skip button is armed only after 2 seconds: the double-click handler is bound and
            // the skip label's alpha tween restarts.
            vp_Timer.In(2.0f, () =>
            {
                UIEventListener bossEvent = btnSkip.GetComponent<UIEventListener>();
                if (bossEvent != null)
                {
                    bossEvent.onDoubleClick = btnSkipDoubleClick;
                    taLabSkip.ResetToBeginning();
                    taLabSkip.PlayForward();
                }
            });
        }

        Transform streamer = skipFrame.GetChild("streamer");
        // Anchors are overridden only when exactly eight values are given, read as
        // relative/absolute pairs (the absolute cast to int) for left, right, top and bottom.
        if (_data.anchor_pos.Count == 8)
        {
            UIWidget uiWg = streamer.GetComponent<UIWidget>();
            uiWg.leftAnchor.relative = _data.anchor_pos[0];
            uiWg.leftAnchor.absolute = (int)_data.anchor_pos[1];
            uiWg.rightAnchor.relative = _data.anchor_pos[2];
            uiWg.rightAnchor.absolute = (int)_data.anchor_pos[3];
            uiWg.topAnchor.relative = _data.anchor_pos[4];
            uiWg.topAnchor.absolute = (int)_data.anchor_pos[5];
            uiWg.bottomAnchor.relative = _data.anchor_pos[6];
            uiWg.bottomAnchor.absolute = (int)_data.anchor_pos[7];
        }

        // After 0.1 s, the boss's text model is placed at the streamer's position, moved 0.01
        // forward in z, through the health UI camera's screen projection.
        vp_Timer.In(0.1f, () =>
        {
            Transform modelWenZi=bossPrefab.GetChild("EF_wenzi_enter_A_kuang");
            Camera uiStreamerCam = GameObject.Find("healthUICamera").GetComponent<Camera>();
            
            if (modelWenZi != null&&streamer!=null&&uiStreamerCam!=null)
            {
                Vector3 targetPos =new Vector3(streamer.position.x, streamer.position.y, streamer.position.z + 0.01f);
                Vector3 screenPos =uiStreamerCam.WorldToScreenPoint(targetPos);
                modelWenZi.position =uiStreamerCam.ScreenToWorldPoint(screenPos);
                modelWenZi.localPosition = new Vector3(modelWenZi.localPosition.x, modelWenZi.localPosition.y, modelWenZi.localPosition.z);
            }
        });
    }

    private void btnSkipDoubleClick(GameObject go)
    {
        if (bQuit)
        {
            return;
        }

        // CancelAll also stops the sum_time timer, so FeatureOver runs only once, from this fade.
        bQuit = true;
        vp_Timer.CancelAll();
        Panel_Mask.Instance.FadeIn(new EventDelegate(FeatureOver));
    }

    private void FeatureOver()
    {
        // This tears down the world, goes to the current scene, and then restores the saved time
        // scale.
        vp_Timer.CancelAll();
        GameWorld.Instance.Destroy();
        TollgateAI.Instance.GotoCurScene();
        Time.timeScale = lastTimeScale;
    }

    public override void OnExit(int iToStateID)
    {
    }

    /// <summary>
    /// Loads the chapter's boss feature data; bEnable records whether any was found.
    /// </summary>
    public static void Prepare(int chapter_id)
    {
        _data = bsIdBuildingMan.getBossFeatureData(chapter_id);
        if (_data == null)
        {
            bEnable = false;
        }
        else
        {//决定开启
            bEnable = true;
        }
    }
}

public class StateSceneEndStory : StateBase<SceneAI>
{
    public StateSceneEndStory(int iStateID)
        : base(iStateID)
    {
    }

    /// <summary>
    /// Input is locked, acceleration stopped, UI hidden, and every RoleLogic entity forced closed
    /// and set to IDLE. After one second the plot whose ID is first in the scene AI's end-story
    /// list starts, so that list needs at least one entry.
    /// </summary>
    public override void OnActive(int iFromStateID, params object[] param)
    {
        TouchControl.Instance.CloseTouch();
        SystemSwitch.StopAccelerate(false);
        Scene3DUI.Instance.HideAll();
        TouchControl.Instance.HideAll();
        foreach(var a in GameWorld.Instance.Entities)
        {
            EntityBase oEntity = a.Value;
            if(oEntity is RoleLogic)
            {
                RoleLogic role = oEntity as RoleLogic;
                role.SetForceClose(true);
                role.ChangeState(FSMRole.StateEnum.IDLE);
            }
        }

        //隐藏 ui
        if (UIManager.Instance.uiHideState < 1)
        {
            // When UI is not yet hidden, any skill the cast panel is handling is cancelled before
            // hiding; otherwise only the health bars are closed.
            Panel_CastSkill.getInst().useSkillRole = null;
            Panel_CastSkill.getInst().netCastSkill = false;
            LinkObject.SRFC("Panel_CastSkill", "CancelCastSkill");
            SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverSetActive, false, false);
            LinkObject.SRFC(RFCGroup.UIHide); //隐藏 ui
            GameWorld.Instance.showAllRoleHealth(false);
        }
        else
        {
            GameWorld.Instance.closeAllHealth();
        }

        MonsterWaveCreator.Instance.Stop();

        vp_Timer.In(1.0f, () =>
        {
            SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_PlotStart, mAgent.mEndStoryIDList[0]);
        });
    }
}

public class StateSceneEnter : StateBase<SceneAI>
{
    public StateSceneEnter(int iStateID)
        : base(iStateID)
    {
    }

    public override void OnActive(int iFromStateID, params object[] param)
    {
        Debuger.Log("场景入场阶段");
        base.OnActive(iFromStateID, param);

        // Guide tollgates skip the whole entrance.
        if (TollgateAI.Instance.mTollgateType == TollgateType.Guide)
        {
            return;
        }

        TouchControl.Instance.CloseTouch();
        // This is 1 for PVP or PVP hunting and 0 otherwise, and it is passed on to the streamer
        // UI.
        int iStreamerPVP = TollgateAI.Instance.mTollgateType == TollgateType.PVP || TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting ? 1 : 0;

        if (!TollgateAI.Instance.isInReadyGoTime())
        {
            // With more than one scene the streamer shows the current index over the scene count,
            // e.g. "2 / 3"; a single scene shows empty text.
            if(TollgateAI.Instance.mSceneSequenceList.Count > 1)
                SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameStreamer, string.Format("{0} / {1}", TollgateAI.Instance.m_iCurrentSceneIndex, TollgateAI.Instance.mSceneSequenceList.Count),iStreamerPVP);
            else
                SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameStreamer, string.Empty,iStreamerPVP);
        }
        if (TollgateAI.Instance.mTollgateType == TollgateType.PVP 
            || TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting)
        {//播放开始动作
            // PVP goes straight to the fight state and binds skills to both virtual roles.
            TollgateAI.Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.FIGHT);

            //给角色绑定技能
            TollgateAI.Instance.setMyVirtualRoleSkill(PVPManager.Instance.mMyVirtualRole);

            // If the opponent's battle item is found in the item templates, its using_param is
            // bound to the opponent as a skill.
            bsItemData battleOption = bsResourceAndItem.Ins.itemDataTplList.Find(o => o.id == PVPManager.Instance.mOpponentInfo.m_iBattleItemID);
            if (null != battleOption)
            {
                TollgateAI.Instance.bindPVPVirtualRoleSkill(PVPManager.Instance.mOpponentVirtualRole, (int)battleOption.using_param, false);
            }


            // A UID of zero or less sets the opponent's begin-action value to 2.
            if (PVPManager.Instance.mOpponentInfo.m_iUID <= 0)
            {
                PVPManager.Instance.m_OpponentBeginActionOver = 2;
            }
            //先将关键技能直接绑定给对手和自己，确保技能不会没加载。
            TollgateAI.Instance.bindPVPVirtualRoleSkill(PVPManager.Instance.mMyVirtualRole, 400001, false);
            TollgateAI.Instance.bindPVPVirtualRoleSkill(PVPManager.Instance.mOpponentVirtualRole, 400001, false);
            TollgateAI.Instance.bindPVPVirtualRoleSkill(PVPManager.Instance.mOpponentVirtualRole, 2000005, false);
            TollgateAI.Instance.bindPVPVirtualRoleSkill(PVPManager.Instance.mOpponentVirtualRole, 2000006, false);
            TollgateAI.Instance.bindPVPVirtualRoleSkill(PVPManager.Instance.mOpponentVirtualRole, 2000003, false);
            TollgateAI.Instance.bindPVPVirtualRoleSkill(PVPManager.Instance.mMyVirtualRole, 2000005, false);
            TollgateAI.Instance.bindPVPVirtualRoleSkill(PVPManager.Instance.mMyVirtualRole, 2000006, false);
            TollgateAI.Instance.bindPVPVirtualRoleSkill(PVPManager.Instance.mMyVirtualRole, 2000003, false);
        }
        else
        {
            // Outside PVP, partners get their AI and a scripted entry move to a point 15 units
            // along +x; enemies do the same toward -x, but only in battlefield and test tollgates.
            foreach (var monster in GameWorld.Instance.Partners)
            {
                monster.Value.OpenAI();


                EventDispatcher.TriggerEvent(Events.SceneEvents.EnterSceneMove, Events.SceneEvents.EnterSceneMove, monster.Value, new object[] { monster.Value.transform.position + new Vector3(15, 0, 0) });
            }

            //打开怪物的AI
            if (TollgateAI.Instance.mTollgateType == TollgateType.BattleField || TollgateAI.Instance.mTollgateType == TollgateType.Test)
            {
                foreach (var monster in GameWorld.Instance.Enemies)
                {
                    monster.Value.OpenAI();

                    EventDispatcher.TriggerEvent(Events.SceneEvents.EnterSceneMove, Events.SceneEvents.EnterSceneMove, monster.Value, new object[] { monster.Value.transform.position - new Vector3(15, 0, 0) });
                }
            }
        }

        EventDispatcher.TriggerEvent(Events.SceneEvents.EnterBegin);
    }
}

public class StateSceneExit : StateBase<SceneAI>
{
    public StateSceneExit(int iStateID)
        : base(iStateID)
    {
    }

    public override void OnActive(int iFromStateID, params object[] param)
    {
        Debuger.Log("场景退场阶段");
        base.OnActive(iFromStateID, param);

        // Touch is closed, controlled-role references are cleared, monster waves stop, touch and
        // 3D UI are hidden, skill casting is cancelled, and uiHideState becomes 2.
        TouchControl.Instance.CloseTouch();
        RoleLogic.sm_PreviousControlledRole = null;
        RoleLogic.sm_CurrentControlledRole = null;
        MonsterWaveCreator.Instance.Stop();
        TouchControl.Instance.HideAll();
        Scene3DUI.Instance.HideAll();

        Panel_CastSkill.getInst().useSkillRole = null;
        Panel_CastSkill.getInst().netCastSkill = false;
        LinkObject.SRFC("Panel_CastSkill", "CancelCastSkill");
        SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverSetActive, false, true);
        LinkObject.SRFC(RFCGroup.UIHide);
        GameWorld.Instance.showAllRoleHealth(false);
        GameWorld.Instance.closeAllHealth();

        UIManager.Instance.uiHideState = 2;
        // Every pending vp_Timer is cancelled before the fade below is scheduled.
        vp_Timer.CancelAll();

        EventDispatcher.TriggerEvent(Events.SceneEvents.ExitBegin);

        // Each partner loses all bad buffs and walks out to x = 65, keeping its current y and z.
        foreach (var partner in GameWorld.Instance.Partners)
        {
            RoleLogic rl = partner.Value;
            //将Bad Buff全部移除，让主角恢复正常。
            rl.RemoveAllBadBuff();
            EventDispatcher.TriggerEvent(Events.SceneEvents.ExitSceneMove, Events.SceneEvents.ExitSceneMove, rl, new object[] { new Vector3(65.0f, rl.mRootGameObject.transform.position.y, rl.mRootGameObject.transform.position.z) });
        }

        // When the single parameter is the map name "Map_0_0", the fade to the next scene is not
        // scheduled.
        if (param.Length == 1)
        {
            string sFromMapName = (string)param[0];
            if (sFromMapName == "Map_0_0")
            {
                return;
            }
        }

        // In every other case, after 2 seconds the mask fades in and then calls GotoNextScene on
        // the tollgate AI.
        vp_Timer.In(2.0f, () =>
        {

            Panel_Mask.Instance.FadeIn(new EventDelegate(TollgateAI.Instance, "GotoNextScene"));
        });
    }
}
