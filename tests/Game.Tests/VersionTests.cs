using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Servers;
using UnityEngine;
using Xunit;

// The version gate the start passes first: bsVersionInfoMgr against the update server's version file.
public class VersionTests
{
	// One check, as HotUpdate starts it, in a fresh engine on the same folder; the state it ends in.
	static int Check()
	{
		UnityHost.Reset();
		List<int> states = new List<int>();
		bsVersionInfoMgr.Ins.overCallback = (state, version) => states.Add(state);
		bsVersionInfoMgr.Ins.init();
		DateTime deadline = DateTime.UtcNow.AddSeconds(10);
		while (states.Count == 0 && DateTime.UtcNow < deadline)
			UnityHost.Run(1);
		return Assert.Single(states);
	}

	[Fact]
	public void VersionFileDecidesSkipPatchRestartNewClientOrNoNetwork()
	{
		UnityHost.Root = Path.Combine(Path.GetTempPath(), "version-" + Guid.NewGuid().ToString("N"));
		int port = NetworkTests.FreePort();
		Environment.SetEnvironmentVariable(Launcher.Setting, "127.0.0.1:" + port);
		string patch = Path.Combine(UnityHost.Root, "patch.zip");
		Directory.CreateDirectory(UnityHost.Root);
		using (ZipArchive zip = ZipFile.Open(patch, ZipArchiveMode.Create))
			zip.CreateEntry("db/bsBaseGameData.db");
		using (LoopbackServers.Start(port))
			Assert.Equal(7, Check()); // "blank": no patch
		using (LoopbackServers.Start(port, new ServerOptions { PatchZipPath = patch }))
		{
			Assert.Equal(1, Check()); // a patch to download
			Assert.Equal(3, Check()); // the same patch again: already downloaded, restart
			bsVersionInfoMgr.NEW_MIDVERSION = 1;
			try { Assert.Equal(2, Check()); } // a client older than the server's minor version
			finally { bsVersionInfoMgr.NEW_MIDVERSION = 2; }
		}
		Assert.Equal(6, Check()); // no server: five tries, then the network error
	}
}
