using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Sockets;
using Servers;
using UnityEngine;

// Unity's part of the start: what the first scene, the scene "UILogin" and the prefabs SDKMSG and AppInst hold,
// as far as the code looks them up.
public static class Launcher
{
	public const string Setting = "GAME_SERVER";

	// Starts the stand-ins (on the port GAME_SERVER names, 127.0.0.1:18080 when unset), builds the databases and
	// loads the first scene. Disposing the result stops the stand-in servers. When a running start already serves
	// that port, its stand-ins (game, account, chat, platform login and gateway) are used and none are started.
	public static IDisposable Start(string root, string account, string password)
	{
		string server = Environment.GetEnvironmentVariable(Setting);
		if (string.IsNullOrEmpty(server))
		{
			server = "127.0.0.1:18080";
			Environment.SetEnvironmentVariable(Setting, server);
		}
		UnityHost.Reset();
		UnityHost.Root = root;
		UnityHost.ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		// The databases ship in the app's assets; the update server's patch brings bsBaseGameData.db under db/.
		string assets = Path.Combine(Application.dataPath, "assets");
		GameDataFiles.Build(Path.Combine(AppContext.BaseDirectory, "Data"), assets);
		GameDataFiles.Build(Path.Combine(AppContext.BaseDirectory, "Data"), Application.streamingAssetsPath, "LocalConfig");
		string patch = Path.Combine(root, "patch.zip");
		File.Delete(patch);
		using (ZipArchive zip = ZipFile.Open(patch, ZipArchiveMode.Create))
			zip.CreateEntryFromFile(Path.Combine(assets, "bsBaseGameData.db"), "db/bsBaseGameData.db");
		string host = server.Substring(0, server.LastIndexOf(':'));
		int port = int.Parse(server.Substring(server.LastIndexOf(':') + 1));
		IDisposable servers = null;
		if (!Served(host, port))
		{
			LoopbackServers http = LoopbackServers.Start(port, new ServerOptions { PatchZipPath = patch });
			servers = GatewayServer.Start(host, http, ChatServer.Start(host, http));
		}
		SdkJavaSide.Register(account, password);
		UnityHost.RegisterScene("Launch", BuildFirstScene);
		UnityHost.RegisterScene("UILogin", BuildLoginScene);
		UnityHost.RegisterPrefab("UI/Prefab/GeneralUI/SDKMSG", () => Prefab("SDKMSG", typeof(SDKMSG)));
		UnityHost.RegisterPrefab("UI/Prefab/GeneralUI/Public/AppInst", BuildAppInst);
		BattleContent.Register();
		PvpContent.Register();
		GuideContent.Register();
		LanContent.Register();
		UnityHost.LoadScene("Launch");
		return servers;
	}

	// Something (a running start's HTTP stand-in) already accepts connections on host:port.
	static bool Served(string host, int port)
	{
		try
		{
			using (new TcpClient(host, port)) return true;
		}
		catch (SocketException)
		{
			return false;
		}
	}

	// The first scene: HotUpdate under "UI Root/HotUpdate", bound to its progress bar, status label, big-version
	// popup, its button and the percent label.
	static void BuildFirstScene()
	{
		GameObject root = new GameObject("UI Root");
		GameObject hot = Child(root, "HotUpdate");
		HotUpdate hotUpdate = hot.AddComponent<HotUpdate>();
		GameObject progress = Child(hot, "Progress");
		progress.AddComponent<UIProgressBar>();
		GameObject status = Child(hot, "Status");
		status.AddComponent<UILabel>();
		GameObject popup = Child(hot, "BigVersion");
		GameObject button = Child(popup, "Button");
		button.AddComponent<UIEventListener>();
		GameObject percent = Child(hot, "Percent");
		percent.AddComponent<UILabel>();
		hotUpdate.bindingSource = new List<GameObject> { progress, status, popup, button, percent };
	}

	// "UILogin": Main on "LoginScene", with the two objects it switches.
	static void BuildLoginScene()
	{
		GameObject login = new GameObject("LoginScene");
		Main main = login.AddComponent<Main>();
		main.ca = Child(login, "ca");
		main.ca_An = Child(login, "ca_An");
	}

	// AppInst with its fading "mask" and the "NewbieGuideBlocker" with the guide's pointing hand.
	static GameObject BuildAppInst()
	{
		GameObject app = Prefab("AppInst", typeof(AppInst));
		Child(app, "mask").AddComponent<TweenAlpha>();
		Child(Child(app, "NewbieGuideBlocker"), "hand");
		return app;
	}

	static GameObject Prefab(string name, Type component)
	{
		GameObject go = new GameObject(name);
		go.AddComponent(component);
		return go;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}
}
