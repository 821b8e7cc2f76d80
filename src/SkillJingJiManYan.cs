/*
 * Reconfigures this skill at Init when the owner also has a skill whose logic class name is
 * SkillJingJiZhiYong. The first such skill found is used, and the loop stops there. If the owner
 * is awake, the first trigger effect is replaced by a loaded prefab. Then every effect range's
 * first value is set to that other skill's first radius. Finally, a newly built effect with id
 * 1060051 replaces every effect with id 1060021 in both effect lists. If no such skill is present
 * when Init runs, nothing changes.
 */
using UnityEngine;

//神普
public class SkillJingJiManYan : SkillBase
{
    protected override void Init(string justForOverride)
    {
        for (int i=0;i<m_Role.mAllSkillList.Count;i++)
        {
            if (m_Role.mAllSkillList[i].mSkillRunData.skillLogicClassName_od == "SkillJingJiZhiYong")
            {
                if (this.m_Role.mRoleRunData.bAwake)
                {
                    if (this.TriggerFxList.Count>0)
                    {
                        this.TriggerFxList[0] 
                            = (GameObject)AssetCacheMgr.AssetMgr.SynLoadAsset("EF_Npc64_jingjibaofa_B.prefab");
                    }
                }
                // The radius comes from the other skill's effect-range entry [0][0][0] and is
                // written into the first value of every range entry here.
                float radus = m_Role.mAllSkillList[i].mSkillRunData.skillEffectRangeParam_od[0][0][0];
                for (int j=0;j< this.mSkillRunData.skillEffectRangeParam_od.Count;j++)
                {
                    for(int k=0;k< this.mSkillRunData.skillEffectRangeParam_od[j].Count; k++)
                    {
                        this.mSkillRunData.skillEffectRangeParam_od[j][k][0] = radus;
                    }
                }
                SkillEffectRunData data = SkillEffectRunData.createSkillEffectRunData(1060051,1,1,this.mSkillRunData.showName,100);
                
                SkillEffect effect = new SkillEffect();
                // A single effect instance is created and shared by both lists wherever the id
                // matches.
                effect.Init(data, this);
                for (int j=0;j< this.mAllSkillEffectList.Count; j++)
                {
                    if (this.mAllSkillEffectList[j].ID == 1060021)
                    {
                        this.mAllSkillEffectList[j] = effect;
                    }
                }
                for (int j = 0; j < this.mEffectList.Count; j++)
                {
                    if(	this.mEffectList[j].ID == 1060021)
                    {
                        this.mEffectList[j] = effect;
                    }
                }
                break;
            }
        }
    }
}
