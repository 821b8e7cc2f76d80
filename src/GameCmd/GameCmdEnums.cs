/*
 * Protocol Buffers enum contracts for game command data, declared with protobuf-net attributes.
 * Each ProtoEnum attribute repeats its member's name and number. protobuf-net uses the attribute's
 * Value as the number written to and read from the wire, so edits must keep the attribute and the
 * C# value in step. Serialized data carries only the number, so existing members must keep their
 * numbers or stored and sent values will map to different members.
 */
using ProtoBuf;

namespace GameCmd
{
	/// <summary>
	/// Every member is a distinct power of two, and each doubles the one before: PH is 1, CH is 2,
	/// FO is 4, LU is 8, and so on up to SS at 16384 (2^14). That gives fifteen members with no
	/// shared bit. The enum has no Flags attribute and no member for 0, so default(AttackType) is
	/// an unnamed value.
	/// </summary>
	[ProtoContract(Name = "AttackType")]
	public enum AttackType : int
	{
		[ProtoEnum(Name = "ATTACK_TYPE_PH", Value = 1)]
		ATTACK_TYPE_PH = 1,
		[ProtoEnum(Name = "ATTACK_TYPE_CH", Value = 2)]
		ATTACK_TYPE_CH = 2,
		[ProtoEnum(Name = "ATTACK_TYPE_FO", Value = 4)]
		ATTACK_TYPE_FO = 4,
		[ProtoEnum(Name = "ATTACK_TYPE_LU", Value = 8)]
		ATTACK_TYPE_LU = 8,
		[ProtoEnum(Name = "ATTACK_TYPE_IG", Value = 16)]
		ATTACK_TYPE_IG = 16,
		[ProtoEnum(Name = "ATTACK_TYPE_LH", Value = 32)]
		ATTACK_TYPE_LH = 32,
		[ProtoEnum(Name = "ATTACK_TYPE_HH", Value = 64)]
		ATTACK_TYPE_HH = 64,
		[ProtoEnum(Name = "ATTACK_TYPE_BH", Value = 128)]
		ATTACK_TYPE_BH = 128,
		[ProtoEnum(Name = "ATTACK_TYPE_WH", Value = 256)]
		ATTACK_TYPE_WH = 256,
		[ProtoEnum(Name = "ATTACK_TYPE_HD", Value = 512)]
		ATTACK_TYPE_HD = 512,
		[ProtoEnum(Name = "ATTACK_TYPE_FD", Value = 1024)]
		ATTACK_TYPE_FD = 1024,
		[ProtoEnum(Name = "ATTACK_TYPE_SD", Value = 2048)]
		ATTACK_TYPE_SD = 2048,
		[ProtoEnum(Name = "ATTACK_TYPE_CD", Value = 4096)]
		ATTACK_TYPE_CD = 4096,
		[ProtoEnum(Name = "ATTACK_TYPE_TD", Value = 8192)]
		ATTACK_TYPE_TD = 8192,
		[ProtoEnum(Name = "ATTACK_TYPE_SS", Value = 16384)]
		ATTACK_TYPE_SS = 16384,
	}

	/// <summary>
	/// Apart from ClickNpcType_None (0), each member is a single bit, so members do not overlap
	/// when tested with a bit mask.
	/// </summary>
	[ProtoContract(Name = "ClickNpcType")]
	public enum ClickNpcType : int
	{
		[ProtoEnum(Name = "ClickNpcType_None", Value = 0)]
		ClickNpcType_None = 0,
		[ProtoEnum(Name = "ClickNpcType_Trade", Value = 1)]
		ClickNpcType_Trade = 1,
		[ProtoEnum(Name = "ClickNpcType_Func", Value = 2)]
		ClickNpcType_Func = 2,
		[ProtoEnum(Name = "ClickNpcType_Task", Value = 4)]
		ClickNpcType_Task = 4,
		[ProtoEnum(Name = "ClickNpcType_City", Value = 8)]
		ClickNpcType_City = 8,
		[ProtoEnum(Name = "ClickNpcType_Homeland", Value = 16)]
		ClickNpcType_Homeland = 16,
		[ProtoEnum(Name = "ClickNpcType_Foreign", Value = 32)]
		ClickNpcType_Foreign = 32,
		/// <summary>
		/// Bit 64 is skipped: Foreign is 32 and Neutral is 128, so the members do not form an
		/// unbroken run of bits.
		/// </summary>
		[ProtoEnum(Name = "ClickNpcType_Neutral", Value = 128)]
		ClickNpcType_Neutral = 128,
		[ProtoEnum(Name = "ClickNpcType_Occupy", Value = 256)]
		ClickNpcType_Occupy = 256,
		[ProtoEnum(Name = "ClickNpcType_WarAttacker", Value = 512)]
		ClickNpcType_WarAttacker = 512,
	}

