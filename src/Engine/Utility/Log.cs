namespace Engine.Utility
{
	/// <summary>The network library's log, written to Unity's console.</summary>
	public static class Log
	{
		public static void Info(string message)
		{
			UnityEngine.Debug.Log(message);
		}

		public static void Error(string message)
		{
			UnityEngine.Debug.LogError(message);
		}

		/// <summary>Ends logging at quit; the console needs no flushing.</summary>
		public static void Close()
		{
		}
	}
}
