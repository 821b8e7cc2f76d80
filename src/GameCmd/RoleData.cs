/*
 * Defines enumerations for the protobuf-net contract layer: kinds of make operations, a block of
 * numeric constants, login stages, mail state and kind, per-map bit flags, and money-safe
 * categories. Each type carries a ProtoContract name, and each member carries a ProtoEnum
 * attribute whose Name and Value repeat the C# member's own name and number. protobuf-net writes
 * the numeric Value when it encodes an enum, not the name. Changing any member's number therefore
 * breaks compatibility with data encoded under the old numbers. Renaming only the C# identifier
 * leaves the encoded bytes unchanged. The types hold values only: there are no methods and no
 * shared state.
 */
using ProtoBuf;

namespace GameCmd
{
	/// <summary>
	/// The numbers are not contiguous, because 3, 4, 15 and 32 have no member. Code that loops from
	/// 0 up to MakeType_Equip_Max, or indexes an array by these values, meets numbers that match no
	/// name.
	/// </summary>
	[ProtoContract(Name = @"EnumMakeType")]
	public enum EnumMakeType
	{
			
		[ProtoEnum(Name = @"MakeType_Bind", Value = 0)]
		MakeType_Bind = 0,
			
		[ProtoEnum(Name = @"MakeType_EquipStarUp", Value = 1)]
		MakeType_EquipStarUp = 1,
			
		[ProtoEnum(Name = @"MakeType_Compose", Value = 2)]
		MakeType_Compose = 2,
			
		/// <summary>
		/// MakeType_Hole starts at 5 right after MakeType_Compose at 2. Casting 3 or 4 to
		/// EnumMakeType gives a value that Enum.IsDefined reports as undefined.
		/// </summary>
		[ProtoEnum(Name = @"MakeType_Hole", Value = 5)]
		MakeType_Hole = 5,
			
		[ProtoEnum(Name = @"MakeType_Inlay", Value = 6)]
		MakeType_Inlay = 6,
			
		[ProtoEnum(Name = @"MakeType_HoleColor", Value = 7)]
		MakeType_HoleColor = 7,
			
		[ProtoEnum(Name = @"MakeType_ActiveAttr", Value = 8)]
		MakeType_ActiveAttr = 8,
			
		[ProtoEnum(Name = @"MakeType_ArmyEquip", Value = 9)]
		MakeType_ArmyEquip = 9,
			
		[ProtoEnum(Name = @"MakeType_Converter", Value = 10)]
		MakeType_Converter = 10,
			
		[ProtoEnum(Name = @"MakeType_Judge", Value = 11)]
		MakeType_Judge = 11,
			
		[ProtoEnum(Name = @"MakeType_DemonUpgrade", Value = 12)]
		MakeType_DemonUpgrade = 12,
			
		[ProtoEnum(Name = @"MakeType_LifeEquip", Value = 13)]
		MakeType_LifeEquip = 13,
			
		[ProtoEnum(Name = @"MakeType_Inlay_Suit", Value = 14)]
		MakeType_Inlay_Suit = 14,
			
		/// <summary>
		/// The numbering jumps from 14 to 16, so 15 has no member.
		/// </summary>
		[ProtoEnum(Name = @"MakeType_ColorEquip", Value = 16)]
		MakeType_ColorEquip = 16,
			
		[ProtoEnum(Name = @"MakeType_EquipCompose", Value = 17)]
		MakeType_EquipCompose = 17,
			
		[ProtoEnum(Name = @"MakeType_FIVE", Value = 18)]
		MakeType_FIVE = 18,
			
		[ProtoEnum(Name = @"MakeType_BaseAttr", Value = 19)]
		MakeType_BaseAttr = 19,
			
		[ProtoEnum(Name = @"MakeType_BindAttr", Value = 20)]
		MakeType_BindAttr = 20,
			
		[ProtoEnum(Name = @"MakeType_EquipLevelUp", Value = 21)]
		MakeType_EquipLevelUp = 21,
			
