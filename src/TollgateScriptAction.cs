/*
 * Declares shared data types that have no behaviour of their own: a small class holding a point,
 * an up direction, a time and a u value, many enums with explicit numbers, three interfaces, a
 * class of integer constants and two delegates. Any code that stores, compares or casts these
 * types works with the numbers, so a member's value matters more than its name or where it sits in
 * the list. Several enums share number ranges with one another, and several have no zero member,
 * which affects default values and casts.
 */
using UnityEngine;

/// <summary>
/// Plain data holder with public fields and no checks, so callers may read or write any field at
/// any time.
/// </summary>
internal class TronTrailSection
{
    public Vector3 point;
    public Vector3 upDir;
    public float time;
    public float u;

    /// <summary>
    /// Leaves every field at its default: point and upDir are Vector3.zero, and time and u are 0.
    /// </summary>
    public TronTrailSection()
    {
    }

    /// <summary>
    /// Sets only point and time. upDir stays Vector3.zero and u stays 0 until a caller assigns
    /// them.
    /// </summary>
    public TronTrailSection(Vector3 p, float t)
    {
        point = p;
        time = t;
    }
}

public enum AIEvent
{
    None = 0,
    PlayerMove = 1,
    Hurted = 2,
    PlayerUseSkill = 3,
    ChaseTarget = 4,
    EnterSceneMove = 5,
    ExitSceneMove = 6,
    SkillLaunchOver = 7,
    BuffDisappear = 8,
}

/// <summary>
/// Max is 3, one past the last real member Long. The same one-past-the-end pattern appears in
/// BattleNumberStyle.maxValue, CampState.Error_Max, CareerType.Max, RaceType.Max, SkillType.Max and
/// RolePropID.rpMaxValue.
/// </summary>
public enum AttackType
{
    None = 0,
    Short = 1,
    Long = 2,
    Max = 3,
}

public enum AutoSelectType
{
    None = 0,
    Random = 1,
    Sequence = 2,
}

public enum BattleNumberStyle
{
    white = 0,
    red = 1,
    yellow = 2,
    green = 3,
    maxValue = 4,
}

/// <summary>
/// bpat_null (0) and bpat_none (1) are separate values, so a check against one does not match the
/// other.
/// </summary>
public enum BuffModifyType
{
    bpat_null = 0,
    bpat_none = 1,
    bpat_valueAdd = 2,
    bpat_valueSub = 3,
    bpat_percentAdd = 4,
    bpat_percentSub = 5,
}

public enum BuffType
{
    bt_none = 0,
    bt_Persistant = 1,
    bt_Once = 2,
    bt_Static = 3,
    bt_StaticTracePoint = 4,
    bt_StaticTraceRole = 5,
}

public enum CampState
{
    Neutral = 0,
    Alliance = 1,
    Against = 2,
    Error_Max = 3,
}

public enum CareerType
{
    None = 0,
    Tank = 1,
    Damage = 2,
    Healer = 3,
    BOSS = 4,
    Max = 5,
}

public enum ControlType
{
    None = 0,
    Limit = 1,
    /// <summary>
    /// UpLimit is 1000 even though it is listed between Limit (1) and Stun (2). The list order does
    /// not follow numeric order, so code that compares members numerically should not rely on the
    /// layout.
    /// </summary>
    UpLimit = 1000,
    Stun = 2,
    Silence = 3,
    CannotMove = 4,
    ImmunePhysicalDamage = 5,
    ImmuneMagicDamage = 6,
    ImmuneHitBack = 7,
    st_reflect_addBuff = 8,
    st_noControl = 9,
    st_hurtResist = 10,
    Invincible = 11,
    st_damage_up = 12,
    speedSlowDown = 13,
    st_stack = 14,
    st_sleep = 15,
    st_damage_immunization = 16,
    st_prop_add_onTime = 17,
    st_skill_noControl = 18,
    Blind = 19,
    Taunt = 20,
    bossStun = 21,
    st_changce_model = 22,
    st_reflect_attack = 23,
}

/// <summary>
/// There is no member with value 0, so default(Coordinate) and an unassigned field hold 0, which
/// matches no name here. The same holds for DamageType, EffectTarget, FxTarget, SceneType,
/// SkillPropID and TraceType.
/// </summary>
public enum Coordinate
{
    Local = 1,
    World = 2,
}

