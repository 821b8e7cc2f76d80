using UnityEngine;

/// <summary>
/// The game's logger, a thin wrapper that sends every message to Unity's console.
/// </summary>
public static class Debuger
{
	public static void Log(object message)
	{
		Debug.Log(message);
	}

	public static void LogWarning(object message)
	{
		Debug.LogWarning(message);
	}

	public static void LogError(object message)
	{
		Debug.LogError(message);
	}
}