		[ProtoEnum(Name = @"MakeType_ClearStone", Value = 22)]
		MakeType_ClearStone = 22,
			
		[ProtoEnum(Name = @"MakeType_Drawing", Value = 23)]
		MakeType_Drawing = 23,
			
		[ProtoEnum(Name = @"MakeType_EquipSoul", Value = 24)]
		MakeType_EquipSoul = 24,
			
		[ProtoEnum(Name = @"MakeType_HorseCompse", Value = 25)]
		MakeType_HorseCompse = 25,
			
		[ProtoEnum(Name = @"MakeType_SuiteEquip", Value = 26)]
		MakeType_SuiteEquip = 26,
			
		[ProtoEnum(Name = @"MakeType_HorseRefine", Value = 27)]
		MakeType_HorseRefine = 27,
			
		[ProtoEnum(Name = @"MakeType_HorseUpGrade", Value = 28)]
		MakeType_HorseUpGrade = 28,
			
		[ProtoEnum(Name = @"MakeType_EquipFeed", Value = 29)]
		MakeType_EquipFeed = 29,
			
		[ProtoEnum(Name = @"MakeType_EquipSoulChange", Value = 30)]
		MakeType_EquipSoulChange = 30,
			
		[ProtoEnum(Name = @"MakeType_EquipModelChange", Value = 31)]
		MakeType_EquipModelChange = 31,
			
		/// <summary>
		/// The numbering jumps from 31 to 33, so 32 has no member.
		/// </summary>
		[ProtoEnum(Name = @"MakeType_ClearStone_Suit", Value = 33)]
		MakeType_ClearStone_Suit = 33,
			
		[ProtoEnum(Name = @"MakeType_LeachStar", Value = 34)]
		MakeType_LeachStar = 34,
			
		[ProtoEnum(Name = @"MakeType_MakeName", Value = 35)]
		MakeType_MakeName = 35,
			
		[ProtoEnum(Name = @"MakeType_HorseSoulCompose", Value = 36)]
		MakeType_HorseSoulCompose = 36,
			
		[ProtoEnum(Name = @"MakeType_HorseCompose", Value = 37)]
		MakeType_HorseCompose = 37,
			
		[ProtoEnum(Name = @"MakeType_WingRefine", Value = 38)]
		MakeType_WingRefine = 38,
			
		[ProtoEnum(Name = @"MakeType_WingUpGrade", Value = 39)]
		MakeType_WingUpGrade = 39,
			
		[ProtoEnum(Name = @"MakeType_WingSpirit", Value = 40)]
		MakeType_WingSpirit = 40,
			
		[ProtoEnum(Name = @"MakeType_WingRecast", Value = 41)]
		MakeType_WingRecast = 41,
			
		[ProtoEnum(Name = @"MakeType_WingInlay", Value = 42)]
		MakeType_WingInlay = 42,
			
		[ProtoEnum(Name = @"MakeType_WingClear", Value = 43)]
		MakeType_WingClear = 43,
			
		[ProtoEnum(Name = @"MakeType_WingChangeModel", Value = 44)]
		MakeType_WingChangeModel = 44,
			
		[ProtoEnum(Name = @"MakeType_EquipBrand", Value = 45)]
		MakeType_EquipBrand = 45,
			
		[ProtoEnum(Name = @"MakeType_EquipStarUpWish", Value = 46)]
		MakeType_EquipStarUpWish = 46,
			
		[ProtoEnum(Name = @"MakeType_EquipCancelModel", Value = 47)]
		MakeType_EquipCancelModel = 47,
			
		[ProtoEnum(Name = @"MakeType_DemonExpBall", Value = 48)]
		MakeType_DemonExpBall = 48,
			
		[ProtoEnum(Name = @"MakeType_DemonZ", Value = 49)]
		MakeType_DemonZ = 49,
			
		[ProtoEnum(Name = @"MakeType_DemonSeal", Value = 50)]
		MakeType_DemonSeal = 50,
			
