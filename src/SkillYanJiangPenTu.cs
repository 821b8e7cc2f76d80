/*
 * A line of eruptions. Launch turns the role toward the target point and shows a warning rectangle
 * sized 20 by the terrain-buff radius, then launches for real after the alert time. On trigger,
 * the base trigger runs once per point stepped out along that direction, stopping at the first
 * point off the battle-area grid, and each ammo hit leaves a terrain buff where it landed.
 * SkillOver resets the stepping state for the next cast.
 */
using UnityEngine;
using ZendaVo.Util;
using Events;

public class SkillYanJiangPenTu : SkillCommonShoot
{
    int _iAlertTime = 0;
    int _iTerrainBuffRadius = 0;
    float _iTerrainBuffRadiusSub = 0.0f;
    Vector3 _lastTargetPoint = Vector3.zero;
    Vector3 _direction = Vector3.zero;

    int _launchCount = 0;
    bool _bIsAlerted = false;
    vp_Timer.Handle _alertTimer = new vp_Timer.Handle();

    protected override void Init(string justForOverride)
    {
        // customParam needs at least two integers, alert seconds and terrain-buff radius; an
        // optional third float shortens the step spacing.
        _iAlertTime = int.Parse(mSkillRunData.tplData.customParam_od[0]);
        _iTerrainBuffRadius = int.Parse(mSkillRunData.tplData.customParam_od[1]);

        if (mSkillRunData.tplData.customParam_od.Length > 2)
        {
            _iTerrainBuffRadiusSub = float.Parse(mSkillRunData.tplData.customParam_od[2], System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public override void Launch()
    {
        State = SkillState.Launched;

        Vector3 targetDirection = (SkillTargetPoint - m_Role.mRootGameObject.transform.position).normalized;
        m_Role.transform.rotation = Quaternion.LookRotation(targetDirection);

        Scene3DUI.Instance.ShowOrientRectUI(m_Role, true, 20, _iTerrainBuffRadius, 2);
        vp_Timer.In(_iAlertTime, () =>
        {
            _bIsAlerted = true;
            base.Launch();
            Scene3DUI.Instance.ShowOrientRectUI(null, false, 0, 0, 0);
        }, _alertTimer);
    }

    protected override void SkillBreaked(string justForOverride)
    {
        base.SkillBreaked(justForOverride);
        // A warning exists to hide only while the delayed launch is pending, because the timer
        // callback hides it itself.
        if (_alertTimer.Active)
        {
            _alertTimer.Cancel();
            Scene3DUI.Instance.ShowOrientRectUI(null, false, 0, 0, 0);
        }
    }

    protected override void SkillTriggered(string justForOverride)
    {
        // With step d = radius - sub, the first point is d from the role and each later one 1.8·d
        // past the previous. Radius 4 and sub 0.5 give points at 3.5, 9.8 and 16.1.
        while (true)
        {
            if (_launchCount == 0)
            {
                _direction = (SkillTargetPoint - m_Role.mRootGameObject.transform.position).normalized;
                _lastTargetPoint = m_Role.mRootGameObject.transform.position +_direction*(_iTerrainBuffRadius-_iTerrainBuffRadiusSub);
            }else
            {
                _lastTargetPoint = _lastTargetPoint + _direction * (_iTerrainBuffRadius - _iTerrainBuffRadiusSub) * 1.8f;
            }

            Vector2 point = AIGridPathFind.Instance.TransWorldPositionToGridIndex(_lastTargetPoint);

            // Looks up the grid cell by truncated index; the first point outside the battle area
            // ends the loop and is not fired at.
            if (AIGridPathFind.Instance.grids[(int)point.x, (int)point.y].m_bIsBattleAreaGrid)
            {
                SetSkillTarget(_lastTargetPoint);
                // A non-zero _launchCount makes later iterations step from the last point instead
                // of from the role.
                _launchCount++;
                base.SkillTriggered(justForOverride);
            }
            else
            {
                break;
            }
        }
    }

    protected override void SkillOver(string justForOverride)
    {
        // Clears stepping state so the next cast measures from the role again; the base SkillOver
        // is not called.
        _launchCount = 0;
        _bIsAlerted = false;
        _direction = Vector3.zero;
        _lastTargetPoint = Vector3.zero;
    }

    protected override void AmmoHit(Ammo hitAmmo, RoleLogic whoHitMe, bool isPlayFx)
    {
        base.AmmoHit(hitAmmo, whoHitMe, isPlayFx);
        // A terrain buff is placed at the ammo's last position, once per hit.
        TerrainBufferMgr.Instance.CreateTerrainBuff(mSkillRunData.area_buff_id_od[0], mSkillRunData.quality, mSkillRunData.level, m_Role, this, hitAmmo.lastPos, Quaternion.identity);
    }
}
