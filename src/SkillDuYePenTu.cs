/*
 * Lobs ammo at the spot where the target stood when the skill launched and leaves a terrain buff
 * where it lands. Launch samples the target's feet into _targetPosition, and SkillTriggered plays
 * the trigger effects and fires the ammo at that point. AmmoHit runs the inherited hit handling,
 * then creates the area buff at the ammo's last position.
 */
using UnityEngine;
using LitJson;
/// <summary>
/// 毒液喷吐，朝目标位置喷射毒液，命中后在落点生成毒液地带
/// </summary>
public class SkillDuYePenTu : SkillCommonShoot
{
    int _iAlertTime = 0;
    Vector3 _targetPosition = Vector3.zero;
    /// <summary>
    /// Replaces the base Init without calling it, so jishenzhizhong keeps its default of false.
    /// </summary>
    protected override void Init(string justForOverride)
    {
        _iAlertTime = int.Parse(mSkillRunData.tplData.customParam_od[0]);
    }
    public override void Launch()
    {
        State = SkillState.Launched;
        // Sampled before base.Launch, so the shot goes to this spot even if the target moves
        // during the cast.
        _targetPosition = SkillTarget.footMan.transform.position;
        base.Launch();
    }

    protected override void SkillTriggered(string justForOverride)
    {
        for (int i = 0; i < TriggerFxList.Count; i++)
        {
            if (TriggerFxTargetList[i] == FxTarget.Self)
            {
                m_Role.PlayFx(m_Role, TriggerFxList[i].name, TriggerFxParamList[i], TriggerCoordinateList[i]);
            }
            else if (TriggerFxTargetList[i] == FxTarget.Target)
            {
                m_Role.PlayFx(m_Role.Target, TriggerFxList[i].name, TriggerFxParamList[i], TriggerCoordinateList[i]);
            }
            else if (TriggerFxTargetList[i] == FxTarget.TargetPoint)
            {
                m_Role.PlayFx(TriggerFxList[i].name, SkillTargetPoint);
            }
        }
        DamageInfo temInfo = DamageInfo.Template();
        Ammo hitAmmo = AmmoManager.Instance.CreateAmmo(m_Role, m_Role.GetShootPoint(0).transform.position, _targetPosition, shoot.name, hitFx.name, flySpeed, flyHeight, AmmoHit);
    }

    protected override void AmmoHit(Ammo hitAmmo, RoleLogic whoHitMe, bool isPlayFx)
    {
        base.AmmoHit(hitAmmo, whoHitMe, isPlayFx);

        // Spawns the first area buff id with the skill's quality and level, owned by the caster
        // and this skill.
        TerrainBufferMgr.Instance.CreateTerrainBuff(mSkillRunData.area_buff_id_od[0], mSkillRunData.quality, mSkillRunData.level, m_Role, this, hitAmmo.lastPos, Quaternion.identity);

    }
}
