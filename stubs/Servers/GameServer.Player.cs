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
		// Experience an experience item gives, as its item row's using_param says.
		static readonly Dictionary<int, int> ExpItems = new Dictionary<int, int> { [30002] = 50 };

		static int[] Ints(string p) { return p.Split(',').Select(s => int.TryParse(s, out int i) ? i : 0).ToArray(); }

		static void SyncItems(Player p, Reply reply, IEnumerable<int> ids)
		{
			reply.Add("item", Counts(ids.Select(id => new KeyValuePair<int, int>(id, p.Items.TryGetValue(id, out int n) ? n : 0))));
		}

		static void SyncHero(Reply reply, Hero h) { if (h != null) reply.Add("troop", new object[] { h.Data() }); }

		partial void RegisterPlayerActions()
		{
			// Heroes (bsTeamMgr, bsShopMgr.do_soulToRole): P is the hero's real id, or "realId,id_count_id_count" to feed.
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
				int[] food = parts.Length > 1 ? parts[1].Split('_').Select(int.Parse).ToArray() : new int[0];
				if (h == null || food.Length == 0) { reply.Code = 3; return; }
				for (int i = 0; i + 1 < food.Length; i += 2)
				{
					p.Items[food[i]] = (p.Items.TryGetValue(food[i], out int n) ? n : 0) - food[i + 1];
					h.Exp += (ExpItems.TryGetValue(food[i], out int e) ? e : 0) * food[i + 1];
				}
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
		}
	}
}
