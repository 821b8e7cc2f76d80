/*
 * Forces a critical hit for one cast when the target carries buff 1025012. It does this by setting
 * the caster's base crit rate to 1 around the base trigger and restoring it afterwards.
 */
using UnityEngine;
/// <summary>
/// 毒性攻击：目标身上存在指定buff时，本次攻击必定暴击
/// </summary>
public class SkillDuXingGongJi : SkillBase
{
    float _damageAddition = 0f;
    protected override void Init(string justForOverride)
    {
        // Percentage parameter scaled to a fraction: 30 becomes 0.3.
        _damageAddition = float.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture) * 0.01f;
    }

    protected override void SkillTriggered(string justForOverride)
    {
        bool hasCrit = false;
        for (int i = 0; i < SkillTarget.mAllBufferList.Count; i++)
        {
            if (SkillTarget.mAllBufferList[i].mBuffRunData.id_od == 1025012)
            {
                hasCrit = true;
                break;
            }
        }
        if (hasCrit)
        {
            // The saved value is written back after base.SkillTriggered, so the forced rate
            // affects only damage computed inside that call.
            float orginCrit = m_Role.mPropIO.GetBaseProp(RolePropID.rpCritRate);
            m_Role.mPropIO.SetBaseProp(RolePropID.rpCritRate, 1d);

            base.SkillTriggered(justForOverride);

            m_Role.mPropIO.SetBaseProp(RolePropID.rpCritRate, orginCrit);
        }
        else
        {
            base.SkillTriggered(justForOverride);
        }
    }
}
