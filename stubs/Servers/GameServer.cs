// Stand-in for the game's account server "ucenter" (sign-in, sign-up, server list) and game server (User/login, the
// Request/unpack pack endpoint), answering in the shapes the client's handlers read, from a small in-memory player each.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text.Json;

namespace Servers
{
	// The actions live in partial files by area; each registers its handlers in the action table.
	internal partial class GameServer
	{
		partial class Player
		{
			public string Account, Password, Token;
			public int UserId, PlayerId;
			public long CreateTime;
			public string Name, Guide = "";
			public int AvatarId = 1, Coin = 1000, Diamond, General;
			// The heroes (rows 1001 and 1002: one in the team, one still a soul), the item rows and item_resources rows by id -> count.
			public readonly List<Hero> Heroes = new List<Hero> { new Hero { RealId = 1001, IsActivated = true }, new Hero { RealId = 1002, Soul = 10 } };
			public readonly Dictionary<int, int> Items = new Dictionary<int, int> { [30001] = 5, [30002] = 5, [30003] = 2 };
			public readonly Dictionary<int, int> Resources = new Dictionary<int, int> { [40001] = 10 };
			public Hero HeroOf(int realId) { return Heroes.Find(h => h.RealId == realId); }
		}

		// A hero as the "troop" sync item carries it (bsRoleRunData.create_role_form_net_msg_SB).
		class Hero
		{
			public int RealId, Level = 1, Exp, Star = 1, QLevel, Soul;
			public bool IsActivated;
			public Dictionary<string, object> Data()
			{
				return new Dictionary<string, object>
				{
					["realId"] = RealId, ["id"] = RealId, ["level"] = Level, ["exp"] = Exp, ["star"] = Star, ["qlevel"] = QLevel,
					["soul"] = Soul, ["isActivated"] = IsActivated, ["rune"] = new object[0], ["artifact"] = new object[0], ["evolve"] = new object[0],
				};
			}
		}

		// Counts as the "item"/"resource" sync items and reward lists carry them: [{id, qtt}].
		static List<object> Counts(IEnumerable<KeyValuePair<int, int>> counts)
		{
			List<object> list = new List<object>();
			foreach (var c in counts) list.Add(new Dictionary<string, object> { ["id"] = c.Key, ["qtt"] = c.Value });
			return list;
		}

		// Purchase actions answer code 2 (not paid): the client closes its loading box and credits nothing.
		static readonly HashSet<string> Purchases = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"shopBuy", "saleBuy", "createOrder", "confirmOrder", "createYyOrder", "confirmYyOrder", "generateOrder", "generateOrderAppStore"
		};

		// One pack's answer: its code and "d", and the sync items sent before the handler ("s").
		class Reply
		{
			public int Code;
			public readonly Dictionary<string, object> D = new Dictionary<string, object>();
			public readonly Dictionary<string, object> Res = new Dictionary<string, object>(); // keys beside "r" and "d"
			public readonly List<object> Sync = new List<object>();
			public void Add(string t, object i) { Sync.Add(new Dictionary<string, object> { ["t"] = t, ["i"] = i }); }
		}

		readonly ServerOptions options;
		readonly Dictionary<string, Player> accounts = new Dictionary<string, Player>();
		// "M/A" -> the action, given the player, the pack's P and the reply to fill.
		readonly Dictionary<string, Action<Player, string, Reply>> actions = new Dictionary<string, Action<Player, string, Reply>>(StringComparer.OrdinalIgnoreCase);
		int nextId = 10000;

		public GameServer(ServerOptions options)
		{
			this.options = options;
			actions["Player/init"] = Init;
			RegisterPlayerActions();
			RegisterStageActions();
			RegisterArenaActions();
		}

		partial void RegisterPlayerActions();
		partial void RegisterStageActions();
		partial void RegisterArenaActions();

		static string Json(object o) { return JsonSerializer.Serialize(o); }

		// path is lower case; null when nothing serves it.
		public string Handle(string path, NameValueCollection form, string baseUrl)
		{
			lock (accounts)
			{
				if (path.Contains("srvlist.php")) return ServerList(baseUrl);
				if (path.Contains("index.php/user/signup")) return SignUp(form);
				if (path.Contains("index.php/user/login")) return path.Contains("/ucenter/") ? SignIn(form) : EnterGame(form);
				if (path.Contains("index.php/request/unpack")) return Unpack(form);
				return null;
			}
		}

