/*
 * Fires a projectile flat along the ground toward the target point and blows it up on the first
 * living enemy it touches. Init reads three floats from the template's custom parameters: touch
 * distance, maximum flight length and explosion radius. SkillTriggered creates the ammo and keeps
 * it in _baoZhuAmmo. During the fight phase, DoUpdate checks the ammo's position against each
 * enemy every frame. On contact it applies the skill effects to every living enemy within the
 * explosion radius and then retires the ammo. If the ammo finishes its flight without touching
 * anyone, AmmoHit plays the trigger effects where it stopped and clears the reference.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillHanBingBaoZhu : SkillCommonShoot
{
    /// <summary>
    /// Non-null only while a launched projectile is still flying; both DoUpdate and AmmoHit set it
    /// back to null.
    /// </summary>
    private Ammo _baoZhuAmmo;

    private float _fTouchInstance;

    private float _fMaxFlyLength;

    private float _fExplodeRange;

    protected override void Init(string justForOverride)
    {
        // The parameters are parsed with the invariant culture, so decimal points read the same
        // whatever the device locale is.
        _fTouchInstance = float.Parse(mSkillRunData.tplData.customParam_od[0], System.Globalization.CultureInfo.InvariantCulture);
        _fMaxFlyLength = float.Parse(mSkillRunData.tplData.customParam_od[1], System.Globalization.CultureInfo.InvariantCulture);
        _fExplodeRange = float.Parse(mSkillRunData.tplData.customParam_od[2], System.Globalization.CultureInfo.InvariantCulture);
    }

    protected override void SkillTriggered(string justForOverride)
    {
        DamageInfo info = DamageInfo.Template();

        // The target point is moved into the role's local space so its height can be dropped
        // before the direction is normalized.
        Vector3 vecTmp = m_Role.transform.InverseTransformPoint(this.SkillTargetPoint);
        //屏蔽Y轴的影响
        vecTmp.y = 0;

        // The point is projected to a fixed distance whatever the target distance. For example,
        // local (3, 2, 4) becomes (3, 0, 4), normalizes to (0.6, 0, 0.8), and with a max length of
        // 20 flies to local (12, 0, 16).
        Vector3 vecFlyTo = m_Role.transform.TransformPoint(vecTmp.normalized * _fMaxFlyLength);

        _baoZhuAmmo = AmmoManager.Instance.CreateAmmo(m_Role, m_Role.GetMountPoint(0).transform.position, vecFlyTo, shoot.name, hitFx.name, this.flySpeed, this.flyHeight,
            this.AmmoHit);
    }

    public override void DoUpdate()
    {
        
        // Outside the scene's FIGHT state, nothing runs, including the base update.
        if(TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
        {
            return;
        }

        base.DoUpdate();

        if (_baoZhuAmmo != null)
        {
            List<RoleLogic> listEnemy = m_Role.GetEnemyRoles();
            for (int i = 0; i < listEnemy.Count; i++)
            {
                if (listEnemy[i].IsRoleDead())
                    continue;

                // The ammo position is taken with its height forced to 10 before the distance
                // checks below.
                var pos = _baoZhuAmmo.mAmmoObject.transform.position; // 雪球离地面有一定偏移量，计算碰撞要考虑进去
                pos.y = 10;

                // The first living enemy within touch distance sets off the explosion. After that
                // the loop stops, so there is at most one explosion per frame.
                if (listEnemy[i].IsWithInDistance(pos, _fTouchInstance))
                {
                    // The explosion set is gathered around the ammo position, not around the enemy
                    // that was touched, and it includes that enemy if it is inside the radius.
                    List<RoleLogic> impactRoles = new List<RoleLogic>();
                    for (int iImpactRole = 0; iImpactRole < listEnemy.Count; iImpactRole++)
                    {
                        if (listEnemy[iImpactRole].IsRoleDead())
                            continue;

                        if (listEnemy[iImpactRole].IsWithInDistance(pos, _fExplodeRange))
                        {
                            impactRoles.Add(listEnemy[iImpactRole]);
                        }
                    }

                    for (int iRole = 0; iRole < impactRoles.Count; iRole++)
                    {
                        for (int iEffect = 0; iEffect < mEffectList.Count; iEffect++)
                            mEffectList[iEffect].Activate(impactRoles[iRole]);

                        impactRoles[iRole].PlayFx(impactRoles[iRole], hitFx.name, 1, Coordinate.World);
                    }

                    for (int iFx = 0; iFx < TriggerFxList.Count; iFx++)
                    {
                        m_Role.PlayFx(TriggerFxList[iFx].name, _baoZhuAmmo.mAmmoObject.transform.position);
                    }

                    // The ammo is deactivated and the reference cleared, so later frames skip the
                    // collision checks.
                    _baoZhuAmmo.deactive();
                    _baoZhuAmmo = null;

                    break;
                }
            }
        }
    }

    /// <summary>
    /// Runs when the ammo reaches its end without an enemy contact. It plays only the trigger
    /// effects at the ammo's last position and applies no damage effects.
    /// </summary>
    protected override void AmmoHit(Ammo hitAmmo, RoleLogic whoHitMe, bool isPlayFx)
    {
        for (int iFx = 0; iFx < TriggerFxList.Count; iFx++)
        {
            m_Role.PlayFx(TriggerFxList[iFx].name, _baoZhuAmmo.lastPos);
        }

        _baoZhuAmmo = null;
    }
}