		[ProtoEnum(Name = @"MakeType_DemonSkillLeach", Value = 51)]
		MakeType_DemonSkillLeach = 51,
			
		[ProtoEnum(Name = @"MakeType_DemonSkillCardCompose", Value = 52)]
		MakeType_DemonSkillCardCompose = 52,
			
		[ProtoEnum(Name = @"MakeType_DemonSkillForget", Value = 53)]
		MakeType_DemonSkillForget = 53,
			
		[ProtoEnum(Name = @"MakeType_DemonSkillStudy", Value = 54)]
		MakeType_DemonSkillStudy = 54,
			
		[ProtoEnum(Name = @"MakeType_DemonRelive", Value = 55)]
		MakeType_DemonRelive = 55,
			
		[ProtoEnum(Name = @"MakeType_DemonSingleBreed", Value = 56)]
		MakeType_DemonSingleBreed = 56,
			
		[ProtoEnum(Name = @"MakeType_DemonModelChange", Value = 57)]
		MakeType_DemonModelChange = 57,
			
		[ProtoEnum(Name = @"MakeType_DemonCancelModel", Value = 58)]
		MakeType_DemonCancelModel = 58,
			
		[ProtoEnum(Name = @"MakeType_DemonInviteBreed", Value = 59)]
		MakeType_DemonInviteBreed = 59,
			
		[ProtoEnum(Name = @"MakeType_SacredStoneCreate", Value = 60)]
		MakeType_SacredStoneCreate = 60,
			
		[ProtoEnum(Name = @"MakeType_SacredStoneLevelup", Value = 61)]
		MakeType_SacredStoneLevelup = 61,
			
		[ProtoEnum(Name = @"MakeType_UnsealingSoul", Value = 62)]
		MakeType_UnsealingSoul = 62,
			
		[ProtoEnum(Name = @"MakeType_CancelUnsealing", Value = 63)]
		MakeType_CancelUnsealing = 63,
			
		[ProtoEnum(Name = @"MakeType_UpgradeUnsealing", Value = 64)]
		MakeType_UpgradeUnsealing = 64,
			
		[ProtoEnum(Name = @"MakeType_HorseSmelting", Value = 65)]
		MakeType_HorseSmelting = 65,
			
		[ProtoEnum(Name = @"MakeType_EquipSmelting", Value = 66)]
		MakeType_EquipSmelting = 66,
			
		[ProtoEnum(Name = @"MakeType_HorseFeed", Value = 67)]
		MakeType_HorseFeed = 67,
			
		[ProtoEnum(Name = @"MakeType_HorseLevelup", Value = 68)]
		MakeType_HorseLevelup = 68,
			
		[ProtoEnum(Name = @"MakeType_WeaponLevelup", Value = 69)]
		MakeType_WeaponLevelup = 69,
			
		[ProtoEnum(Name = @"MakeType_SuiteRepair", Value = 70)]
		MakeType_SuiteRepair = 70,
			
		[ProtoEnum(Name = @"MakeType_WingSoulUpgrade", Value = 71)]
		MakeType_WingSoulUpgrade = 71,
			
		[ProtoEnum(Name = @"MakeType_HorseEquipInlay", Value = 72)]
		MakeType_HorseEquipInlay = 72,
			
		[ProtoEnum(Name = @"MakeType_HorseEquipClear", Value = 73)]
		MakeType_HorseEquipClear = 73,
			
		[ProtoEnum(Name = @"MakeType_Awake_Soul", Value = 74)]
		MakeType_Awake_Soul = 74,
			
		[ProtoEnum(Name = @"MakeType_Swallow_Soul", Value = 75)]
		MakeType_Swallow_Soul = 75,
			
		[ProtoEnum(Name = @"MakeType_Demon_Devour", Value = 76)]
		MakeType_Demon_Devour = 76,
			
		[ProtoEnum(Name = @"MakeType_Swallow_Soul_Clear", Value = 77)]
		MakeType_Swallow_Soul_Clear = 77,
			