		Player NewPlayer(string account, string password)
		{
			Player p = new Player { Account = account, Name = account, Password = password, UserId = ++nextId, CreateTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
			p.PlayerId = p.UserId + 100000;
			accounts[account] = p;
			return p;
		}

		// index.php/user/login {email, password, device_id, pf}: an empty password, or a wrong one for a known account, is refused
		// with r "1" (gameServerLinker.do_email_signin turns any r but "0" into NM_SUCC_LOGIN_ERR_USER).
		string SignIn(NameValueCollection form)
		{
			string account = form["email"], password = form["password"];
			Player p;
			if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password)
				|| (accounts.TryGetValue(account, out p) && p.Password != password))
				return Json(new { r = "1", d = new { } });
			if (!accounts.TryGetValue(account, out p)) p = NewPlayer(account, password);
			p.Token = Guid.NewGuid().ToString("N");
			return Json(new { r = "0", d = new { id = p.UserId.ToString(), token = p.Token, lastsrv = "1", logsrv = "0", status = "1" } });
		}

		// index.php/User/signup/ {email, account, password}: "account" is the first password, "password" its confirmation
		// (gameServerLinker.ask_sign_new_email); r "2" when they differ.
		string SignUp(NameValueCollection form)
		{
			string account = form["email"];
			if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(form["password"]) || accounts.ContainsKey(account))
				return Json(new { r = "1", d = new { } });
			if (form["account"] != form["password"]) return Json(new { r = "2", d = new { } });
			Player p = NewPlayer(account, form["password"]);
			p.Token = Guid.NewGuid().ToString("N");
			return Json(new { r = "0", d = new { id = p.UserId.ToString(), token = p.Token } });
		}

		// srvList.php?pf=hy&ppuserid=...: one open server whose url points back here.
		string ServerList(string baseUrl)
		{
			var srv = new object[] { new { server_id = "1", name = "Loopback", url = baseUrl + "game", status = "1" } };
			var d = new { srv, ver = "1", md5 = "", file = "", notice = new object[0], @event = new object[0], clientUrl = "" };
			return Json(new { msg = new object[] { new { i = "srvList", d } } });
		}

		Player ByToken(string token)
		{
			foreach (Player p in accounts.Values) if (p.Token != null && p.Token == token) return p;
			return null;
		}

		// The player's fields: the User/login reply (do_me_enter_gameServer, bsRoleRunData.create_role_form_net_msg_SB) and the
		// "info" sync item (bsPlayerAccountInfo.net_update_playerInfo).
		Dictionary<string, object> PlayerData(Player p)
		{
			return new Dictionary<string, object>
			{
				["player_id"] = p.PlayerId, ["world_id"] = p.PlayerId, ["create_time"] = p.CreateTime, ["name"] = p.Name,
				["level"] = options.PlayerLevel, ["exp"] = 0, ["coin"] = p.Coin, ["sta"] = 0, ["diamond"] = p.Diamond, ["merit"] = 0, ["repute"] = 0,
				["food"] = 0, ["avatar_id"] = p.AvatarId, ["firstRecharge"] = 0, ["firstLogin"] = 0, ["renameNum"] = 0, ["guide"] = p.Guide,
				["sta_update_time"] = "0",
				["role"] = options.MainRoleId, ["realId"] = options.MainRoleId, ["id"] = options.MainRoleId, ["qlevel"] = 0, ["star"] = 1,
				["soul"] = 0, ["isActivated"] = true, ["rune"] = new object[0], ["artifact"] = new object[0], ["evolve"] = new object[0],
			};
		}

		// <server>/index.php/User/login/ {token, user_id, ...}: r "0" with the player, or r "9006" for a token it did not hand out.
		string EnterGame(NameValueCollection form)
		{
			Player p = ByToken(form["token"]);
			if (p == null || p.UserId.ToString() != form["user_id"]) return Json(new { r = "9006", d = "invalid token" });
			return Json(new { r = "0", d = PlayerData(p) });
		}

		// <server>/index.php/Request/unpack/ {token, player_id, id, M, A, P, E} (packMgr.post): {"r", "res":[{"r","d"}], "s":[{"t","i"}]}.
		string Unpack(NameValueCollection form)
		{
			Player p = ByToken(form["token"]);
			if (p == null || p.PlayerId.ToString() != form["player_id"]) return Json(new { r = 9006, res = new object[0] });
			string m = form["M"] ?? "", a = form["A"] ?? "";
			Reply reply = new Reply();
			Action<Player, string, Reply> action;
			if (Purchases.Contains(a)) reply.Code = 2;
			else if (actions.TryGetValue(m + "/" + a, out action)) action(p, form["P"] ?? "", reply);
			Dictionary<string, object> res = new Dictionary<string, object>(reply.Res) { ["r"] = reply.Code, ["d"] = reply.D };
			return Json(new { r = 0, res = new object[] { res }, s = reply.Sync });
		}

		// Player/init: the player's fields, heroes, team (the activated heroes), items and resources as sync items.
		void Init(Player p, string param, Reply reply)
		{
			reply.Add("info", PlayerData(p));
			List<object> troop = new List<object>(), row = new List<object>();
			foreach (Hero h in p.Heroes)
			{
				troop.Add(h.Data());
				if (h.IsActivated) row.Add(h.RealId);
			}
			while (row.Count < 4) row.Add(0);
			reply.Add("troop", troop);
			reply.Add("troopStatus", new Dictionary<string, object> { ["current"] = 1, ["general"] = p.General != 0 ? p.General : row[0],
				["table"] = new object[] { new Dictionary<string, object> { ["id"] = 1, ["captain"] = row[0], ["row"] = row } } });
			reply.Add("item", Counts(p.Items));
			reply.Add("resource", Counts(p.Resources));
			InitPart1(p, reply);
		}
	}
}
