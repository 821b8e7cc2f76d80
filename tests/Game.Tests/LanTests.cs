using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// LAN PVP over the legacy networking: this test hosts, the program (a second process) signs in and joins.
public class LanTests
{
	// The example as a second program, in a folder of its own, started with the arguments (and GAME_SERVER set to
	// server where one is given); its console lines go to output.
	internal static Process StartExample(StringBuilder output, string server, params string[] args)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
		start.WorkingDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "example-" + Guid.NewGuid().ToString("N"))).FullName;
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
		foreach (string arg in args)
			start.ArgumentList.Add(arg);
		if (server != null)
			start.Environment[Launcher.Setting] = server;
		Process process = Process.Start(start);
		process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
		process.BeginOutputReadLine();
		return process;
	}

	[Fact]
	public void AGuestJoinsTheHostReachesTheStartAndGetsItsTurn()
	{
		UnityHost.Reset();
		LanContent.Register();
		LanContent.Tap("host", "");
		bsLanNetMgr lan = bsLanNetMgr.inst;
		StringBuilder output = new StringBuilder();
		Func<string> log = () => { lock (output) return output.ToString(); };
		try
		{
			Assert.True(NetworkTests.RunUntil(() => Network.peerType == NetworkPeerType.Server));
			// The guest on stand-ins of its own.
			using (Process guest = StartExample(output, "127.0.0.1:" + NetworkTests.FreePort(), "guest", "secret", "1500", "lan", "join", "127.0.0.1"))
			{
				try
				{
					// The guest's player arrives once it has signed in and joined.
					Assert.True(NetworkTests.RunUntil(() => lan.netNotMine != null, 40), log());
					GameObject joined = lan.netNotMine;
					Assert.True(lan.startPlayerConnect());
					string turn = "{\"do\":\"Cmd.TurnPackage\",\"data\":{\"m_iTurnID\":1,\"mRPCPackageList\":[]}}";
					lan.SendTurnInfoToAll(turn);
					Assert.True(NetworkTests.RunUntil(() => log().Contains("turn info " + turn)), log());
					// networkStartGame reached the guest before the turn, and neither side made a second player.
					Assert.Single(Regex.Matches(log(), " is mine"));
					Assert.Same(joined, lan.netNotMine);
				}
				finally
				{
					guest.Kill();
					guest.WaitForExit();
				}
			}
		}
		finally
		{
			Network.Disconnect();
		}
	}

	[Fact]
	public void StoppingAHostThatIsNotHostingIsIgnored()
	{
		UnityHost.Reset();
		LanContent.Register();
		bsLanNetMgr.inst.serverBuildRoom(false);
		// No stop was asked of the frame loop, which would otherwise try the join in its place.
		for (int frame = 0; frame < 3; frame++)
		{
			UnityHost.Step();
			Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
		}
	}
}
