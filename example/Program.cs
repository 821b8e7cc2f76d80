// The program's start: Unity's part and no more. It builds, in code, the objects the first scene must hold for the
// game to start (the scene and prefab files are not in the repository), then runs the Unity stand-in's frame loop.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : 300;
		UnityHost.Root = Path.Combine(Directory.GetCurrentDirectory(), "run");
		Directory.CreateDirectory(UnityHost.Root);
		UnityHost.RegisterScene("Launch", BuildFirstScene);
		UnityHost.LoadScene("Launch");
		int ran = UnityHost.Run(frames);
		Debug.Log(string.Format("stopped after {0} frames{1}", ran, UnityHost.QuitRequested ? " (Application.Quit)" : ""));
		return 0;
	}

	// The first scene holds HotUpdate under "UI Root/HotUpdate".
	static void BuildFirstScene()
	{
		GameObject root = new GameObject("UI Root");
		GameObject hot = new GameObject("HotUpdate");
		hot.transform.parent = root.transform;
		Type first = Type.GetType("HotUpdate, Game");
		if (first == null)
		{
			Debug.Log("HotUpdate is not in the build yet: the first scene holds no MonoBehaviour of the game");
			return;
		}
		hot.AddComponent(first);
	}
}
