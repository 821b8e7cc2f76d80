/*
 * Adds the role's property manager, skill lists, outline tween bookkeeping and PvP boss walk-back
 * settings.
 */
using System.Collections.Generic;
using UnityEngine;
using ZendaVo.Util;

public partial class RoleLogic : MovableEntity
{
    
    /// <summary>
    /// Parallel to footManRendererList, with one entry per renderer, sized in Awake.
    /// </summary>
    private List<bool> _bTweenFlagList = new List<bool>();
    private List<bool> _bIsTweeningList = new List<bool>();
    private List<uint> _timerIDList = new List<uint>();

    public float m_fFindPathInterval = 0.5f;
    public float m_fFollowTargetInterval = 0.5f;

    [HideInInspector]
    public RolePropManager mPropIO = new RolePropManager();

    public bool m_bAutoCastSkill = true;

    public bool m_bRandomAutoSkill = true;

    /// <summary>
    /// Battle IDs highlighted by the current area skill preview.
    /// </summary>
    private List<int> _rolesBattleIDInAoeList = new List<int>(0);

    [HideInInspector]
    public List<SkillBase> mAllSkillList = new List<SkillBase>(0);
    [HideInInspector]
    public List<SkillBase> mAutoSkillList = new List<SkillBase>(0);
    [HideInInspector]
    public List<SkillBase> mActiveSkillList = new List<SkillBase>(0);
    [HideInInspector]
    public List<SkillBase> mTriggerSkillList = new List<SkillBase>(0);
    [HideInInspector]
    public List<SkillBase> mAuraSkillList = new List<SkillBase>(0);
    [HideInInspector]
    public List<SkillBase> mStrengthenSkillList = new List<SkillBase>(0);

    public Vector3 pvpBossModeDefaultDir = Vector3.right;

    public Vector3 pvpBossOrgPos = Vector3.zero;

    /// <summary>
    /// Walk-back speed, in units per second, used by onPvpBossWalkingBack.
    /// </summary>
    private float pvpBossWalkingBackSpeed = 10.0F;


}
