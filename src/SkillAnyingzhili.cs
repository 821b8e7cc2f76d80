/*
 * Runs a guided scythe skill. When guiding begins it immediately runs the base trigger and marks
 * every role in the guide range with an effect turned toward the caster. When the skill ends it
 * applies extra effect 1 and plays an end effect on the caster. While fighting, DoUpdate stretches
 * tether effects from the caster's shoot point to dragged roles and closes each tether once its
 * role stops being dragged. lg2List and lianxianList must stay parallel by index.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary> 暗影学者等技能 
/// 3场景：【暗影之镰】
/// </summary>
public class SkillAnyingzhili : SkillBase
{
    public GameObject bobFxObject;
    List<Fx> lianxianList = new List<Fx>(0);
    List<float> shanParamsList = new List<float>(0);
    List<RoleLogic> lg2List = new List<RoleLogic>(0);

    public override void onCopyData(SkillBase cpSkb)
    {
        base.onCopyData(cpSkb);
        SkillAnyingzhili skill = (SkillAnyingzhili)cpSkb;
        // Only bobFxObject is copied here; it is the reference model DoUpdate measures to scale
        // the tethers.
        bobFxObject = skill.bobFxObject;
    }

    protected override void Init(string justForOverride)
    {
        base.Init(justForOverride);
        shanParamsList = mSkillRunData.skillEffectRangeParam_od[0][0];
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
    protected override void SkillBeginGuide(string justForOverride)
    {
      
        base.SkillBeginGuide(justForOverride);
        // The base trigger runs at the start of guiding, so the skill's trigger logic happens when
        // guiding begins.
        base.SkillTriggered(string.Empty);
        
        lg2List.Clear();
        lianxianList.Clear();
        List<RoleLogic> roles = CalculateRolesInEffectRange(SkillActionType.Guide);
        for (int i = 0; i < roles.Count; i++)
        {
            Fx fFx = roles[i].PlayFx(roles[i], "EF_Npc01_siwangzhiwo_A", 0, Coordinate.Local);
            fFx.mInstance.transform.LookAt(this.m_Role.footMan.transform.localPosition);
        }
    }

    protected override void SkillOver(string justForOverride)
    {
       
        base.SkillOver(justForOverride);
        ActivateExtraEffects(1);
        //终点特效
        m_Role.PlayFx(m_Role, "EF_Npc01_la_B", 0, Coordinate.World);
    }

    /// <summary>
    /// The empty override means the base break handling never runs for this skill.
    /// </summary>
    protected override void SkillBreaked(string justForOverride)
    {
    }

    public override void DoUpdate()
    {
   
        if (TollgateAI.Instance.mCurrentSceneAI == null || TollgateAI.Instance.mCurrentSceneAI.GetCurrentStateID() != (int)FSMScene.StateEnum.FIGHT)
            return;
        
        base.DoUpdate();
        // The index advances only when a pair is kept. Removing a pair shifts the next one into
        // slot i.
        for (int i = 0; i < lg2List.Count;)
        {
            RoleLogic lg = lg2List[i];
            if (lg.mMoveEffect == MoveEffect.Drag)
            {
                Fx mfx = lianxianList[i];
                if (mfx != null)
                {
                    Vector3 sp = this.m_Role.GetShootPoint(0).transform.position;
                    Vector3 ef = lg.GetMountPoint(11).transform.position;
                    float la = Vector3.Distance(sp, ef);//实际的长度
                    GameObject ygObj = bobFxObject.GetChild("EF_Npc01_la_A_a").gameObject;
                    float alen = ygObj.GetComponent<Renderer>().bounds.size.x;//原本的长度
                    // The z scale stretches the tether to the real distance. For example, a
                    // distance of 6, a model length of 2 and a parent lossy z of 1 give three
                    // times the asset's z scale.
                    mfx.mInstance.transform.localScale = new Vector3(mfx.mAsset.transform.localScale.x, mfx.mAsset.transform.localScale.y, mfx.mAsset.transform.localScale.z * la / alen / mfx.mRootParticle.transform.parent.lossyScale.z);
                    mfx.mInstance.transform.LookAt(ef);
                }
                i++;
            }
            else
            {
                lianxianList[i].Close();
                lg2List.RemoveAt(i);
                lianxianList.RemoveAt(i);
            }
        }
    }
}
