using UnityEngine;

/// <summary>
/// The global battle switches: the player's choices (auto play, pause while aiming, how enemies
/// are searched for, double speed), the test and GM switches, and whether the battle is networked.
/// GameSpeed is the player's chosen speed (1 or 2); the speed itself is Unity's time scale.
/// </summary>
public static class SystemSwitch
{
	public static bool AutoPlay = false;
	public static bool UseSkillPause = false;
	/// <summary>1: search the whole world for enemies; 2: only within attack range.</summary>
	public static int SearchEnemyMode = 1;
	public static int GameSpeed = 1;

	public static bool SetPartnerAI = true;
	public static bool SetEnemyAI = true;
	public static bool SetPartnerBattleNumber = true;
	public static bool SetEnemyBattleNumber = true;
	public static bool IsShowBuffIcon = true;

	/// <summary>Whether hits deal damage and show numbers; off outside the fight and in scripted guide steps.</summary>
	public static bool IsDamageOpen = false;
	public static bool IsNetWork = false;
	public static bool IsTestMode = false;

	public static void AccelerateTwoSpeed()
	{
		GameSpeed = 2;
		Time.timeScale = 2f;
	}

	/// <summary>
	/// Back to normal speed. With keepChoice the player's choice of double speed is kept, to be
	/// restored later (a skill cast ends); without it the choice is cleared too (a battle ends).
	/// </summary>
	public static void StopAccelerate(bool keepChoice = false)
	{
		Time.timeScale = 1f;
		if (!keepChoice)
		{
			GameSpeed = 1;
		}
	}

	/// <summary>Forgets the logged-out player's choices.</summary>
	public static void logOutClear()
	{
		AutoPlay = false;
		UseSkillPause = false;
		SearchEnemyMode = 1;
		StopAccelerate(false);
	}
}