public enum DOTEffect
{
    dot_none = 0,
    dot_buff = 1,
    dot_phyDamage = 2,
    dot_magicDamage = 3,
    dot_realDamage = 4,
    dot_lifeRec = 5,
    dot_magicRec = 6,
}

public enum DamageJudgeType
{
    Normal = 0,
    Dodge = 1,
    Critical = 2,
    Immune = 3,
    Miss = 4,
    Absorb = 5,
}

/// <summary>
/// The values 1–9 and 20–25 match EffectType number for number, so a cast between the two keeps
/// meaning. A new member must keep that alignment or casts will map to the wrong kind.
/// </summary>
public enum DamageType
{
    Real = 1,
    Physical = 2,
    Heal = 3,
    Fire = 4,
    Ice = 5,
    Poison = 6,
    Electricity = 7,
    Sacred = 8,
    Shadow = 9,
    FireHeal = 20,
    IceHeal = 21,
    NatureHeal = 22,
    ElectronicHeal = 23,
    SacredHeal = 24,
    ShadowHeal = 25,
}

public enum EffectFunctionType
{
    None = 0,
    Direct = 1,
    Buff = 2,
    Additional = 3,
    Clear = 4,
    Replace = 5,
    OpenClose = 6,
    /// <summary>
    /// No member has value 7, so a cast from 7 gives an unnamed EffectFunctionType.
    /// </summary>
    Reborn = 8,
}

public enum EffectTarget
{
    /// <summary>
    /// All (3) equals Enemy | Partner (1 | 2) numerically, although the enum has no Flags
    /// attribute.
    /// </summary>
    Enemy = 1,
    Partner = 2,
    All = 3,
    Skill = 4,
    Effect = 5,
}

/// <summary>
/// Combines three ranges: 1–9 match DamageType, 10–19 match ShieldType and 20–25 match the heal
/// members of DamageType. The names do not always match: value 7 is Electronic here but Electricity
/// in DamageType, so conversion has to go by number, not by name.
/// </summary>
public enum EffectType
{
    Null = 0,
    Real = 1,
    Physical = 2,
    Heal = 3,
    Fire = 4,
    Ice = 5,
    Poison = 6,
    Electronic = 7,
    Sacred = 8,
    Shadow = 9,
    MagicShield = 10,
    PhysicalShield = 11,
    FireShield = 12,
    IceShield = 13,
    PoisonShield = 14,
    ElectricityShield = 15,
    SacredShield = 16,
    ShadowShield = 17,
    RealShield = 18,
    AllShield = 19,
    FireHeal = 20,
    IceHeal = 21,
    NatureHeal = 22,
    ElectronicHeal = 23,
    SacredHeal = 24,
    ShadowHeal = 25,
}

/// <summary>
/// Takes a single string and returns nothing. It is declared in the global namespace, outside any
/// namespace block.
/// </summary>
public delegate void EventHandler(string str);

public enum FxTarget
{
    Self = 1,
    Target = 2,
    TargetPoint = 3,
}

public enum GameMode
{
    Normal = 0,
    Replay = 1,
    Record = 2,
}

public enum GoodBadType
{
    None = 0,
    Good = 1,
    Bad = 2,
}

public enum GuideStep
{
    None = 0,
    Step1 = 1,
    Step2 = 2,
    Step3 = 3,
    Step4 = 4,
    Step5 = 5,
    Step6 = 6,
    Step7 = 7,
    Step8 = 8,
    Step9 = 9,
    Step10 = 10,
    Step11 = 11,
    Step12 = 12,
    Step13 = 13,
    Step14 = 14,
    Step15 = 15,
    Step16 = 16,
    Step17 = 17,
}

/// <summary>
/// Takes the frame number as a uint, so an implementer receives only non-negative counts.
/// </summary>
public interface IFrame
{
    void LogicUpdate(uint frameNum);
}

public interface IGameModel
{
    string Data { get; set; }
}

/// <summary>
/// Declares no state, only signatures. ProcessEnemyDead and both Get methods return int,
/// ResetDeadEnemyNum and DoWhenSceneInit take no arguments, and ProcessEnemyDead is the only method
/// that receives a RoleLogic.
/// </summary>
public interface ITollgate
{
    int ProcessEnemyDead(RoleLogic role);
    void ResetDeadEnemyNum();
    int GetDeadEnemyNum();
    void DoWhenSceneInit();
    void DoUpdateWhenFight();
    int GetRefreshEnemyNum();
}

