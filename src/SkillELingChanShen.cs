/*
 * Fires homing ammo at every enemy carrying buff 1006012 at a set interval and applies the skill's
 * effects when each lands. DoUpdate adds up frame time only while the scene AI is in state 4.
 * AmmoHit replaces the inherited handler, so none of SkillCommonShoot's hit branching runs.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 恶灵缠身，周期性对带有指定buff的敌人发射弹药，命中后触发技能效果
/// </summary>
public class SkillELingChanShen : SkillCommonShoot
{
    float _fTimeAge = 0f;
    float _fInternal = 1f;
    protected override void Init(string justForOverride)
    {
        // Interval between volleys, parsed with the invariant culture.
        _fInternal = float.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture);
    }
    public override void DoUpdate()
    {
        if ((TollgateAI.Instance.mCurrentSceneAI == null) || (TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != 4))
        {
            return;
        }
        if (TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != 4)
        { return; }

        _fTimeAge += GameDriver.Instance.deltaTime;
        // With an interval of 1.5, the first frame whose total time exceeds 1.5 fires a volley and
        // restarts the count at 0.
        if (_fTimeAge > _fInternal)
        {
            _fTimeAge = 0f;
            List<RoleLogic> enemyRoleList = m_Role.GetEnemyRoles(true, false, false, false);
            for (int i = 0; i < enemyRoleList.Count; i++)
            {
                if (enemyRoleList[i].IsHaveBuff(1006012) == false)
                {
                    enemyRoleList.RemoveAt(i);
                    // Stepping back after RemoveAt keeps the element that slid into this index
                    // from being skipped.
                    i--;
                }
            }
            for (int i = 0; i < enemyRoleList.Count; i++)
            {
                AmmoManager.Instance.CreateAmmo(m_Role, enemyRoleList[i], this, shoot.name, null, flySpeed, flyHeight, AmmoHit);
            }
        }
    }

    protected override void AmmoHit(Ammo hitAmmo, RoleLogic whoHitMe, bool isPlayFx)
    {
        Fx.CreateFxAndPlay(hitFx.name, null, hitAmmo.lastPos, Vector3.one, Quaternion.identity);
        for (int i = 0; i < mEffectList.Count; i++)
        {
            mEffectList[i].Activate(hitAmmo.mTargetRole);
        }
    }
}
