/*
 * Shows rectangular warning markers behind, left of and right of the caster, waits a set number of
 * seconds, then hits enemies in those three rectangles. Launch clones the markers from the scene's
 * current orient marker and schedules base.Launch on thand. SkillTriggered runs the three area
 * checks and removes the markers. SkillOver and SkillBreaked remove the markers and cancel any
 * launch still pending. Each directional check reuses the caster's mAoeTransform: it sets it to
 * the caster's facing and rotates it before the rectangle query.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using ZendaVo.Util;

public class SkillShiZiNengLiangPao : SkillBase
{
    GameObject alertObj;
    int _iAlertTime;
    GameObject _oppositeAlertObject, _leftAlertObject, _rightAlertObject;
    vp_Timer.Handle thand = new vp_Timer.Handle();

    protected override void Init(string justForOverride)
    {
        // This is parsed as an integer, so the parameter must be a whole number of seconds.
        _iAlertTime = int.Parse(this.mSkillRunData.tplData.customParam_od[0]);
    }

    public override void Launch()
    {
        State = SkillState.Launched;
        List<float> range = mSkillRunData.skillEffectRangeParam_od[0][0];
        // The copies below are cloned from mCurrentOrientUI, not from alertObj.
        alertObj = Scene3DUI.Instance.ShowOrientRectUI(m_Role, true, range[0], (int)range[1], 2);

        _oppositeAlertObject = GameObject.Instantiate(Scene3DUI.Instance.mCurrentOrientUI) as GameObject;
        _oppositeAlertObject.transform.position = Scene3DUI.Instance.mCurrentOrientUI.transform.position;
        _oppositeAlertObject.transform.forward = Scene3DUI.Instance.mCurrentOrientUI.transform.forward;
        // Each copy takes the marker's position and facing, then turns 180, 270 or 90 degrees
        // about the vertical axis to match the back, left and right checks in SkillTriggered.
        _oppositeAlertObject.transform.Rotate(Vector3.up, 180);

        _leftAlertObject = GameObject.Instantiate(Scene3DUI.Instance.mCurrentOrientUI) as GameObject;
        _leftAlertObject.transform.position = Scene3DUI.Instance.mCurrentOrientUI.transform.position;
        _leftAlertObject.transform.forward = Scene3DUI.Instance.mCurrentOrientUI.transform.forward;
        _leftAlertObject.transform.Rotate(Vector3.up, 270);

        _rightAlertObject = GameObject.Instantiate(Scene3DUI.Instance.mCurrentOrientUI) as GameObject;
        _rightAlertObject.transform.position = Scene3DUI.Instance.mCurrentOrientUI.transform.position;
        _rightAlertObject.transform.forward = Scene3DUI.Instance.mCurrentOrientUI.transform.forward;
        _rightAlertObject.transform.Rotate(Vector3.up, 90);

        // alertObj is then replaced by a clone of the back marker turned another 180 degrees, so
        // it faces forward again.
        Scene3DUI.Instance.HideAlertUI2(alertObj);

        alertObj = GameObject.Instantiate(_oppositeAlertObject) as GameObject;
        alertObj.transform.position = _oppositeAlertObject.transform.position;
        alertObj.transform.forward = _oppositeAlertObject.transform.forward;
        alertObj.transform.Rotate(Vector3.up, 180);
        // The timer runs through thand so that SkillOver and SkillBreaked can cancel a launch that
        // is still waiting.
        vp_Timer.In(_iAlertTime, delegate()
        {
            base.Launch();
        }, thand);

    }

    protected override void SkillOver(string justForOverride)
    {
        // A non-null alertObj marks that the markers still exist; once SkillTriggered has cleared
        // them, this block is skipped.
        if (alertObj)
        {
            UnityEngine.Object.Destroy(alertObj);
            UnityEngine.Object.Destroy(_oppositeAlertObject);
            UnityEngine.Object.Destroy(_leftAlertObject);
            UnityEngine.Object.Destroy(_rightAlertObject);
            alertObj = null;
            _oppositeAlertObject = null;
            _rightAlertObject = null;
            _leftAlertObject = null;
            thand.Cancel();
        }
    }

    protected override void SkillBreaked(string justForOverride)
    {
        if (alertObj)
        {
            UnityEngine.Object.Destroy(alertObj);
            UnityEngine.Object.Destroy(_oppositeAlertObject);
            UnityEngine.Object.Destroy(_leftAlertObject);
            UnityEngine.Object.Destroy(_rightAlertObject);
            alertObj = null;
            _oppositeAlertObject = null;
            _rightAlertObject = null;
            _leftAlertObject = null;
            thand.Cancel();
        }
    }

    protected override void SkillTriggered(string justForOverride)
    {
        base.SkillTriggered(justForOverride);

        ActivateLeftEffect();
        ActivateRightEffect();
        ActivateBackEffect();

        if (alertObj)
        {
            UnityEngine.Object.Destroy(alertObj);
            UnityEngine.Object.Destroy(_oppositeAlertObject);
            UnityEngine.Object.Destroy(_leftAlertObject);
            UnityEngine.Object.Destroy(_rightAlertObject);
            alertObj = null;
            _oppositeAlertObject = null;
            _rightAlertObject = null;
            _leftAlertObject = null;
        }
    }

    private void ActivateLeftEffect()
    {
        // All three checks share mAoeTransform, so its forward is reset from the caster's root
        // before each rotation; without the reset, the turns would add up.
        m_Role.mAoeTransform.forward = m_Role.mRootGameObject.transform.forward;
        m_Role.mAoeTransform.Rotate(Vector3.up, 270);
        ActivateEffects();
    }

    private void ActivateRightEffect()
    {
        m_Role.mAoeTransform.forward = m_Role.mRootGameObject.transform.forward;
        m_Role.mAoeTransform.Rotate(Vector3.up, 90);
        ActivateEffects();
    }

    private void ActivateBackEffect()
    {
        m_Role.mAoeTransform.forward = m_Role.mRootGameObject.transform.forward;
        m_Role.mAoeTransform.Rotate(Vector3.up, 180);
        ActivateEffects();
    }

    private void ActivateEffects()
    {
        List<float> range = mSkillRunData.skillEffectRangeParam_od[0][0];
        // range[0] and range[1] are passed as the rectangle's two sizes, the same pair used for
        // the warning marker.
        List<int> entityids = Utils.GetEntitiesInFrontRect(m_Role.mAoeTransform, range[0], range[1], 0);
        if (entityids.Contains(m_Role.m_iInstanceID))
            entityids.Remove(m_Role.m_iInstanceID);

        List<RoleLogic> roles = new List<RoleLogic>();
        for (int i = 0; i < entityids.Count; i++)
        {
            EntityBase entity = GameWorld.Instance.Entities[entityids[i]];
            if (entity is RoleLogic)
            {
                RoleLogic role = entity as RoleLogic;
                // This keeps only live roles that are still registered in GameWorld.Roles, inside
                // the battle area, not ignoring skills and not friends of the caster.
                if (!role.IsRoleDead() && GameWorld.Instance.Roles.ContainsValue(role) && role.m_bIsInBattleArea && role.m_iFlagSkillIgnor < 1 && !m_Role.IsFriend(role))
                    roles.Add(role);
            }
        }

        for (int i = 0; i < roles.Count; i++)
        {
            // JudgeActivation can reject a role. A role that lies in two rectangles is hit once
            // per rectangle, because each direction runs its own query.
            if (!JudgeActivation(m_Role, roles[i]))
                continue;
            for (int j = 0; j < mEffectList.Count; j++)
            {
                mEffectList[j].Activate(roles[i]);
            }
        }
    }
}