public enum MoveEffect
{
    sse_none = 0,
    HitFlyBack = 1,
    HitFlyBackDown = 2,
    HitFlyUp = 3,
    MoveForward = 4,
    JumpForward = 5,
    HitBack = 6,
    BackStab = 7,
    HitDown = 8,
    Drag = 9,
    Blink = 10,
    ForwardMoveForward = 11,
    JumpForwardOnTime = 12,
    userFree = 13,
}

public enum MoveType
{
    None = 0,
    Vertical = 1,
    Curve = 2,
    OnTime = 3,
}

/// <summary>
/// Integer constants rather than an enum, so they mix freely with plain ints. The numbers are
/// distinct but not consecutive: 3 and 14 through 23 are absent, and a new constant should take a
/// number that is not already in use.
/// </summary>
public static class MsgTypes
{
    public const int MSG_ENTERROOM_REQ = 1;
    public const int MSG_READY_REQ = 2;
    public const int MSG_PLAYERINFO_NOTICE = 4;
    public const int MSG_GAMESTART_NOTICE = 5;
    public const int MSG_FIGHTSTART_NOTICE = 6;
    public const int MSG_PLAYERMOVE_REQ = 7;
    public const int MSG_CHASETARGET_REQ = 8;
    public const int MSG_USESKILL_REQ = 9;
    public const int MSG_PUTROLE_REQ = 10;
    public const int MSG_ALLFIRE_REQ = 11;
    public const int MSG_AUTOSKILL_REQ = 12;
    public const int MSG_BEGINACTIONOVER_REQ = 13;
    public const int MSG_TURNPACKAGE_TOSERVER = 24;
    public const int MSG_TURNPACKAGE_TOCLIENT = 25;
}

public enum OnceBuffDisappearCondition
{
    None = 0,
    AfterHurded = 1,
}

public enum ParameterType_
{
    ParameterType_Null = 0,
    Num = 1,
    Percentage = 2,
    SomeId = 3,
}

public enum RFCGroup
{
    None = 0,
    UIReset = 1,
    UIHide = 2,
    UIShow = 3,
}

public enum RaceType
{
    None = 0,
    Human = 1,
    Elf = 2,
    Devil = 3,
    Undead = 4,
    Goblin = 5,
    Spider = 6,
    Plants = 7,
    Orc = 8,
    Element = 9,
    Machine = 10,
    Monster = 11,
    Wolf = 12,
    Bat = 13,
    DFTower = 14,
    Max = 15,
}

public enum RoleAnimationEnum
{
    Root = 0,
    Run = 1,
    Attack = 2,
    ExRoot = 3,
    Death = 4,
    Empty = 5,
    spcAct = 6,
    Dizzy = 7,
    Skill = 8,
    Hit = 9,
}

/// <summary>
/// The numbers have gaps (for example 4–7, 12, 20–21, 23 and 25–33), so rpMaxValue (81) is larger
/// than the count of members. Code that walks 0..rpMaxValue will pass through values that have no
/// name.
/// </summary>
public enum RolePropID
{
    rpNull = 0,
    rpHealth = 1,
    rpHealthRecv = 2,
    rpReborn = 3,
    rpWalkSpeed = 8,
    rpPhysicalStrikePercent = 9,
    rpMagicStrikePercent = 10,
    rpAttack = 11,
    rpAttackSpeed = 13,
    rpCritDamageAddPercent = 14,
    rpCritRate = 15,
    rpPhysicDefence = 16,
    rpMagicDefense = 17,
    rpDodgeRate = 18,
    rpHealthStealPre = 19,
    rpLevel = 22,
    rpAttackView = 24,
    rpHealthRecvPre = 34,
    rpSkillCDReducePre = 36,
    rpTenacity = 40,
    rpHealingAddition = 41,
    rpHealedAddition = 42,
    rpFireResistance = 43,
    rpIceResistance = 44,
    rpPoisonResistance = 45,
    rpElectronicResistance = 46,
    rpSacredResistance = 47,
    rpShadowResistance = 48,
    rpCriticalRateDefence = 51,
    rpExtraDamage = 52,
    rpMagicDamageModify = 53,
    rpPhysicalDamageModify = 54,
    rpFireDamageModify = 55,
    rpIceDamageModify = 56,
    rpPoisonDamageModify = 57,
    rpElectricityDamageModify = 58,
    rpSacredDamageModify = 59,
    rpShadowDamageModify = 60,
    rpAllDamageModify = 61,
    rpCritDamageModify = 62,
    rpFireExtraDamage = 63,
    rpIceExtraDamage = 64,
    rpPoisonExtraDamage = 65,
    rpElectronicExtraDamage = 66,
    rpSacredExtraDamage = 67,
    rpShadowExtraDamage = 68,
    rpPhysicalExtraDamage = 69,
    rpRealExtraDamage = 70,
    rpFireDamageAdd = 71,
    rpIceDamageAdd = 72,
    rpPoisonDamageAdd = 73,
    rpElectricityDamageAdd = 74,
    rpSacredDamageAdd = 75,
    rpShadowDamageAdd = 76,
    rpAllDamageAdd = 77,
    rpPvpBossHealth = 78,
    rpSkillTypeAutoDamageModify = 79,
    rpSkillTypeActiveDamageModify = 80,
    rpMaxValue = 81,
}