		[ProtoEnum(Name = @"MakeType_Swallow_Soul_Cancel", Value = 78)]
		MakeType_Swallow_Soul_Cancel = 78,
			
		[ProtoEnum(Name = @"MakeType_Property_Judge", Value = 79)]
		MakeType_Property_Judge = 79,
			
		[ProtoEnum(Name = @"MakeType_Shenbing_Build", Value = 80)]
		MakeType_Shenbing_Build = 80,
			
		[ProtoEnum(Name = @"MakeType_Equip_Strengthen", Value = 81)]
		MakeType_Equip_Strengthen = 81,
			
		[ProtoEnum(Name = @"MakeType_Horse_Upgrade", Value = 82)]
		MakeType_Horse_Upgrade = 82,
			
		[ProtoEnum(Name = @"MakeType_Horse_Inherit", Value = 83)]
		MakeType_Horse_Inherit = 83,
			
		[ProtoEnum(Name = @"MakeType_Horse_SkinInherit", Value = 84)]
		MakeType_Horse_SkinInherit = 84,
			
		[ProtoEnum(Name = @"MakeType_Horse_KingDisplay", Value = 85)]
		MakeType_Horse_KingDisplay = 85,
			
		[ProtoEnum(Name = @"MakeType_StoneAdvanced", Value = 86)]
		MakeType_StoneAdvanced = 86,
			
		/// <summary>
		/// MakeType_Equip_Max is 87, the highest value, one above MakeType_StoneAdvanced at 86.
		/// Because of the four gaps, only 83 other members exist below it, so a count taken from 87
		/// overstates the named operations by four.
		/// </summary>
		[ProtoEnum(Name = @"MakeType_Equip_Max", Value = 87)]
		MakeType_Equip_Max = 87
	}
	
	/// <summary>
	/// Unrelated numeric constants are grouped in one enum so they pass through the same
	/// protobuf-net contract. Several members share a value: 16 for both screen grid sizes,
	/// MAX_MOVE_STEP and DEFAULT_MAX_RADIUS, and 1 for ENABLE_PATH_REUSE and TILE_SOLID_BLOCK. C#
	/// allows this, but ToString or Enum.GetName on a shared value may return any one of the names
	/// that hold it.
	/// </summary>
	[ProtoContract(Name = @"GameCmdConst")]
	public enum GameCmdConst
	{
			
		[ProtoEnum(Name = @"MAX_CHARINFO", Value = 5)]
		MAX_CHARINFO = 5,
			
		[ProtoEnum(Name = @"DEFAULT_MAC", Value = 139161)]
		DEFAULT_MAC = 139161,
			
		[ProtoEnum(Name = @"MAX_TEAMMEMBERSIZE", Value = 4)]
		MAX_TEAMMEMBERSIZE = 4,
			
		/// <summary>
		/// Width and height are both 16, so one grid block spans 16 × 16 = 256 positions in
		/// whatever unit the caller applies.
		/// </summary>
		[ProtoEnum(Name = @"SCREEN_GRID_WIDTH", Value = 16)]
		SCREEN_GRID_WIDTH = 16,
			
		[ProtoEnum(Name = @"SCREEN_GRID_HEIGHT", Value = 16)]
		SCREEN_GRID_HEIGHT = 16,
			
		[ProtoEnum(Name = @"SMALL_POS_OFFSET", Value = 100)]
		SMALL_POS_OFFSET = 100,
			
		[ProtoEnum(Name = @"MAX_MOVE_STEP", Value = 16)]
		MAX_MOVE_STEP = 16,
			
		/// <summary>
		/// 100000000 fits easily in a 32-bit int. Even two maximal amounts added together give
		/// 200000000, well below Int32.MaxValue of 2147483647.
		/// </summary>
		[ProtoEnum(Name = @"MAX_MONEY_NUM", Value = 100000000)]
		MAX_MONEY_NUM = 100000000,
			
