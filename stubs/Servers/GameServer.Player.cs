// Stand-in for the game server's player actions, part 1 (mail, friends, guild, items, heroes, lottery and stores, welfare,
// profile, notices, guide steps): each answers in the shape its client handler reads, from the request and the in-memory
// player, and sends the sync items the client reads its lists from.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Servers
{
	internal partial class GameServer
	{
		partial class Player
		{
			public readonly List<Mail> Mails = new List<Mail> { new Mail { Id = 1, Title = "Welcome", Text = "A gift to start with.", Born = Now(), Items = new Dictionary<int, int> { [30002] = 2 }, Coin = 100 } };
			public readonly List<int> Avatars = new List<int> { 1, 2 };
			public readonly HashSet<int> Friends = new HashSet<int>(), Requests = new HashSet<int>();
			public readonly HashSet<string> Coupons = new HashSet<string>(), Tasks = new HashSet<string>();
			public readonly int[] Welfare = { 1, 0, 0, 0, 0, 0, 0 };
			public readonly Dictionary<string, int> Bought = new Dictionary<string, int>(), Refreshed = new Dictionary<string, int>();
			public Union Union;
			public int Job, Summons, DonateHero, DonateGot, Gave;
		}

		// A mail; its reward is taken with it.
		class Mail
		{
			public int Id, Status, Coin;
			public string Title, Text;
			public long Born;
			public Dictionary<int, int> Items;
		}

		class Union
		{
			public int Id, Icon, Type, MinLv;
			public string Name, Notice = "";
			public readonly List<Player> Members = new List<Player>(), Applicants = new List<Player>();
			public readonly List<Dictionary<string, object>> Log = new List<Dictionary<string, object>>(), Chat = new List<Dictionary<string, object>>();
		}

		readonly List<Union> unions = new List<Union>();
		readonly List<Dictionary<string, object>> notices = new List<Dictionary<string, object>>();
		int nextUnion;
		// The on_sale rows' ids; the goods of every store: id, item, count, coin price, how many a refresh sells.
		static readonly int[] Offers = { 1 };
		static readonly int[][] Goods = { new[] { 1, 30001, 1, 10, 5 }, new[] { 2, 30002, 1, 20, 5 } };

		// Experience an experience item gives, as its item row's using_param says.
		static readonly Dictionary<int, int> ExpItems = new Dictionary<int, int> { [30002] = 50 };

		static int[] Ints(string p) { return p.Split(',').Select(s => int.TryParse(s, out int i) ? i : 0).ToArray(); }

		static void SyncItems(Player p, Reply reply, IEnumerable<int> ids)
		{
			reply.Add("item", Counts(ids.Select(id => new KeyValuePair<int, int>(id, p.Items.TryGetValue(id, out int n) ? n : 0))));
		}

		static void SyncHero(Reply reply, Hero h) { if (h != null) reply.Add("troop", new object[] { h.Data() }); }

		static void Put(Reply reply, Dictionary<string, object> d) { foreach (var kv in d) reply.D[kv.Key] = kv.Value; }

		// Credits a reward to the player and gives it in the keys the reward handlers read (bsMailMgr.getHuowu,
		// bsShopMgr.ansyGetDongxi); a hero soul (20000 + real id) goes to the hero, coin reaches the client by the "info" sync.
		Dictionary<string, object> Grant(Player p, Reply reply, Dictionary<int, int> items, Dictionary<int, int> res = null, int coin = 0)
		{
			res = res ?? new Dictionary<int, int>();
			foreach (var i in items) p.Items[i.Key] = (p.Items.TryGetValue(i.Key, out int n) ? n : 0) + i.Value;
			foreach (var r in res)
			{
				Hero h = r.Key >= 20000 && r.Key < 30000 ? p.HeroOf(r.Key - 20000) : null;
				if (h != null) h.Soul += r.Value;
				else p.Resources[r.Key] = (p.Resources.TryGetValue(r.Key, out int n) ? n : 0) + r.Value;
			}
			p.Coin += coin;
			if (coin != 0) reply.Add("info", PlayerData(p));
			return new Dictionary<string, object> { ["item"] = Counts(items), ["itemResource"] = Counts(res), ["coin"] = coin, ["diamond"] = 0 };
		}

		static Dictionary<string, object> MailData(Mail m)
		{
			var reward = new Dictionary<string, object> { ["item"] = Counts(m.Items), ["coin"] = m.Coin };
			return new Dictionary<string, object>
			{
				["id"] = m.Id, ["type"] = 1, ["status"] = m.Status, ["title"] = m.Title, ["describe"] = m.Text, ["sendHost"] = "System",
				["bornTime"] = m.Born, ["validTime"] = m.Born + 30 * 86400, ["rewardContent"] = Json(reward),
			};
		}

		Player ByWorld(string id) { return accounts.Values.FirstOrDefault(x => x.PlayerId.ToString() == id); }

		// Another player as the friend and guild lists carry them; "general" is the first hero.
		Dictionary<string, object> Other(Player o)
		{
			return new Dictionary<string, object>
			{
				["world_id"] = o.PlayerId, ["avatar_id"] = o.AvatarId, ["name"] = o.Name, ["level"] = options.PlayerLevel, ["updateTime"] = Now(),
				["battleTime"] = 0, ["general"] = o.Heroes.Find(h => h.IsActivated)?.Data(), ["ulevel"] = 1, ["uexp"] = 0, ["job"] = o.Job,
				["union_score"] = 0,
			};
		}

		void FriendSync(Player p, Reply reply)
		{
			reply.Add("friend", new Dictionary<string, object>
			{
				["cfg"] = new object[] { 50 }, ["friends"] = p.Friends.Select(id => Other(ByWorld(id.ToString()))).ToList(),
				["inviters"] = accounts.Values.Where(o => o != p && !p.Friends.Contains(o.PlayerId)).Select(Other).ToList(),
				["requests"] = p.Requests.Select(id => Other(ByWorld(id.ToString()))).ToList(),
			});
		}

		static Dictionary<string, object> UnionData(Union u)
		{
			return new Dictionary<string, object>
			{
				["id"] = u.Id, ["name"] = u.Name, ["icon"] = u.Icon, ["type"] = u.Type, ["minLv"] = u.MinLv, ["maxCount"] = 30,
				["currentCount"] = u.Members.Count, ["notice"] = u.Notice, ["totalDonate"] = 0,
			};
		}

		// The guild sync items the client reads its guild state from.
		void UnionSync(Player p, Reply reply)
		{
			Union u = p.Union;
			reply.Add("playerUnion", new Dictionary<string, object>
			{
				["union_id"] = u == null ? 0 : u.Id, ["ulevel"] = 1, ["uexp"] = 0, ["job"] = p.Job, ["union_score"] = 0, ["applyTimes"] = 0,
				["giveSoulTimes"] = p.Gave, ["requestSoulTime"] = 0,
			});
			if (u == null) return;
			reply.Add("union", UnionData(u));
			reply.Add("memberUnion", u.Members.Select(Other).ToList());
			reply.Add("requestUnion", u.Applicants.Select(Other).ToList());
			reply.Add("logUnion", u.Log);
			reply.Add("msgUnion", u.Chat);
			reply.Add("donateUnion", u.Members.Where(m => m.DonateHero != 0).Select(m =>
			{
				var d = Other(m);
				d["realId"] = m.DonateHero; d["requestNum"] = 10; d["giveNum"] = m.DonateGot; d["status"] = 0;
				return d;
			}).ToList());
		}

		// A guild action: the player's guild and, by world id, a member or an applicant.
		void UnionAction(string a, Action<Player, string, Reply, Union> act)
		{
			actions["Union/" + a] = (p, P, reply) =>
			{
				act(p, P, reply, p.Union);
				if (reply.Code == 0) UnionSync(p, reply);
			};
		}

		static Player In(List<Player> list, string id) { return list.FirstOrDefault(m => m.PlayerId.ToString() == id); }

		static Dictionary<string, object> Store(Player p, int id)
		{
			string key = id.ToString();
			return new Dictionary<string, object>
			{
				["id"] = id, ["isOpen"] = 1, ["minLv"] = 1, ["refreshTimes"] = p.Refreshed.TryGetValue(key, out int r) ? r : 0,
				["refresh"] = new Dictionary<string, object> { ["need_unit"] = 4, ["need_qtt"] = 0, ["nextTime"] = Now() + 3600 },
				["selGoods"] = Goods.Select(g => new Dictionary<string, object>
				{
					["id"] = g[0], ["type"] = 1, ["content_id"] = g[1], ["goods_count"] = g[2], ["pre"] = 0, ["need_unit"] = new[] { 1, 3, 8 }[id - 1],
					["need_qtt"] = g[3], ["CanBuyNum"] = g[4], ["HasBuyNum"] = p.Bought.TryGetValue(key + "," + g[0], out int b) ? b : 0,
				}).ToList(),
			};
		}

		partial void RegisterPlayerActions()
		{
			notices.Add(new Dictionary<string, object> { ["content"] = "The server is open.", ["time"] = Now() });

			// Mail (bsMailMgr): P is the mail id; Welfare/coupon redeems a code once.
			actions["Mail/init"] = (p, P, reply) => reply.Add("mail", p.Mails.Select(MailData).ToList());
			actions["Mail/onclick"] = (p, P, reply) =>
			{
				Mail m = p.Mails.Find(x => x.Id.ToString() == P);
				if (m == null) { reply.Code = 1; return; }
				m.Status = 1;
				reply.D["validTime"] = m.Born + 30 * 86400;
			};
			actions["Mail/receiveReward"] = (p, P, reply) =>
			{
				Mail m = p.Mails.Find(x => x.Id.ToString() == P);
				if (m == null) { reply.Code = 1; return; }
				p.Mails.Remove(m);
				Put(reply, Grant(p, reply, m.Items, null, m.Coin));
			};
			actions["Welfare/coupon"] = (p, P, reply) =>
			{
				if (P.Length == 0 || !p.Coupons.Add(P)) { reply.Code = 1; return; }
				Put(reply, Grant(p, reply, new Dictionary<int, int> { [30001] = 1 }));
			};

			// Friends (bsFriendMgr): P is a world id; "0" asks for the players to invite. Inviting makes the other a friend
			// and leaves a request with them; answering a request "id,agree" makes both friends.
			actions["Friend/init"] = (p, P, reply) => FriendSync(p, reply);
			actions["Friend/request"] = (p, P, reply) =>
			{
				if (P == "0") { FriendSync(p, reply); return; }
				Player o = ByWorld(P);
				if (o == null || o == p) { reply.Code = 1; return; }
				reply.D["friend"] = Other(o);
			};
			actions["Friend/invite"] = (p, P, reply) =>
			{
				Player o = ByWorld(P);
				if (o == null || o == p || !p.Friends.Add(o.PlayerId)) { reply.Code = 1; return; }
				p.Requests.Remove(o.PlayerId);
				if (!o.Friends.Contains(p.PlayerId)) o.Requests.Add(p.PlayerId);
				reply.D["friend"] = Other(o);
			};
			actions["Friend/processInvitation"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				Player o = ByWorld(a[0]);
				if (o == null || !p.Requests.Remove(o.PlayerId)) { reply.Code = 1; return; }
				if (a.Length < 2 || a[1] == "0") { reply.Code = 6; return; }
				p.Friends.Add(o.PlayerId);
				o.Friends.Add(p.PlayerId);
				reply.D["friend"] = Other(o);
			};
			actions["Friend/delete"] = (p, P, reply) => { if (!p.Friends.Remove(ByWorld(P)?.PlayerId ?? 0)) reply.Code = 1; };

			// Guild (bsPlayerAccountInfo): every answer sends the guild sync items.
			UnionAction("init", (p, P, reply, u) => { });
			UnionAction("requests", (p, P, reply, u) => { });
			UnionAction("randUnions", (p, P, reply, u) => reply.Add("worldUnion", new Dictionary<string, object>
			{
				["canJoin"] = unions.Where(x => x != u && x.Members.Count < 30).Select(UnionData).ToList()
			}));
			UnionAction("create", (p, P, reply, u) =>
			{
				string[] a = P.Split(',');
				if (u != null || a.Length < 4 || a[0].Length == 0) { reply.Code = 1; return; }
				int[] n = Ints(string.Join(",", a.Skip(1)));
				u = new Union { Id = ++nextUnion, Name = a[0], Icon = n[0], Type = n[1], MinLv = n[2] };
				u.Members.Add(p);
				u.Log.Add(new Dictionary<string, object> { ["content"] = p.Name + " founded the guild.", ["time"] = Now() });
				unions.Add(u);
				p.Union = u; p.Job = 1;
			});
			actions["Union/find"] = (p, P, reply) =>
			{
				Union f = unions.Find(x => x.Id.ToString() == P || x.Name == P);
				if (f == null) reply.Code = 1; else reply.D["union"] = UnionData(f);
			};
			UnionAction("join", (p, P, reply, u) =>
			{
				Union j = unions.Find(x => x.Id.ToString() == P);
				if (u != null || j == null) { reply.Code = 1; return; }
				if (!j.Applicants.Contains(p)) j.Applicants.Add(p);
			});
			UnionAction("modify", (p, P, reply, u) =>
			{
				string[] a = P.Split(new[] { ',' }, 4);
				if (u == null || a.Length < 4) { reply.Code = 1; return; }
				int[] n = Ints(string.Join(",", a.Take(3)));
				u.Icon = n[0]; u.Type = n[1]; u.MinLv = n[2]; u.Notice = a[3];
			});
			UnionAction("agree", (p, P, reply, u) =>
			{
				string[] a = P.Split(',');
				Player o = u == null ? null : In(u.Applicants, a[0]);
				if (o == null) { reply.Code = 1; return; }
				u.Applicants.Remove(o);
				if (a.Length < 2 || a[1] == "0" || o.Union != null) return;
				u.Members.Add(o);
				o.Union = u; o.Job = 0;
			});
			UnionAction("troopInfo", (p, P, reply, u) =>
			{
				Player o = u == null ? null : In(u.Members, P);
				if (o == null) { reply.Code = 1; return; }
				reply.Add("trooptUnion", o.Heroes.Find(h => h.IsActivated).Data());
			});
			UnionAction("appoint", (p, P, reply, u) =>
			{
				string[] a = P.Split(',');
				Player o = u == null ? null : In(u.Members, a[0]);
				if (o == null || a.Length < 2) { reply.Code = 1; return; }
				o.Job = Ints(a[1])[0];
			});
			UnionAction("kickout", (p, P, reply, u) =>
			{
				Player o = u == null ? null : In(u.Members, P);
				if (o == null || o == p) { reply.Code = 1; return; }
				u.Members.Remove(o);
				o.Union = null; o.Job = 0;
			});
			UnionAction("quit", (p, P, reply, u) =>
			{
				if (u == null) { reply.Code = 1; return; }
				u.Members.Remove(p);
				if (u.Members.Count == 0) unions.Remove(u);
				p.Union = null; p.Job = 0;
			});
			UnionAction("requestDonate", (p, P, reply, u) =>
			{
				if (u == null || p.HeroOf(Ints(P)[0]) == null) { reply.Code = 1; return; }
				p.DonateHero = Ints(P)[0]; p.DonateGot = 0;
			});
			// Gives one soul of the hero the member asked for; the reply carries the giver's hero.
			UnionAction("donate", (p, P, reply, u) =>
			{
				Player o = u == null ? null : In(u.Members, P);
				Hero h = o == null || o == p ? null : p.HeroOf(o.DonateHero);
				if (h == null || h.Soul < 1) { reply.Code = 1; return; }
				h.Soul--; p.Gave++; o.DonateGot++;
				Hero got = o.HeroOf(o.DonateHero);
				if (got != null) got.Soul++;
				reply.D["troop"] = new Dictionary<string, object> { [h.RealId.ToString()] = h.Data() };
			});
			UnionAction("message", (p, P, reply, u) =>
			{
				if (u == null || P.Length == 0) { reply.Code = 1; return; }
				u.Chat.Add(new Dictionary<string, object>
				{
					["name"] = p.Name, ["world_id"] = p.PlayerId, ["avatar_id"] = p.AvatarId, ["content"] = P, ["time"] = Now(), ["level"] = options.PlayerLevel
				});
			});

			// Heroes (bsTeamMgr, bsShopMgr.do_soulToRole): P is the hero's real id, or "realId,id_count_id_count" to feed.
			actions["troop/setGeneral"] = (p, P, reply) =>
			{
				Hero h = p.HeroOf(Ints(P)[0]);
				if (h == null || !h.IsActivated) reply.Code = 3; else p.General = h.RealId;
			};
			actions["troop/starUp"] = (p, P, reply) => { Hero h = p.HeroOf(Ints(P)[0]); if (h != null) h.Star++; SyncHero(reply, h); };
			actions["troop/activate"] = (p, P, reply) =>
			{
				Hero h = p.HeroOf(Ints(P)[0]);
				if (h == null) { reply.Code = 3; return; }
				h.IsActivated = true;
				reply.D["realId"] = h.RealId;
			};
			actions["Troop/evolve"] = (p, P, reply) =>
			{
				Hero h = p.HeroOf(Ints(P)[0]);
				if (h == null) { reply.Code = 3; return; }
				h.QLevel++;
				reply.D["realId"] = h.RealId; reply.D["soul"] = 0; reply.D["coin"] = 0; reply.D["qlevel"] = h.QLevel;
			};
			actions["Troop/reset"] = (p, P, reply) =>
			{
				Hero h = p.HeroOf(Ints(P)[0]);
				if (h == null) { reply.Code = 3; return; }
				h.QLevel = 0;
				reply.D["soul"] = 0;
			};
			actions["troop/useExpItem"] = (p, P, reply) =>
			{
				string[] parts = P.Split(',');
				Hero h = p.HeroOf(Ints(parts[0])[0]);
				int[] food = parts.Length > 1 ? Ints(parts[1].Replace('_', ',')) : new int[0];
				if (h == null || food.Length == 0) { reply.Code = 3; return; }
				for (int i = 0; i + 1 < food.Length; i += 2)
				{
					p.Items[food[i]] = (p.Items.TryGetValue(food[i], out int n) ? n : 0) - food[i + 1];
					h.Exp += (ExpItems.TryGetValue(food[i], out int e) ? e : 0) * food[i + 1];
				}
				// A level takes level * 100 (role_exp); as the client, a hero rises to the player's level at most and stops one short of its next.
				while (h.Exp >= h.Level * 100 && h.Level < options.PlayerLevel) { h.Exp -= h.Level * 100; h.Level++; }
				h.Exp = Math.Min(h.Exp, h.Level * 100 - 1);
				reply.D["lvl"] = h.Level; reply.D["exp"] = h.Exp; reply.D["items"] = parts[1];
				SyncItems(p, reply, food.Where((id, i) => i % 2 == 0));
			};

			// Items (bsResourceAndItem): sell "id,count", sell all, use "id,count,0".
			actions["Package/sell"] = (p, P, reply) =>
			{
				int[] a = Ints(P);
				if (!p.Items.TryGetValue(a[0], out int n) || n < a[1]) { reply.Code = 3; return; }
				p.Items[a[0]] = n - a[1];
				SyncItems(p, reply, new[] { a[0] });
			};
			actions["Package/oneKeySell"] = (p, P, reply) =>
			{
				foreach (int id in p.Items.Keys.ToList()) p.Items[id] = 0;
				SyncItems(p, reply, p.Items.Keys);
			};
			actions["Player/useItem"] = (p, P, reply) =>
			{
				int[] a = Ints(P);
				if (!p.Items.TryGetValue(a[0], out int n) || n < a[1]) { reply.Code = 3; return; }
				p.Items[a[0]] = n - a[1];
				reply.D["itemResource"] = new object[0]; reply.D["artifact"] = new object[0];
				SyncItems(p, reply, new[] { a[0] });
			};

			// Stores and lottery (bsShopMgr): "store,good" buys with coin, the other stores' units (merit, guild coin) the
			// player does not hold; a refresh "store,unit" starts the store's counts anew; a summon gives the next hero's soul.
			actions["shop/refreshStore"] = (p, P, reply) =>
			{
				string store = Ints(P)[0].ToString();
				p.Refreshed[store] = (p.Refreshed.TryGetValue(store, out int r) ? r : 0) + 1;
				foreach (string k in p.Bought.Keys.Where(k => k.StartsWith(store + ",")).ToList()) p.Bought.Remove(k);
				reply.D["result"] = new Dictionary<string, object> { ["list"] = new[] { 1, 2, 3 }.Select(id => Store(p, id)).ToList() };
			};
			actions["shop/buyStoreGoods"] = (p, P, reply) =>
			{
				int[] a = Ints(P);
				int[] g = Goods.FirstOrDefault(x => x[0] == a[1]);
				string key = a[0] + "," + a[1];
				int bought = p.Bought.TryGetValue(key, out int b) ? b : 0;
				if (g == null || a[0] < 1 || a[0] > 3) { reply.Code = 3; return; }
				if (bought >= g[4]) { reply.Code = 4; return; }
				if (a[0] != 1 || p.Coin < g[3]) { reply.Code = 1; return; }
				p.Bought[key] = bought + 1;
				p.Coin -= g[3];
				reply.D["storeId"] = a[0]; reply.D["goodsId"] = a[1]; reply.D["showItem"] = 0;
				reply.D["result"] = Grant(p, reply, new Dictionary<int, int> { [g[1]] = g[2] });
				reply.Add("info", PlayerData(p));
			};
			actions["shop/summon"] = (p, P, reply) =>
			{
				Hero h = p.Heroes[p.Summons++ % p.Heroes.Count];
				reply.D["result"] = Grant(p, reply, new Dictionary<int, int>(), new Dictionary<int, int> { [20000 + h.RealId] = 1 });
			};
			// The diamond shop: the player has no diamonds, as purchases never pay.
			actions["shop/buyWithDiamond"] = (p, P, reply) => { if (p.Diamond <= 0) reply.Code = 1; };
			// Task/reward "task,style": each task's reward once.
			actions["Task/reward"] = (p, P, reply) =>
			{
				if (!p.Tasks.Add(P.Split(',')[0])) { reply.Code = 4; return; }
				Put(reply, Grant(p, reply, new Dictionary<int, int> { [30001] = 1 }));
			};

			// Welfare: the seven days (1 can be claimed, 2 claimed), each day's reward as its welfare row gives; the
			// first-recharge gift needs a recharge, which never pays here.
			actions["Welfare/init"] = (p, P, reply) => reply.Add("welfare", WelfareDays(p));
			actions["Welfare/receive"] = (p, P, reply) =>
			{
				int day = Ints(P)[0];
				if (day < 1 || day > 7 || p.Welfare[day - 1] != 1) { reply.Code = 1; return; }
				p.Welfare[day - 1] = 2;
				Put(reply, Grant(p, reply, new Dictionary<int, int> { [30002] = 1 }));
				reply.D["welfare"] = new object[] { new Dictionary<string, object> { ["day"] = day, ["status"] = 2 } };
			};
			actions["Welfare/firstRecharge"] = (p, P, reply) => reply.Code = 1;

			// Profile: avatar (one the player has), name, create "name,avatar,os"; the guide's remaining steps; notices since P.
			actions["Player/setHead"] = (p, P, reply) =>
			{
				int id = Ints(P)[0];
				if (!p.Avatars.Contains(id)) { reply.Code = 1; return; }
				p.AvatarId = id;
				reply.D["avatar_id"] = id;
			};
			actions["Player/setName"] = (p, P, reply) =>
			{
				if (P.Trim().Length == 0) { reply.Code = 1; return; }
				p.Name = P;
				reply.D["name"] = P;
			};
			actions["Player/create"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				if (a[0].Length == 0) { reply.Code = 1; return; }
				p.Name = a[0];
				if (a.Length > 1 && p.Avatars.Contains(Ints(a[1])[0])) p.AvatarId = Ints(a[1])[0];
				reply.Add("info", PlayerData(p));
			};
			actions["player/setGuide"] = (p, P, reply) => { p.Guide = P; reply.Add("info", PlayerData(p)); };
			actions["Notice/request"] = (p, P, reply) =>
			{
				long since = long.TryParse(P, out long t) ? t : 0;
				reply.Add("notice", notices.Where(n => (long)n["time"] > since).ToList());
			};
		}

		static List<object> WelfareDays(Player p)
		{
			return p.Welfare.Select((status, i) => (object)new Dictionary<string, object> { ["day"] = i + 1, ["status"] = status }).ToList();
		}

		// The sync items of this part that Player/init sends: avatars, welfare days, offers, recharge records (none: nothing pays).
		void InitPart1(Player p, Reply reply)
		{
			reply.Add("avatar", p.Avatars);
			reply.Add("welfare", WelfareDays(p));
			reply.Add("on_sale", Offers.Select(id => new Dictionary<string, object> { ["id"] = id, ["invalidTime"] = p.CreateTime + 7 * 86400, ["status"] = 0 }).ToList());
			reply.Add("recharge", new object[0]);
		}
	}
}
