// Stand-in for Unity (UnityEngine): Application (paths under UnityHost.Root, platform, scene loading, Quit) and RuntimePlatform.
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, WP8Player = 20 }

	public static class Application
	{
		internal static int s_LoadedLevel;
		internal static string s_LoadedLevelName = "";

		static string Dir(string name) { string p = Path.Combine(UnityHost.Root, name); Directory.CreateDirectory(p); return p.Replace('\\', '/'); }
		public static string persistentDataPath { get { return Dir("persistent"); } }
		public static string temporaryCachePath { get { return Dir("temp"); } }
		public static string dataPath { get { return Dir("data"); } }
		public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

		public static RuntimePlatform platform { get { return UnityHost.Platform; } }
		public static bool isPlaying { get { return true; } }
		public static int targetFrameRate { get; set; } = -1;

		public static string loadedLevelName { get { return s_LoadedLevelName; } }
		public static void LoadLevel(string name) { UnityHost.RequestScene(name, null); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			UnityHost.RequestScene(name, op);
			return op;
		}

		public static void Quit() { UnityHost.Quit(); }
		/// <summary>
		/// Only logs the address, while Unity opens it with the system's default handler.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
	}
}