		[ProtoEnum(Name = @"DEFAULT_MAX_RADIUS", Value = 16)]
		DEFAULT_MAX_RADIUS = 16,
			
		[ProtoEnum(Name = @"ENABLE_PATH_REUSE", Value = 1)]
		ENABLE_PATH_REUSE = 1,
			
		/// <summary>
		/// The four TILE_ members are distinct powers of two (1, 2, 4, 8), so they can be OR-ed
		/// into one mask and tested separately. For example, 1 | 8 = 9 carries the solid and object
		/// bits, and 9 &amp; 2 is 0, so the fly bit is clear.
		/// </summary>
		[ProtoEnum(Name = @"TILE_SOLID_BLOCK", Value = 1)]
		TILE_SOLID_BLOCK = 1,
			
		[ProtoEnum(Name = @"TILE_FLY_BLOCK", Value = 2)]
		TILE_FLY_BLOCK = 2,
			
		[ProtoEnum(Name = @"TILE_ENTRY_BLOCK", Value = 4)]
		TILE_ENTRY_BLOCK = 4,
			
		[ProtoEnum(Name = @"TILE_OBJECT_BLOCK", Value = 8)]
		TILE_OBJECT_BLOCK = 8
	}
	
	/// <summary>
	/// Values run consecutively from LOGIN_NONE at 0 to LOGIN_DONE at 6 in declaration order.
	/// default(LoginStep) is LOGIN_NONE because that member holds 0.
	/// </summary>
	[ProtoContract(Name = @"LoginStep")]
	public enum LoginStep
	{
			
		[ProtoEnum(Name = @"LOGIN_NONE", Value = 0)]
		LOGIN_NONE = 0,
			
		[ProtoEnum(Name = @"LOGIN_GATEWAY", Value = 1)]
		LOGIN_GATEWAY = 1,
			
		[ProtoEnum(Name = @"LOGIN_SESSION", Value = 2)]
		LOGIN_SESSION = 2,
			
		[ProtoEnum(Name = @"LOGIN_SUPER", Value = 3)]
		LOGIN_SUPER = 3,
			
		[ProtoEnum(Name = @"LOGIN_RECORD", Value = 4)]
		LOGIN_RECORD = 4,
			
		[ProtoEnum(Name = @"LOGIN_SCENE", Value = 5)]
		LOGIN_SCENE = 5,
			
		[ProtoEnum(Name = @"LOGIN_DONE", Value = 6)]
		LOGIN_DONE = 6
	}
	
	/// <summary>
	/// MailState_New is 0, so it is the value of default(MailState) and of any MailState field that
	/// was never assigned.
	/// </summary>
	[ProtoContract(Name = @"MailState")]
	public enum MailState
	{
			
		[ProtoEnum(Name = @"MailState_New", Value = 0)]
		MailState_New = 0,
			
		[ProtoEnum(Name = @"MailState_Read", Value = 1)]
		MailState_Read = 1,
			
		[ProtoEnum(Name = @"MailState_Get", Value = 2)]
		MailState_Get = 2
	}
	
	/// <summary>
	/// MailType_Sys holds 0, so default(MailType) yields it.
	/// </summary>
	[ProtoContract(Name = @"MailType")]
	public enum MailType
	{
			
		[ProtoEnum(Name = @"MailType_Sys", Value = 0)]
		MailType_Sys = 0,
			
		[ProtoEnum(Name = @"MailType_Normal", Value = 1)]
		MailType_Normal = 1,
			
		[ProtoEnum(Name = @"MailType_Return", Value = 2)]
		MailType_Return = 2
	}
	
	/// <summary>
	/// Each member is a distinct power of two from 1 to 1024, eleven bits in all, so a map's
	/// functions can be stored as one integer mask. All eleven together give 2047, and a mask of 18
	/// (16 | 2) holds MapFunction_City and MapFunction_NoRide. The enum has no Flags attribute, so
	/// ToString on a combined value such as 18 prints the number rather than member names.
	/// </summary>
	[ProtoContract(Name = @"MapFunction")]
	public enum MapFunction
	{
			
