/*
 * A volley skill that fires arrowNum shots spread over the guide duration. SkillBeginCast resets
 * the counter and opens the volley. While guiding, each fight-state update adds frame time. Once
 * that passes perTime, it fires one arrow at a random enemy, turns the owner toward it and replays
 * the attack animation at a speed that fits the interval. The volley closes after the last arrow,
 * or breaks when no enemies remain.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillLuanShe : SkillCommonShoot
{
    private float perTime;
    private int arrowNum = 5;
    private bool bOpen;
    private int arrowProgress;
    private float nowTime;
    public SkillLuanShe()
        : base()
    {
    }

    protected override void Init(string justForOverride)
    {
        base.Init(justForOverride);
        GuideAnimName = "NoPlayGuideAnim_";
        // An arrowNum of 0 makes perTime infinite, so no arrow fires.
        arrowNum = int.Parse(mSkillRunData.tplData.customParam_od[0]);
        // For example, a 2 s guide with 5 arrows gives 2 / 5 - 0.01 = 0.39 s. Five intervals total
        // 1.95 s, which fits inside the guide.
        perTime = GuideDuration / (float)arrowNum - 0.01f;
        this.flySpeed = 26;
        bOpen = false;
    }

    protected override void SkillBeginCast(string justForOverride)
    {
        arrowProgress = 0;
        bOpen = true;
        nowTime = 0f;
    }

    /// <summary>
    /// Empty, so base break handling does not run here.
    /// </summary>
    protected override void SkillBreaked(string justForOverride)
    {
    }

    protected override void SkillOver(string justForOverride)
    {
        base.SkillOver(justForOverride);
    }

    public override void DoUpdate()
    {
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
            return;
        base.DoUpdate();
        this._fGuideTriggerTimeAge = 0f;
        if (State == SkillState.Guiding)
        {
            if (!bOpen)
            {
                return;
            }
            nowTime += GameDriver.Instance.deltaTime;
            // nowTime resets to zero and drops any overshoot, so the real spacing is perTime plus
            // up to one frame.
            if (nowTime > perTime)
            {
                nowTime = 0f;
                arrowProgress++;
                shootOne();
                if (arrowProgress >= arrowNum)
                {
                    bOpen = false;
                }
            }
        }
    }

    private void shootOne()
    {
        List<RoleLogic> roleList = m_Role.GetEnemyRoles(true);
        if (roleList.Count == 0)
        {
            bOpen = false;
            // Calls the base break directly, because this class's own SkillBreaked does nothing.
            base.SkillBreaked(string.Empty);
            return;
        }
        int targetIndex = GameWorld.Instance.Range(0, roleList.Count);
        SetSkillTarget(roleList[targetIndex]);
        // Each arrow runs the base trigger once against the newly chosen target.
        base.SkillTriggered(string.Empty);
        Vector3 dir = SkillTarget.footMan.transform.position - m_Role.footMan.transform.position;
        dir.y = 0;
        m_Role.SetRoleFace(dir);

        var state = m_Role.PlayRoleAnimation("attack");
        state.time = 0f;
        // One attack animation per interval: a perTime of 0.39 gives a speed of about 2.56.
        state.normalizedSpeed = 1.0f / this.perTime;
    }
}
