/*
 * Scene state that sets up the battlefield when a scene starts. It enters record or replay mode as
 * GameReplayDataManager.sm_iRecordOrReplay asks, runs the tollgate's scene-init hook, and logs a
 * CreateRole action for each role.
 */
using System.Collections.Generic;
using ZendaVo.Util;
using BehaviorTree;
using UnityEngine;
public class StateSceneInit : StateBase<SceneAI>
{
    public StateSceneInit(int iStateID)
        : base(iStateID)
    {

    }
    public override void OnActive(int iFromStateID, params object[] param)
    {
        base.OnActive(iFromStateID,param);
        //时刻注意战斗改行为要判断游戏的类型
        if (GameReplayDataManager.sm_iRecordOrReplay == 1)
        {
            GameReplayDataManager.Instance.EnterRecordMode();
        }
        else if (GameReplayDataManager.sm_iRecordOrReplay == 2)
        {
            // Replay reads its id from the battle test panel; int.Parse throws on non-numeric
            // text, and returning here skips scene init and role logging.
            int mCurrToken = int.Parse(Panel_BattleTest.Instance.ReplayID.value);
            GameReplayDataManager.Instance.EnterReplayMode(mCurrToken);
            return;
        }



        ZoneManager zoneMgr = ZoneManager.Instance;


        CameraFacingBillboard.sm_iInstanceNumber = 0;

        //进行战场初始化

        TollgateAI.Instance.mTollgateHandle.DoWhenSceneInit();





        // Record is called for each role in any mode, after the tollgate has set up the scene.
        foreach (KeyValuePair<int, EntityBase> i in GameWorld.Instance.Entities)
        {
            if (i.Value is RoleLogic)
            {
                RoleLogic pRole = (RoleLogic)i.Value;

                ActionInfo frame = new ActionInfo();
                frame.mType = ActionType.CreateRole;
                frame.m_iBattleID = pRole.m_iBattleID;
                frame.mIntList.Add(pRole.m_iRoleID);
                frame.mIntList.Add(pRole.mRoleRunData.level);
                frame.mIntList.Add(pRole.mRoleRunData.star);
                // The int list holds role id, level and star, then an AI code of 1, 2 or 3; for
                // any other AI class no code is added, so the list has three entries instead of
                // four.
                if (pRole.m_AI is BT_Manual)
                {
                    frame.mIntList.Add(1);
                }
                else if (pRole.m_AI is BT_Auto)
                {
                    frame.mIntList.Add(2);
                }
                else if (pRole.m_AI is BT_Auto2)
                {
                    frame.mIntList.Add(3);
                }
                frame.mVector3List.Add(pRole.footMan.transform.position);
                // The two bools record whether this role is the controlled one and whether it is
                // friendly to the main role.
                frame.mBoolList.Add(pRole == RoleLogic.sm_CurrentControlledRole);
                if (pRole.IsFriend(RoleLogic.sm_MainRole))
                {
                    frame.mBoolList.Add(true);
                }
                else
                {
                    frame.mBoolList.Add(false);
                }

                GameReplayDataManager.Instance.Record(frame);
            }
        }
    }
}