		[ProtoEnum(Name = @"MapFunction_Dive", Value = 1)]
		MapFunction_Dive = 1,
			
		[ProtoEnum(Name = @"MapFunction_NoRide", Value = 2)]
		MapFunction_NoRide = 2,
			
		[ProtoEnum(Name = @"MapFunction_NoScroll", Value = 4)]
		MapFunction_NoScroll = 4,
			
		[ProtoEnum(Name = @"MapFunction_NoGuard", Value = 8)]
		MapFunction_NoGuard = 8,
			
		[ProtoEnum(Name = @"MapFunction_City", Value = 16)]
		MapFunction_City = 16,
			
		[ProtoEnum(Name = @"MapFunction_NoArmyEquip", Value = 32)]
		MapFunction_NoArmyEquip = 32,
			
		[ProtoEnum(Name = @"MapFunction_NoCorpsEquip", Value = 64)]
		MapFunction_NoCorpsEquip = 64,
			
		[ProtoEnum(Name = @"MapFunction_NoTeamCancel", Value = 128)]
		MapFunction_NoTeamCancel = 128,
			
		[ProtoEnum(Name = @"MapFunction_NoPull", Value = 256)]
		MapFunction_NoPull = 256,
			
		[ProtoEnum(Name = @"MapFunction_NoCountryName", Value = 512)]
		MapFunction_NoCountryName = 512,
			
		/// <summary>
		/// MapFunction_NoPeace at 1024 is bit 10, the highest flag defined here.
		/// </summary>
		[ProtoEnum(Name = @"MapFunction_NoPeace", Value = 1024)]
		MapFunction_NoPeace = 1024
	}
	
	/// <summary>
	/// Values run from 0 through 11 with no gaps, and MoneySafeType_Max comes last.
	/// </summary>
	[ProtoContract(Name = @"MoneySafeType")]
	public enum MoneySafeType
	{
			
		[ProtoEnum(Name = @"MoneySafeType_Auction", Value = 0)]
		MoneySafeType_Auction = 0,
			
		[ProtoEnum(Name = @"MoneySafeType_Buy", Value = 1)]
		MoneySafeType_Buy = 1,
			
		[ProtoEnum(Name = @"MoneySafeType_MailSend", Value = 2)]
		MoneySafeType_MailSend = 2,
			
		[ProtoEnum(Name = @"MoneySafeType_MailRecive", Value = 3)]
		MoneySafeType_MailRecive = 3,
			
		[ProtoEnum(Name = @"MoneySafeType_Trade", Value = 4)]
		MoneySafeType_Trade = 4,
			
		[ProtoEnum(Name = @"MoneySafeType_Stall", Value = 5)]
		MoneySafeType_Stall = 5,
			
		[ProtoEnum(Name = @"MoneySafeType_CorpsStore", Value = 6)]
		MoneySafeType_CorpsStore = 6,
			
		[ProtoEnum(Name = @"MoneySafeType_ItemDelete", Value = 7)]
		MoneySafeType_ItemDelete = 7,
			
		[ProtoEnum(Name = @"MoneySafeType_EquipMake", Value = 8)]
		MoneySafeType_EquipMake = 8,
			
		[ProtoEnum(Name = @"MoneySafeType_Stock", Value = 9)]
		MoneySafeType_Stock = 9,
			
		[ProtoEnum(Name = @"MoneySafeType_GoldMoney", Value = 10)]
		MoneySafeType_GoldMoney = 10,
			
		/// <summary>
		/// MoneySafeType_Max is 11, one past MoneySafeType_GoldMoney at 10, so it equals the number
		/// of other members. A table indexed by MoneySafeType can be sized from it, with valid
		/// indexes 0 to 10.
		/// </summary>
		[ProtoEnum(Name = @"MoneySafeType_Max", Value = 11)]
		MoneySafeType_Max = 11
	}
    
}
