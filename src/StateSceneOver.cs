/*
 * Scene state that ends a battle. On entry it saves a recording, stops input, time effects, the
 * game driver and monster waves, puts every role into IDLE, and hides the battle UI. After a delay
 * it blurs the camera and sends the game-over message. The token passed on entry is kept in
 * myToken; when it is positive, living partners play root2, and CloseUpdate keeps watching them
 * until none is on that animation.
 */
using System.Collections.Generic;
using ZendaVo.Util;
using UnityEngine;
public class StateSceneOver : StateBase<SceneAI>
{
    int myToken;
    public StateSceneOver(int iStateID)
        : base(iStateID)
    {
        myToken = 0;
    }
    public override void CloseUpdate()
    {
        // For a living partner on root2 whose Animation component has stopped, root is played;
        // once no living partner is on root2, myToken is cleared and the check ends.
        if(myToken>0)
        {
            bool bExistCanUpdatePartner = false;
			foreach (KeyValuePair<int, RoleLogic> kv in GameWorld.Instance.Partners) {
				if(!kv.Value.IsRoleDead()){
					GameObject roleObj = kv.Value.transform.parent.gameObject;
					if(kv.Value.m_strCurrentAnimationName=="root2")
					{
						bExistCanUpdatePartner = true;
						if(!roleObj.GetComponent<Animation>().isPlaying)
						{
							kv.Value.PlayRoleAnimation("root", true);
						}
					}
				}
			}
			if(!bExistCanUpdatePartner)
			{
				myToken = 0;
			}
        }
    }
    public override void init()
    {
        myToken = 0;
    }
    public override void OnActive(int iFromStateID, params object[] param)
    {
        // param[0] must be a boxed int; an empty array or another type throws here.
        int token = (int)param[0];
        myToken = token;
        if (GameReplayDataManager.Instance.mMode == GameMode.Record)
        {
            GameReplayDataManager.Instance.WriteToDB();
        }
        
        UIManager.Instance.playLoading(false);

        TouchControl.Instance.CloseTouch();

        //重置子弹时间
        SystemSwitch.StopAccelerate(false);
        
        Scene3DUI.Instance.HideAll();
        TouchControl.Instance.HideAll();
        GameDriver.Instance.StopDriver();
        AmmoManager.Instance.DestorySelf();

        foreach (KeyValuePair<int, EntityBase> i in GameWorld.Instance.Entities)
        {
            if((EntityBase)(i.Value) is RoleLogic)
            {
                RoleLogic pRole = (RoleLogic)(i.Value);
                pRole.SetForceClose(true);
                pRole.ChangeState(FSMRole.StateEnum.IDLE);
            }
        }
        if(token>0)
        {
            foreach (KeyValuePair<int, RoleLogic> kv in GameWorld.Instance.Partners) {
				if(!kv.Value.IsRoleDead()){
		            kv.Value.PlayRoleAnimation("root2", true);
				}
			}
        }
        if (UIManager.Instance.uiHideState < 1)
        {
            //战斗结束界面
            Panel_CastSkill.getInst().useSkillRole = null;
            Panel_CastSkill.getInst().netCastSkill = false;
            LinkObject.SRFC("Panel_CastSkill", "CancelCastSkill");
            //取消技能瞄准指示


            LinkObject.SRFC(RFCGroup.UIHide);
            LinkObject.SRFC("Panel_RoleIcon", "Hide");
          
            GameWorld.Instance.showAllRoleHealth(false, null);
            SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverSetActive, false , true);
        }

        MonsterWaveCreator.Instance.Stop();

        // Boss and boss-activity tollgates wait 0.3 s before the game-over steps, others 1.2 s;
        // the timer takes milliseconds, so 1.2 becomes 1200.
        float delay = 0f;
        if (TollgateAI.Instance.mTollgateType == TollgateType.Boss || TollgateAI.Instance.mTollgateType == TollgateType.BossActivity)
        {
            delay = 0.3f;
        }
        else
        {
            delay = 1.2f;
        }
        
        
        if (TollgateAI.Instance.mTollgateType == TollgateType.PVP || TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting)
        {
            //房主结算后发送停止帧消息
            if (PVPManager.Instance.IsRoomOwner && !GameDriver.Instance.getQuitSpyGame())
            {
                Debuger.LogError("帧同步结束！__" + GameDriver.Instance.LockStepTurnID + ":__:" + GameDriver.Instance.m_iServerTurnID);
                BelvoDor.StopFrameSyncNullUserEvtarel_SC msg = new BelvoDor.StopFrameSyncNullUserEvtarel_SC();
                msg.resultdata = string.Empty;
                Soltato.NetService.Instance.Send(msg);
            }
            PVPManager.Instance.m_iResultToken = token;
        }
        
        // vp_Timer timers are cancelled before the delayed callback is scheduled on TimerHeap.
        vp_Timer.CancelAll();
        TimerHeap.AddTimer( (uint)( delay * 1000f) , 0,()=>{

            //镜头恢复BLUR
            bsBlurEffectMgr.Ins.battleInPause(true, token>0);
            // The game-over message is skipped when the player is quitting, but the blur still
            // runs, with token > 0 as its second argument.
            if (!GameDriver.Instance.getQuitSpyGame())
            {
                TollgateAI.Instance.SendGameOverMessage(token);
            }
        });
    }
}