public enum RoleType
{
    None = 0,
    Monster = 1,
    Boss = 2,
    Partner = 3,
    Elite = 4,
    Scout = 5,
}

public enum SceneType
{
    Normal = 1,
    Boss = 2,
    Movie = 3,
    BigBoss = 4,
}

/// <summary>
/// None is 0 and the shield members then start at 10, which matches the shield range of EffectType
/// so casts between the two line up.
/// </summary>
public enum ShieldType
{
    None = 0,
    MagicShield = 10,
    PhysicalShield = 11,
    FireShield = 12,
    IceShield = 13,
    PoisonShield = 14,
    ElectricityShield = 15,
    SacredShield = 16,
    ShadowShield = 17,
    RealShield = 18,
    AllShield = 19,
}

public enum SkillCastMode
{
    None = 0,
    Prompt = 1,
    Charge = 2,
    Guide = 3,
}

public enum SkillPropID
{
    CastRange = 1,
}

public enum SkillState
{
    /// <summary>
    /// The list order is not numeric order: SelectingTarget is 6, Launched is 5 and Casting is 2. A
    /// comparison such as "state greater than Casting" follows the numbers, not the order shown.
    /// </summary>
    Null = 0,
    Selected = 1,
    SelectingTarget = 6,
    Launched = 5,
    Charging = 7,
    Casting = 2,
    Guiding = 8,
    Triggered = 3,
    Over = 4,
}

public enum SkillTargetType
{
    None = 0,
    FriendTarget = 1,
    EnemyTarget = 2,
    FacingArea = 3,
    AroundArea = 4,
    GroundArea = 5,
    AllFriend = 6,
    AllEnemy = 7,
    Self = 8,
    All = 9,
    DIYSingleTarget = 10,
    DIYAll = 11,
    AllKinds = 12,
}

public enum SkillType
{
    Null = 0,
    Auto = 1,
    Active = 2,
    Trigger = 3,
    Aura = 4,
    Strengthen = 5,
    TollgateScript = 6,
    Max = 7,
}

public enum TalentType
{
    None = 0,
    Physical = 1,
    Ice = 2,
    Fire = 3,
    Natural = 4,
    Sacred = 5,
    Shadow = 6,
}

public enum TollgateType
{
    Normal = 0,
    NormalActivity = 1,
    BattleField = 2,
    MiningArea = 3,
    MiningAreaActivity = 4,
    Boss = 5,
    BossActivity = 6,
    ClimbTower = 7,
    Test = 8,
    PVP = 9,
    Guide = 10,
    PVPHunting = 11,
}

public enum TraceType
{
    TraceRole = 1,
    TracePoint = 2,
    TraceSkillPoint = 3,
}

public enum TriggerPoint
{
    /// <summary>
    /// RoleBeforeHitted (3) is listed first but has the highest value. RoleHitted is 1 and RoleDead
    /// is 2.
    /// </summary>
    Null = 0,
    RoleBeforeHitted = 3,
    RoleHitted = 1,
    RoleDead = 2,
}

