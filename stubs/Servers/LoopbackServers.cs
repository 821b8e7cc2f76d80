// Stand-in for the game's servers on loopback: one HttpListener serving, by path, the update CDN (version file, patch zip),
// the account server "ucenter" and the game server, whatever host name the request came to.
using System;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace Servers
{
	/// <summary>What the caller may choose; everything has a default.</summary>
	public class ServerOptions
	{
		/// <summary>A patch zip served as android_2_2.zip; the version file then names 2.2.1 and a recover code other than "blank".</summary>
		public string PatchZipPath;
		/// <summary>The db whose md5 the version file gives (HotUpdate compares it with ssm/ResourcesBundles/db/bsBaseGameData.db);
		/// without it, the md5 of db/bsBaseGameData.db inside the patch zip.</summary>
		public string DbPath;
		public int PlayerLevel = 1;
		/// <summary>Template id of the player's main role (read by bsTeamMgr.init_me_net_data).</summary>
		public int MainRoleId = 1;
	}

	public sealed class LoopbackServers : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		readonly ServerOptions options;
		readonly GameServer game;
		readonly string md5Zip = "none", md5Db = "none";

		/// <summary>The platform login ("httplogin"), set by the gateway stand-in: the request's form in, the reply out.</summary>
		public Func<NameValueCollection, string> PlatformLogin;

		/// <summary>http://127.0.0.1:port/</summary>
		public string BaseUrl { get; }

		public static LoopbackServers Start(int port) { return Start(port, null); }

		public static LoopbackServers Start(int port, ServerOptions options)
		{
			LoopbackServers s = new LoopbackServers(port, options ?? new ServerOptions());
			s.listener.Start();
			Task.Run(s.Loop);
			return s;
		}

		LoopbackServers(int port, ServerOptions options)
		{
			this.options = options;
			game = new GameServer(options);
			BaseUrl = "http://127.0.0.1:" + port + "/";
			listener.Prefixes.Add(BaseUrl);
			listener.Prefixes.Add("http://localhost:" + port + "/");
			if (options.PatchZipPath != null)
			{
				md5Zip = Md5(File.ReadAllBytes(options.PatchZipPath));
				if (options.DbPath == null)
				{
					using (ZipArchive zip = ZipFile.OpenRead(options.PatchZipPath))
					using (Stream db = zip.GetEntry("db/bsBaseGameData.db")?.Open())
						if (db != null) md5Db = Md5(db);
				}
			}
			if (options.DbPath != null) md5Db = Md5(File.ReadAllBytes(options.DbPath));
		}

		// Upper-case hex, as bsVersionInfoMgr.build_Md5 writes it.
		static string Md5(byte[] data) { return Convert.ToHexString(MD5.HashData(data)); }
		static string Md5(Stream data) { return Convert.ToHexString(MD5.HashData(data)); }

		public void Dispose()
		{
			if (listener.IsListening) listener.Stop();
			listener.Close();
		}

		async Task Loop()
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = await listener.GetContextAsync(); }
				catch (Exception) { return; }
				_ = Task.Run(() => Handle(ctx));
			}
		}

		void Handle(HttpListenerContext ctx)
		{
			HttpListenerRequest req = ctx.Request;
			HttpListenerResponse res = ctx.Response;
			try
			{
				string baseUrl = "http://" + req.Url.Authority + "/";
				string path = req.Url.AbsolutePath.ToLowerInvariant();
				NameValueCollection form = HttpUtility.ParseQueryString(req.Url.Query);
				if (req.HasEntityBody)
					using (StreamReader r = new StreamReader(req.InputStream, Encoding.UTF8))
						form.Add(HttpUtility.ParseQueryString(r.ReadToEnd()));

				if (path.EndsWith("android_2_2.ini")) Write(res, 200, VersionFile(baseUrl));
				else if (path.EndsWith("android_2_2.zip")) WriteZip(req, res);
				else if (path.EndsWith("/download")) Write(res, 200, "{\"url\":\"" + baseUrl + "\"}");
				else if (path.EndsWith("/httplogin") && PlatformLogin != null) Write(res, 200, PlatformLogin(form));
				else
				{
					string json = game.Handle(path, form, baseUrl);
					if (json != null) Write(res, 200, json);
					else Write(res, 404, "not found");
				}
			}
			catch (Exception e)
			{
				try { Write(res, 500, e.Message); } catch (Exception) { }
			}
			finally
			{
				try { res.Close(); } catch (Exception) { }
			}
		}

		// The nine lines bsVersionInfoMgr.GetServerIni reads: version, zip md5, db md5, client download url, recover code,
		// server-list url, login address, PVP game address, PVP zone. No line may be empty (the reader drops empty lines).
		string VersionFile(string baseUrl)
		{
			bool patch = options.PatchZipPath != null;
			return string.Join("\n",
				patch ? "2.2.1" : "2.2.0",
				md5Zip,
				md5Db,
				baseUrl + "download?channel=",
				patch ? "patch" : "blank",
				baseUrl + "www/ucenter/srvList.php?pf=hy",
				baseUrl + "www/ucenter/",
				baseUrl + "httplogin",
				"302") + "\n";
		}

		// The patch zip, with the byte range HotUpdate.downfile asks for when it resumes.
		void WriteZip(HttpListenerRequest req, HttpListenerResponse res)
		{
			if (options.PatchZipPath == null) { Write(res, 404, "no patch"); return; }
			byte[] zip = File.ReadAllBytes(options.PatchZipPath);
			long from = 0;
			string range = req.Headers["Range"];
			if (range != null && range.StartsWith("bytes=")) long.TryParse(range.Substring(6).Split('-')[0], out from);
			if (from > 0 && from < zip.Length)
			{
				res.AddHeader("Content-Range", "bytes " + from + "-" + (zip.Length - 1) + "/" + zip.Length);
				Write(res, 206, zip, (int)from);
			}
			else Write(res, 200, zip, 0);
		}

		static void Write(HttpListenerResponse res, int status, string text) { Write(res, status, Encoding.UTF8.GetBytes(text), 0); }

		static void Write(HttpListenerResponse res, int status, byte[] body, int from)
		{
			res.StatusCode = status;
			res.ContentLength64 = body.Length - from;
			try { res.OutputStream.Write(body, from, body.Length - from); }
			catch (Exception) { } // the client may close early (HotUpdate's first request reads only the length)
		}
	}
}
