/*
 * Shared gameplay enums, callback delegates, an audio playback interface and a login data struct,
 * all in the global namespace. Most enums have a 0 member named null, none or init. Several
 * numbered lists break the usual pattern with repeated values, out-of-order values or jumps, as
 * noted below. The delegates fix callback shapes: an untyped network data handler, and item
 * callbacks that receive an integer return code.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// bpt_null (0) and bpt_none (1) are separate values, so a test for the empty case has to choose
/// which one it means.
/// </summary>
public enum buffPropType : int
{
	bpt_null = 0,
	bpt_none = 1,
	bpt_life = 2,
	bpt_magic = 3,
	bpt_normalAttack = 4,
	bpt_skillAttack = 5,
	bpt_phyDefense = 6,
	bpt_magicDefense = 7,
	bpt_attactSpeed = 8,
	btp_moveSpeed = 9,
}

public enum channel_state : int
{
	cs_init = 0,
	cs_enter_ask = 1,
	cs_enter_ok = 2,
	cs_enter_error = 3,
}

public enum effect_impact_type : int
{
	eit_none = 0,
	eit_attack = 1,
}

/// <summary>
/// Values do not follow declaration order: braFroceStop (76) and braIdle (77) sit far above the 1
/// to 9 run of the other actions.
/// </summary>
public enum enuBaseRoleAction : int
{
	braNull = 0,
	braFroceStop = 76,
	braIdle = 77,
	braOrgAttack = 1,
	braHunter = 2,
	braAttack = 3,
	braMove = 4,
	braItem = 5,
	braSkill = 6,
	braDead = 7,
	braVictory = 8,
	braBorn = 9,
}

public enum enuXdBattleNumberSignStyle : int
{
	nullg = 0,
	addg = 1,
	subg = 2,
}

public delegate void handle_net_sysc_data(object data);

/// <summary>
/// ht_count has the same value as ht_wit (3), so the two compare equal, and Enum.ToString on 3 may
/// print either name.
/// </summary>
public enum heroType : int
{
	ht_none = 0,
	ht_strength = 1,
	ht_agile = 2,
	ht_wit = 3,
	ht_count = 3,
}

public enum hotOrDotType : int
{
	hdt_none = 0,
	hdt_hot = 1,
	hdt_dot = 2,
}

internal interface iAudioMgr
{
	void d2UIPlay(string strAudioName);
	void d2BGMPlay(string strAudioName);
	void d2BGMPause();
	void d2BGMResume();
	AudioController d2EffectPlay(string strAudioName, bool bLoop);
	void d3Play(string strAudioName, Transform pos);
}

/// <summary>
/// Values are assigned out of declaration order: shooter is 3 and wizard is 2. JI_count equals
/// JI_shooter (3), so those two cannot be told apart at runtime.
/// </summary>
public enum job_ID : int
{
	JI_none = 0,
	JI_fighter = 1,
	JI_shooter = 3,
	JI_wizard = 2,
	JI_cike = 4,
	JI_huwei = 5,
	JI_fuzhu = 6,
	JI_count = 3,
}

/// <summary>
/// This is a struct, so assigning it copies the four string references and the logsrv array
/// reference; two copies share one array.
/// </summary>
public struct json_login_data
{
	public string lastsrv;
	public string token;
	public string id;
	public string status;
	public string[] logsrv;
}

public delegate void modifyItemCallback(int returnCode, string uuid);

public enum monster_mission_type : int
{
	mmt_normal = 0,
	mmt_advanced = 1,
	mmt_elite = 2,
	mmt_supper = 3,
	mmt_supper2 = 4,
}

public delegate void packItemCallback(int returnCode, IDictionary netMsg, packItem pack);

public enum pd_type : int
{
	pd_world = 1,
	pd_gonghui = 2,
	pd_private = 3,
	pd_lb_normal = 4,
	pd_lb_super = 5,
}

public enum roleType : int
{
	RT_NONE = 0,
	RT_ROLE = 1,
	RT_BOSS = 2,
	RT_BABY = 3,
	RT_NORMAL_MONSTER = 4,
	RT_ELITE = 5,
	RT_BUILD = 6,
	RT_CAILIAO = 7,
}

public enum role_attack_type : int
{
	rat_none = 0,
	rat_naer = 1,
	rat_far = 2,
}

public enum role_race : int
{
	rr_none = 0,
	rr_human = 1,
	rr_orc = 2,
	rr_spirit = 3,
	rr_tianzai = 4,
	rr_emo = 5,
	rr_longzu = 6,
}

public enum shengXiaoType : int
{
	set_none = 0,
	set_normal = 1,
	set_phyDamage = 2,
	set_magicDamage = 3,
	set_realDamage = 4,
	set_lifeRec = 5,
	set_magicRec = 6,
}

public enum skillColdType : int
{
	None = 0,
	Launch = 1,
	Triggered = 2,
	Max = 3,
}

public enum skillEffectModel : int
{
	sem_none = 0,
	sem_immed = 1,
	sem_sustain = 2,
	sem_combo = 3,
}

public enum skillEffectTarget : int
{
	set_none = 0,
	set_me = 1,
	set_target = 2,
	set_enemy = 3,
	set_ours = 4,
	set_ours_hero = 5,
	set_All = 6,
}

public enum skillEffectType : int
{
	set_none = 0,
	set_onlyOne = 1,
	set_sustain = 2,
	set_diffuse = 3,
}

public enum skillSpeType : int
{
	sst_none = 0,
	sst_dash = 1,
	sst_blink = 2,
}

/// <summary>
/// stt_Self jumps to 8, leaving 6 and 7 unnamed.
/// </summary>
public enum skillTargetType : int
{
	stt_None = 0,
	stt_FriendTarget = 1,
	stt_EnemyTarget = 2,
	stt_FacingArea = 3,
	stt_AroundArea = 4,
	stt_GroundArea = 5,
	stt_Self = 8,
}

/// <summary>
/// sgt_count shares the value 2 with sgt_ult, the same pattern as ht_count in heroType.
/// </summary>
public enum skill_grow_type : int
{
	sgt_none = 0,
	sgt_normal = 1,
	sgt_ult = 2,
	sgt_count = 2,
}

public enum skill_pos : int
{
	sp_none = 0,
	sp_pos1 = 1,
	sp_pos2 = 2,
	sp_pos3 = 3,
	sp_pos4 = 4,
}

public enum speak_state : int
{
	ss_init = 0,
	ss_gate_ask = 1,
	ss_gate_ok = 2,
	ss_gate_error = 3,
	ss_query_ask = 4,
	ss_query_ok = 5,
	ss_query_error = 6,
}

public enum spellDirect : int
{
	sd_null = 0,
	sd_none = 1,
	sd_dir = 2,
	sd_target = 3,
}

public enum spellRange : int
{
	sr_none = 0,
	sr_single = 1,
	sr_fan = 2,
	sr_circle = 3,
	sr_rect = 4,
	sr_all = 5,
	sr_sputter = 6,
}

public enum spellType : int
{
	st_None = 0,
	st_Prompt = 1,
	st_Charge = 2,
	st_Guide = 3,
}

public enum spellWay : int
{
	sw_none = 0,
	sw_immed = 1,
	sw_lead = 2,
	sw_care = 3,
}

public enum users_type : int
{
	ut_app = 1,
	ut_db = 2,
	ut_bx = 3,
}

/// <summary>
/// Members run from 1 to 32 without gaps, then maxBuff000000 jumps to 1000; no member is 0.
/// </summary>
internal enum xdBufferCeHuaSort : int
{
	wudi = 1,
	zhongdu = 2,
	jiasuo = 3,
	yunxuan = 4,
	chenmo = 5,
	yinshen = 6,
	fanyin = 7,
	youbu = 8,
	chanrao = 9,
	bianyang = 10,
	shuimian = 11,
	gongjijinyong = 12,
	gongjiluokong = 13,
	chuifeng = 14,
	momian = 15,
	qihua = 16,
	jinhua = 17,
	mori = 18,
	jianhujia = 19,
	jiahujia = 20,
	jiangongsu = 21,
	jiagongsu = 22,
	jianyisu = 23,
	jiayisu = 24,
	jianyisugongsu = 25,
	jiayisugongsu = 26,
	gongjilgaibian = 27,
	zhiliao = 28,
	zhanhou = 29,
	mabi = 30,
	shangse = 31,
	shengqi = 32,
	maxBuff000000 = 1000,
}
