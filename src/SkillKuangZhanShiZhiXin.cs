/*
 * A passive that stacks a buff according to missing health. Each fight-state update turns the
 * owner's lost health percentage into a layer count, in steps of percent. When the count changes,
 * it destroys all stack buffs with the id checked below and then activates extra effect group 1
 * once for each layer.
 */
using UnityEngine;

public class SkillKuangZhanShiZhiXin : SkillBase
{

    int percent;
    int ceng;
    protected override void Init(string justForOverride)
    {
        base.Init(justForOverride);
        // percent is the health loss per layer; a value of 0 makes the division below throw.
        percent = int.Parse(mSkillRunData.tplData.customParam_od[0]);
        ceng = 0;
    }

    public override void DoUpdate()
    {
        // Outside the fight state nothing updates, so the layers stay frozen between fights.
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
            return;
        base.DoUpdate();

        if (!m_Role.IsRoleDead() && m_Role.mRoleRunData.bAwake)
        {
            // Current health as a fraction of maximum health; for example, 600 of 1000 gives 0.6.
            double percentHP = m_Role.mPropIO.GetAgeHealthProp() / m_Role.mPropIO.GetFinalHealthProp();
            int missPercent = 100 - (int)(percentHP * 100);
            // With percent 20 and 0.6 health, missPercent is 40 and nowCeng is 2. Integer division
            // rounds down, so 39% missing gives 1.
            int nowCeng = missPercent / percent;
            // Only a change in layer count rebuilds the stacks, so health that stays the same does
            // nothing each frame.
            if (nowCeng != ceng)
            {
                ceng = nowCeng;
                //取消掉所有层数效果
                for (int j = 0; j < m_Role.mAllBufferList.Count; ++j)
                {
                    if (m_Role.mAllBufferList[j].mControlType == ControlType.st_stack
                        && m_Role.mAllBufferList[j].mBuffRunData.id_od == 1061051)
                    {
                        m_Role.mAllBufferList[j].SetDestroy();
                    }
                }
                for(int i=0;i<ceng;i++)
                    ActivateExtraEffects(1, m_Role);
            }
        }
    }
}
