/*
 * Adds a bonus burst to every third projectile hit. Each cast increments _iCastCount. When a hit
 * arrives and the count has reached 3, the count resets, the explosion effect is spawned at the
 * ammo's last position if one is set, and extra-effect group 1 is applied with no specific target.
 */
using UnityEngine;

public class SkillHuoJianSheJi : SkillCommonShoot
{
    public GameObject baoZhaSheJiFx;
    int _iCastCount;
    int _iCastTriggerNum = 3;

    /// <summary>
    /// The source must be a SkillHuoJianSheJi, or the cast throws. The explosion prefab is copied
    /// across along with the base data.
    /// </summary>
    public override void onCopyData(SkillBase skillBase)
    {
        base.onCopyData(skillBase);
        SkillHuoJianSheJi skill = (SkillHuoJianSheJi)skillBase;
        baoZhaSheJiFx = skill.baoZhaSheJiFx;
    }

    protected override void SkillBeginCast(string justForOverride)
    {
        base.SkillBeginCast(justForOverride);
        _iCastCount++;
    }

    protected override void AmmoHit(Ammo hitAmmo, RoleLogic whoHitMe, bool isPlayFx)
    {
        base.AmmoHit(hitAmmo, whoHitMe, isPlayFx);

        // The cast count is checked when a hit arrives, so casts 1 and 2 give plain hits, and the
        // hit after the third cast bursts and resets the count.
        if (_iCastCount >= _iCastTriggerNum)
        {
            _iCastCount = 0;
            if (baoZhaSheJiFx != null)
            {
                Fx.CreateFxAndPlay(baoZhaSheJiFx.name, null, hitAmmo.lastPos, Vector3.one, Quaternion.identity);
            }
            ActivateExtraEffects(1, null);
        }
    }
}
