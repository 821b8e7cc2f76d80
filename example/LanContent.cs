using UnityEngine;

// Unity's part of LAN PVP: the networked player each side instantiates, and the menu's taps on creating a room, on
// joining the host at an address and, on the host once the guest's player is there, on starting.
public static class LanContent
{
	public static void Register()
	{
		// Its view first, then the dispatch that sends through the view.
		UnityHost.RegisterPrefab("Other/netPlayerPreb", () =>
		{
			GameObject player = new GameObject("netPlayerPreb");
			player.AddComponent<NetworkView>();
			player.AddComponent<bsLanNetPlayerDispatch>();
			return player;
		});
	}

	// "host" creates the room; "join" joins the host at ip.
	public static void Tap(string what, string ip)
	{
		Debug.Log("tap: lan " + what + " " + ip);
		if (what == "host")
			bsLanNetMgr.inst.serverBuildRoom(true);
		else
			bsLanNetMgr.inst.clientConnectToRoom(true, ip);
	}

	// Runs the frames; the host taps start once the guest's player has arrived.
	public static int Run(int frames)
	{
		int ran = 0;
		bool started = false;
		while (ran < frames && !UnityHost.QuitRequested)
		{
			if (!started && bsLanNetMgr.inst.isServer == 1 && bsLanNetMgr.inst.netNotMine != null)
				started = bsLanNetMgr.inst.startPlayerConnect();
			ran += UnityHost.Run(1);
		}
		return ran;
	}
}
