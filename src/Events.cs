// The names of the game's events (see ZendaVo.Util.EventDispatcher). Each value is "Class.Name", so
// two classes may share a member name (BuffEvents.BuffDisappear and RoleAIEvents.BuffDisappear carry
// different arguments) without sharing the event. Every caller reaches them as Events.*.
namespace Events
{
	/// <summary>
	/// Role event names. As const strings they are copied into the code that uses them, so a
	/// changed value takes effect only where that code is rebuilt.
	/// </summary>
	public class RoleEvents
	{
		/// <summary>
		/// The Before names are events of their own with their own values, not a flag on
		/// RoleBuffHitted or RoleHitted.
		/// </summary>
		public const string BeforeRoleBuffHitted = "RoleEvents.BeforeRoleBuffHitted";
		public const string BeforeRoleHitted = "RoleEvents.BeforeRoleHitted";
		public const string BossAppear = "RoleEvents.BossAppear";
		public const string CannotBeSelected = "RoleEvents.CannotBeSelected";
		public const string EnterBattleField = "RoleEvents.EnterBattleField";
		public const string HealthChanged = "RoleEvents.HealthChanged";
		public const string MainRoleSetted = "RoleEvents.MainRoleSetted";
		public const string MoveComplete = "RoleEvents.MoveComplete";
		public const string MoveEffectOver = "RoleEvents.MoveEffectOver";
		/// <summary>
		/// MoveEffectOverUp is a separate event from MoveEffectOver; the two values differ only by
		/// the trailing "Up".
		/// </summary>
		public const string MoveEffectOverUp = "RoleEvents.MoveEffectOverUp";
		public const string MoveTo = "RoleEvents.MoveTo";
		public const string PvpBossHealthBroken = "RoleEvents.PvpBossHealthBroken";
		public const string Reborn = "RoleEvents.Reborn";
		public const string RoleBuffHitted = "RoleEvents.RoleBuffHitted";
		public const string RoleCreated = "RoleEvents.RoleCreated";
		public const string RoleDead = "RoleEvents.RoleDead";
		public const string RoleDeadAfter = "RoleEvents.RoleDeadAfter";
		public const string RoleHitted = "RoleEvents.RoleHitted";
		public const string RoleLoseControl = "RoleEvents.RoleLoseControl";
		public const string RolePutted = "RoleEvents.RolePutted";
		public const string RoleSilenced = "RoleEvents.RoleSilenced";
		public const string WalkOverToIdle = "RoleEvents.WalkOverToIdle";
	}

	/// <summary>
	/// Skill event names. A constant added here should keep the "SkillEvents.Name" form so that it
	/// stays distinct from same-named members elsewhere.
	/// </summary>
	public class SkillEvents
	{
		/// <summary>
		/// PropSkillLoaded and UsePropSkill are separate events from SkillLoaded and UseSkill, so a
		/// listener of one does not receive the other.
		/// </summary>
		public const string PropSkillLoaded = "SkillEvents.PropSkillLoaded";
		public const string SkillCastBegin = "SkillEvents.SkillCastBegin";
		public const string SkillCastBreaked = "SkillEvents.SkillCastBreaked";
		public const string SkillChargeBegin = "SkillEvents.SkillChargeBegin";
		public const string SkillChargeBreaked = "SkillEvents.SkillChargeBreaked";
		public const string SkillChargeNumChanged = "SkillEvents.SkillChargeNumChanged";
		public const string SkillChargeOver = "SkillEvents.SkillChargeOver";
		public const string SkillEffectActivated = "SkillEvents.SkillEffectActivated";
		public const string SkillEffectDeActivated = "SkillEvents.SkillEffectDeActivated";
		public const string SkillGuideBegin = "SkillEvents.SkillGuideBegin";
		public const string SkillGuideBreaked = "SkillEvents.SkillGuideBreaked";
		public const string SkillGuideOver = "SkillEvents.SkillGuideOver";
		public const string SkillLaunchBegin = "SkillEvents.SkillLaunchBegin";
		public const string SkillLoaded = "SkillEvents.SkillLoaded";
		public const string SkillOver = "SkillEvents.SkillOver";
		public const string SkillOverToAI = "SkillEvents.SkillOverToAI";
		public const string SkillPvpBossModeLaunch = "SkillEvents.SkillPvpBossModeLaunch";
		public const string SkillPvpBossModeSkillOver = "SkillEvents.SkillPvpBossModeSkillOver";
		public const string SkillPvpBossOpen = "SkillEvents.SkillPvpBossOpen";
		public const string SkillSelected = "SkillEvents.SkillSelected";
		public const string SkillSelectedCancel = "SkillEvents.SkillSelectedCancel";
		public const string SkillTriggered = "SkillEvents.SkillTriggered";
		public const string UsePropSkill = "SkillEvents.UsePropSkill";
		public const string UseSkill = "SkillEvents.UseSkill";
	}

	/// <summary>
	/// Scene event names. SceneEvents.PVPAllReborn and RoleEvents.Reborn are different values and
	/// so different events.
	/// </summary>
	public class SceneEvents
	{
		public const string EnterBegin = "SceneEvents.EnterBegin";
		public const string EnterSceneMove = "SceneEvents.EnterSceneMove";
		public const string ExitBegin = "SceneEvents.ExitBegin";
		public const string ExitSceneMove = "SceneEvents.ExitSceneMove";
		public const string FightBegin = "SceneEvents.FightBegin";
		public const string FightOver = "SceneEvents.FightOver";
		public const string PVPAllReborn = "SceneEvents.PVPAllReborn";
		public const string SceneAIBegin = "SceneEvents.SceneAIBegin";
	}

	/// <summary>
	/// Buff event names. The Boss members are events of their own, not a filter on BuffAppear and
	/// BuffDisappear.
	/// </summary>
	public class BuffEvents
	{
		public const string BossBuffAppear = "BuffEvents.BossBuffAppear";
		public const string BossBuffDisappear = "BuffEvents.BossBuffDisappear";
		public const string BuffAppear = "BuffEvents.BuffAppear";
		public const string BuffDisappear = "BuffEvents.BuffDisappear";
	}

	/// <summary>
	/// The single UI event name.
	/// </summary>
	public class UIEvents
	{
		public const string ScreenMouseDragUp = "UIEvents.ScreenMouseDragUp";
	}

	/// <summary>
	/// Role AI event names. A listener for this class's BuffDisappear must use
	/// Events.RoleAIEvents.BuffDisappear, because the value of Events.BuffEvents.BuffDisappear
	/// differs.
	/// </summary>
	public class RoleAIEvents
	{
		public const string BuffDisappear = "RoleAIEvents.BuffDisappear";
		public const string ChaseTarget = "RoleAIEvents.ChaseTarget";
		public const string PlayerMove = "RoleAIEvents.PlayerMove";
		public const string PlayerUseSkill = "RoleAIEvents.PlayerUseSkill";
		public const string SelfBeHurted = "RoleAIEvents.SelfBeHurted";
	}
}

