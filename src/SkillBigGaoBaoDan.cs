/*
 * On launch, moves the shared virtual role to the target point so the skill acts from there. When
 * the skill ends, the virtual role is placed at (50,10,50).
 */
using System;
using UnityEngine;
using ZendaVo.Util;

/*===============================
 * 功能描述；SkillBigGaoBaoDan把虚拟角色放到目标点释放，结束后移开
 * ======================================*/

public class SkillBigGaoBaoDan : SkillBase
{
    public SkillBigGaoBaoDan()
    {
    }

    public override void Launch()
    {
        // The state is set to Launched before the virtual role is moved and base.Launch runs.
        State = SkillState.Launched;

        TollgateAI.Instance.mVirtualRole.mRootGameObject.transform.position = SkillTargetPoint;

        base.Launch();
    }

    protected override void SkillOver(String justForOverride)
    {
        TollgateAI.Instance.mVirtualRole.transform.position = new Vector3(50, 10, 50);
        base.SkillOver(justForOverride);
    }
}