	/// <summary>
	/// Command numbers are sparse. They run from 2 up to 104 with gaps, and there is no member for
	/// 0 or 1. Each number is fixed explicitly, so a new member needs a number no other member
	/// uses, and the gaps must not be filled with numbers that already mean something on the wire.
	/// </summary>
	[ProtoContract(Name = "ClientCommand")]
	public enum ClientCommand : int
	{
		[ProtoEnum(Name = "ClientCommand_TimerUserCmd", Value = 2)]
		ClientCommand_TimerUserCmd = 2,
		[ProtoEnum(Name = "ClientCommand_PropertyUserCmd", Value = 3)]
		ClientCommand_PropertyUserCmd = 3,
		[ProtoEnum(Name = "ClientCommand_DataUserCmd", Value = 4)]
		ClientCommand_DataUserCmd = 4,
		[ProtoEnum(Name = "ClientCommand_MapScreenUserCmd", Value = 5)]
		ClientCommand_MapScreenUserCmd = 5,
		[ProtoEnum(Name = "ClientCommand_MoveUserCmd", Value = 6)]
		ClientCommand_MoveUserCmd = 6,
		[ProtoEnum(Name = "ClientCommand_ReliveUserCmd", Value = 12)]
		ClientCommand_ReliveUserCmd = 12,
		[ProtoEnum(Name = "ClientCommand_ChatUserCmd", Value = 14)]
		ClientCommand_ChatUserCmd = 14,
		[ProtoEnum(Name = "ClientCommand_TradeUserCmd", Value = 17)]
		ClientCommand_TradeUserCmd = 17,
		[ProtoEnum(Name = "ClientCommand_MagicUserCmd", Value = 18)]
		ClientCommand_MagicUserCmd = 18,
		[ProtoEnum(Name = "ClientCommand_RelationUserCmd", Value = 21)]
		ClientCommand_RelationUserCmd = 21,
		[ProtoEnum(Name = "ClientCommand_CountryUserCmd", Value = 22)]
		ClientCommand_CountryUserCmd = 22,
		[ProtoEnum(Name = "ClientCommand_SelectUserCmd", Value = 23)]
		ClientCommand_SelectUserCmd = 23,
		[ProtoEnum(Name = "ClientCommand_QuestUserCmd", Value = 24)]
		ClientCommand_QuestUserCmd = 24,
		[ProtoEnum(Name = "ClientCommand_SkillUserCmd", Value = 26)]
		ClientCommand_SkillUserCmd = 26,
		[ProtoEnum(Name = "ClientCommand_GoldUserCmd", Value = 31)]
		ClientCommand_GoldUserCmd = 31,
		[ProtoEnum(Name = "ClientCommand_MailUserCmd", Value = 35)]
		ClientCommand_MailUserCmd = 35,
		[ProtoEnum(Name = "ClientCommand_AuctionUserCmd", Value = 36)]
		ClientCommand_AuctionUserCmd = 36,
		[ProtoEnum(Name = "ClientCommand_ScriptUserCmd", Value = 48)]
		ClientCommand_ScriptUserCmd = 48,
		[ProtoEnum(Name = "ClientCommand_SysSettingUserCmd", Value = 49)]
		ClientCommand_SysSettingUserCmd = 49,
		[ProtoEnum(Name = "ClientCommand_EquipUserCmd", Value = 50)]
		ClientCommand_EquipUserCmd = 50,
		[ProtoEnum(Name = "ClientCommand_CopyUserCmd", Value = 55)]
		ClientCommand_CopyUserCmd = 55,
		[ProtoEnum(Name = "ClientCommand_RequestUserCmd", Value = 58)]
		ClientCommand_RequestUserCmd = 58,
		[ProtoEnum(Name = "ClientCommand_ArmyEquipUserCmd", Value = 59)]
		ClientCommand_ArmyEquipUserCmd = 59,
		[ProtoEnum(Name = "ClientCommand_MsgBoxUserCmd", Value = 64)]
		ClientCommand_MsgBoxUserCmd = 64,
		[ProtoEnum(Name = "ClientCommand_ControlUserCmd", Value = 66)]
		ClientCommand_ControlUserCmd = 66,
		[ProtoEnum(Name = "ClientCommand_LotteryUserCmd", Value = 74)]
		ClientCommand_LotteryUserCmd = 74,
		[ProtoEnum(Name = "ClientCommand_CorpsUserCmd", Value = 75)]
		ClientCommand_CorpsUserCmd = 75,
		[ProtoEnum(Name = "ClientCommand_BuyCommissionUserCmd", Value = 87)]
		ClientCommand_BuyCommissionUserCmd = 87,
		[ProtoEnum(Name = "ClientCommand_RoleUserCmd", Value = 88)]
		ClientCommand_RoleUserCmd = 88,
		[ProtoEnum(Name = "ClientCommand_SocialActionUserCmd", Value = 90)]
		ClientCommand_SocialActionUserCmd = 90,
		[ProtoEnum(Name = "ClientCommand_InviteComposeUserCmd", Value = 95)]
		ClientCommand_InviteComposeUserCmd = 95,
		[ProtoEnum(Name = "ClientCommand_AirShipUserCmd", Value = 96)]
		ClientCommand_AirShipUserCmd = 96,
		/// <summary>
		/// This member is declared after AirShipUserCmd (96) but is numbered 86. Declaration order
		/// has no effect on any value here.
		/// </summary>
		[ProtoEnum(Name = "ClientCommand_DemonUserCmd", Value = 86)]
		ClientCommand_DemonUserCmd = 86,
		[ProtoEnum(Name = "ClientCommand_AwardUserCmd", Value = 98)]
		ClientCommand_AwardUserCmd = 98,
		[ProtoEnum(Name = "ClientCommand_LogonUserCmd", Value = 104)]
		ClientCommand_LogonUserCmd = 104,
	}