public enum UseSkillCondition_
{
    /// <summary>
    /// NeverHappen is -1, below ConditionNull, so default(UseSkillCondition_) is ConditionNull and
    /// not NeverHappen.
    /// </summary>
    NeverHappen = -1,
    ConditionNull = 0,
    TargetLifeAbove = 1,
    TargetLifeBelow = 2,
    MyLifeAbove = 3,
    MyLifeBelow = 4,
    AnyFriendLifeAbove = 5,
    AnyFriendLifeBelow = 6,
    TargetDisAbove = 7,
    TargetDisBelow = 8,
    TargetRangeEnemyAbove = 9,
    TargetRangeEnemyBelow = 10,
    MyRangeEnemyAbove = 11,
    MyRangeEnemyBelow = 12,
    TargetHasDebuff = 13,
    MeHasDebuff = 14,
    TargetCareerIs = 15,
    MeCareerIs = 16,
    TargetAttackType = 17,
    MeAttackType = 18,
    TargetIsTa = 19,
    TargetInRange = 20,
    TargetOutRange = 21,
    SelfHurted = 22,
    TargetHitted = 23,
    FindHighestPropertyEnemy = 24,
    FindLowestPropertyEnemy = 25,
    FindHighestPropertyPartner = 26,
    FindLowestPropertyPartner = 27,
    FindPartnerLifeBelow = 28,
    FindEnemyLifeBelow = 29,
    EnemyDead = 30,
    PartnerDead = 31,
    SkillBeginCast = 32,
    SelfBeforeHurted = 33,
    TargetBeforeHurted = 34,
    SelfDead = 35,
    FindPartnerHasBuff = 36,
    FindEnemyHasBuff = 37,
    FindRandomEnemy = 38,
    SelfDamaged = 39,
    TargetHittedByAutoSkill = 40,
    SelfHittedByAutoSkill = 41,
    MyRangePartnerAbove = 42,
    MyRangePartnerBelow = 43,
    FindLowestHealthPercentCamper = 44,
    FindLowestHealthPercentEnemy = 45,
    TargetRangePartnerAbove = 46,
    TargetRangePartnerBelow = 47,
    FindMostCampRolesAroundPartner = 48,
    FindMostCampRolesAroundEnemy = 49,
}

public enum WalkType
{
    None = 0,
    NormalMove = 1,
    ForceMove = 2,
    JustRotate = 3,
}

public enum ZoneObjectType
{
    /// <summary>
    /// None is -1, so default(ZoneObjectType) and an unassigned field are RoleObject_SS (0), not
    /// None. None has to be set explicitly.
    /// </summary>
    None = -1,
    RoleObject_SS = 0,
    RoleObject_S = 1,
    RoleObject_M = 2,
    RoleObject_L = 3,
    RoleObject_XL = 4,
    MapFx = 5,
    Obstacle = 6,
}

public enum artEffectType
{
    aet_none = 0,
    aet_camera_shake = 1,
    aet_role_scale = 2,
    aet_change_material_tex = 3,
    aet_change_material_color = 4,
    aet_play_fx = 5,
    aet_play_model_anim = 6,
    aet_show_model = 7,
    aet_play_fx_nobind = 8,
    aet_transparent = 9,
}

public enum babyState
{
    baby_not_employ = 0,
    baby_rest = 1,
    baby_fight = 2,
}

public enum biologyType
{
    BT_NONE = 0,
    BT_MINE = 1,
    BT_MONSTER = 2,
    BT_BABY = 3,
}

public enum bsConfigTableId
{
    /// <summary>
    /// Values are not consecutive: 2, 18 and 21–24 are absent.
    /// </summary>
    ci_none = 0,
    ci_call = 1,
    ci_born_pos = 3,
    ci_shilian = 4,
    ci_zhanchangReward = 5,
    ci_version = 6,
    ci_buy = 7,
    ci_New_Leader = 8,
    ci_mine = 9,
    ci_paiqian = 10,
    ci_zhujueBabyOpen = 11,
    ci_pata_rank_jl = 12,
    ci_so_rank_jl = 13,
    ci_so_ls_jl = 14,
    ci_baby_star = 15,
    ci_saodan = 16,
    ci_supercall = 17,
    ci_union = 19,
    ci_store = 20,
    ci_fuwen = 25,
    ci_shengqi = 26,
    ci_pvpmap = 27,
}

/// <summary>
/// Receives a string, an int and a second string in that order. It returns nothing, so any result
/// has to be passed back through the arguments or side effects.
/// </summary>
public delegate void bsRequestCallback(string netReturnBuff, int errorID, string errInfo);

/// <summary>
/// Only 0 and 3 are named. Values 1 and 2 fall between bsbiHealth and bsbiMax without names.
/// </summary>
public enum bsbi_type
{
    bsbiHealth = 0,
    bsbiMax = 3,
}
