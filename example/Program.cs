// The program's start: Unity's part and no more. It starts the loopback stand-ins of the servers and of the SDK's
// Java side, builds the databases from the shipped SQL, registers in code the scenes and prefabs the game looks up
// (the scene and prefab files are not in the repository), then runs the Unity stand-in's frame loop.
// Usage: Example <account> [password] [frames] [arena|guide]
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string account = args.Length > 0 ? args[0] : "player";
		string password = args.Length > 1 ? args[1] : "secret";
		int frames = args.Length > 2 ? int.Parse(args[2]) : 300;
		using (Launcher.Start(Path.Combine(Directory.GetCurrentDirectory(), "run"), account, password))
		{
			int ran = 0;
			// A job's tap, played once the player is loaded.
			if (args.Length > 3 && args[3] == "arena")
			{
				while (ran < frames && (AppInst.Instance == null || gameServerLinker.Ins.heartPackOpen == 0)) ran += UnityHost.Run(1);
				PvpContent.Practice();
			}
			ran += args.Length > 3 && args[3] == "guide" ? GuideContent.Run(frames - ran) : UnityHost.Run(frames - ran);
			Debug.Log(string.Format("stopped after {0} frames{1}", ran, UnityHost.QuitRequested ? " (Application.Quit)" : ""));
		}
		return 0;
	}
}