	/// <summary>
	/// There are only three members, 13 to 15, and none below 13, so default(CountryID) is 0 and
	/// matches no member.
	/// </summary>
	[ProtoContract(Name = "CountryID")]
	public enum CountryID : int
	{
		[ProtoEnum(Name = "CountryID_Middle", Value = 13)]
		CountryID_Middle = 13,
		[ProtoEnum(Name = "CountryID_Copy", Value = 14)]
		CountryID_Copy = 14,
		[ProtoEnum(Name = "CountryID_Self", Value = 15)]
		CountryID_Self = 15,
	}

	/// <summary>
	/// Starts at unknow = 1 and runs without gaps to Land = 5; 0 is not named.
	/// </summary>
	[ProtoContract(Name = "CountryName")]
	public enum CountryName : int
	{
		[ProtoEnum(Name = "unknow", Value = 1)]
		unknow = 1,
		[ProtoEnum(Name = "Sky", Value = 2)]
		Sky = 2,
		[ProtoEnum(Name = "Fire", Value = 3)]
		Fire = 3,
		[ProtoEnum(Name = "Water", Value = 4)]
		Water = 4,
		[ProtoEnum(Name = "Land", Value = 5)]
		Land = 5,
	}

	/// <summary>
	/// Values run from 0 without gaps.
	/// </summary>
	[ProtoContract(Name = "CountryType")]
	public enum CountryType : int
	{
		[ProtoEnum(Name = "CountryType_Scene", Value = 0)]
		CountryType_Scene = 0,
		[ProtoEnum(Name = "CountryType_Home", Value = 1)]
		CountryType_Home = 1,
		[ProtoEnum(Name = "CountryType_Middle", Value = 2)]
		CountryType_Middle = 2,
		[ProtoEnum(Name = "CountryType_Copy", Value = 3)]
		CountryType_Copy = 3,
		/// <summary>
		/// CountryType_Max is one above the last real member, Copy (3), so it equals the number of
		/// members before it: four.
		/// </summary>
		[ProtoEnum(Name = "CountryType_Max", Value = 4)]
		CountryType_Max = 4,
	}

	/// <summary>
	/// Members run from 0 to 11 without gaps; HoleColor_Null is the 0 value.
	/// </summary>
	[ProtoContract(Name = "EnumHoleColor")]
	public enum EnumHoleColor : int
	{
		[ProtoEnum(Name = "HoleColor_Null", Value = 0)]
		HoleColor_Null = 0,
		[ProtoEnum(Name = "HoleColor_Red", Value = 1)]
		HoleColor_Red = 1,
		[ProtoEnum(Name = "HoleColor_Blue", Value = 2)]
		HoleColor_Blue = 2,
		[ProtoEnum(Name = "HoleColor_Yellow", Value = 3)]
		HoleColor_Yellow = 3,
		[ProtoEnum(Name = "HoleColor_Green", Value = 4)]
		HoleColor_Green = 4,
		[ProtoEnum(Name = "HoleColor_Purple", Value = 5)]
		HoleColor_Purple = 5,
		[ProtoEnum(Name = "HoleColor_Tizhi", Value = 6)]
		HoleColor_Tizhi = 6,
		[ProtoEnum(Name = "HoleColor_Minjie", Value = 7)]
		HoleColor_Minjie = 7,
		[ProtoEnum(Name = "HoleColor_Liliang", Value = 8)]
		HoleColor_Liliang = 8,
		[ProtoEnum(Name = "HoleColor_Jingshen", Value = 9)]
		HoleColor_Jingshen = 9,
		[ProtoEnum(Name = "HoleColor_Zhili", Value = 10)]
		HoleColor_Zhili = 10,
		/// <summary>
		/// HoleColor_Max is one above Zhili (10), so it equals the count of the eleven members
		/// before it.
		/// </summary>
		[ProtoEnum(Name = "HoleColor_Max", Value = 11)]
		HoleColor_Max = 11,
	}
}
