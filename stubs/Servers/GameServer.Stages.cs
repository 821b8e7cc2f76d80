// Stand-in for the game server's stage actions (chapters, activities, the mine, the tower, the battlefield, the PVP
// chests, dispatch quests, the workshop, runes and artifacts), answering in the shapes the client's handlers read.
using System;
using System.Collections.Generic;

namespace Servers
{
	internal partial class GameServer
	{
		partial class Player
		{
			// The battlefield record the battle_gate reply carries.
			public int BattleWin, BattleLose;
			// Tower id -> the floor reached: the one tower of the shipped rows.
			public readonly Dictionary<int, int> Towers = new Dictionary<int, int> { [1] = 0 };
			// The mine's gates by id (the shipped ore_gate rows): their area, its ore item and amount, and who holds the gate.
			public readonly Dictionary<int, Gate> Gates = new Dictionary<int, Gate> { [1] = new Gate { Id = 1, Area = 1, Item = 500001, Num = 10 } };
			// The PVP chests by slot 1-4: box id, unlocked; a first chest in slot 1. None has a wait (boxtime 0, time 0).
			public readonly Dictionary<int, int[]> Boxes = new Dictionary<int, int[]> { [1] = new[] { 1, 0 } };
			// The dispatch quests (quest rows) by key, the dispatches made, the workshop's studied and to-study recipes.
			public readonly Dictionary<int, Quest> Quests = new Dictionary<int, Quest> { [1] = new Quest { Key = 1, Id = 1, Duration = 3600 } };
			public int Dispatches;
			public readonly List<int> Recipes = new List<int> { 1 }, Studies = new List<int> { 2 };
		}

		class Quest
		{
			public int Key, Id, State; // State: 0 new, 1 going, 2 finished
			public long Begin, End, Duration;
			public List<int> Troop = new List<int>();
			public Dictionary<string, object> Data()
			{
				return new Dictionary<string, object> { ["id"] = Id, ["key"] = Key, ["duration"] = Duration, ["begin"] = Begin, ["end"] = End, ["troop"] = Troop };
			}
		}

		// The workshop rows: recipe id -> the item it makes and the material it takes ("id,count" of param1).
		static readonly Dictionary<int, int[]> Workshop = new Dictionary<int, int[]> { [1] = new[] { 30001, 30002, 1 }, [2] = new[] { 30001, 30002, 2 } };

		static long Now() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

		Dictionary<string, object> QuestSync(Player p)
		{
			List<object>[] lists = { new List<object>(), new List<object>(), new List<object>() };
			foreach (Quest q in p.Quests.Values) lists[q.State].Add(q.Data());
			return new Dictionary<string, object> { ["new"] = lists[0], ["going"] = lists[1], ["finish"] = lists[2],
				["log"] = new Dictionary<string, object> { ["times"] = p.Dispatches } };
		}

		Dictionary<string, object> BoxSync(Player p)
		{
			Dictionary<string, object> box = new Dictionary<string, object>();
			foreach (var b in p.Boxes)
				box[b.Key.ToString()] = new Dictionary<string, object> { ["id"] = b.Value[0], ["unlock"] = b.Value[1], ["boxtime"] = 0, ["time"] = 0 };
			box["5"] = new Dictionary<string, object> { ["id"] = 0, ["killNum"] = 0, ["time"] = 0 };
			box["win"] = p.BattleWin;
			box["lose"] = p.BattleLose;
			box["draw"] = 0;
			return box;
		}

		Dictionary<string, object> Season(Player p)
		{
			return new Dictionary<string, object> { ["rank"] = 1, ["star"] = 0, ["maxRank"] = 1, ["score"] = 0, ["scoreRank"] = 0,
				["win"] = p.BattleWin, ["lose"] = p.BattleLose, ["stop_btime"] = 0, ["stop_etime"] = 0 };
		}

		static List<object> Team(Player o)
		{
			List<object> troop = new List<object>();
			foreach (Hero h in o.Heroes) if (h.IsActivated) troop.Add(h.Data());
			return troop;
		}

		class Gate
		{
			public int Id, Area, Item, Num, Owner, Level;
			public string Name = "";
			public long CollectTime;
			// The gate as the "ore" reply and the "ore_gate" sync item carry it (bsMapInfoMgr.do_update_mineMapInfo).
			public Dictionary<string, object> Data()
			{
				return new Dictionary<string, object>
				{
					["ore_gateId"] = Id, ["ore_areaId"] = Area, ["player_id"] = Owner, ["name"] = Name, ["level"] = Level,
					["collect_time"] = CollectTime, ["refresh_end"] = 0, ["tower_lvl"] = 0, ["battle_time"] = 0, ["invalid_time"] = 0,
					["new"] = 0, ["ban_time"] = 0,
				};
			}
		}

		List<object> GateList(Player p)
		{
			List<object> list = new List<object>();
			foreach (Gate g in p.Gates.Values) list.Add(g.Data());
			return list;
		}

		// The opponent of a battle: another player of the stand-in, or the player itself when alone.
		Player Opponent(Player p)
		{
			foreach (Player o in accounts.Values) if (o != p) return o;
			return p;
		}

		Dictionary<string, object> Enemy(Player o)
		{
			return new Dictionary<string, object>
			{
				["rank"] = 1, ["name"] = o.Account, ["scoreRank"] = 0, ["level"] = options.PlayerLevel, ["troop"] = Team(o),
			};
		}

		// "a|b;c|d" -> the first field of each entry: the team's ids of an over request.
		static List<int> Ids(string team)
		{
			List<int> ids = new List<int>();
			foreach (string e in team.Split(';'))
				if (e.Length > 0) ids.Add(int.Parse(e.Split('|')[0]));
			return ids;
		}

		// The rewards part of a mission's over reply (bsMapInfoMgr.do_mission_over_Common): nothing won, the team's
		// heroes as they are.
		void Rewards(Player p, Reply reply, List<int> team)
		{
			Dictionary<string, object> troop = new Dictionary<string, object>();
			foreach (int id in team)
			{
				Hero h = p.HeroOf(id);
				if (h != null) troop[id.ToString()] = new Dictionary<string, object> { ["realId"] = id, ["level"] = h.Level, ["exp"] = h.Exp };
			}
			reply.D["troop"] = troop;
			reply.D["troopExp"] = 0;
			reply.D["exp"] = 0;
			reply.D["coin"] = 0;
			reply.D["oldLv"] = options.PlayerLevel;
			reply.D["item"] = new object[0];
			reply.D["itemResource"] = new object[0];
		}

		partial void RegisterStageActions()
		{
			// Player/init also syncs the towers, the dispatch quests and the workshop.
			Action<Player, string, Reply> init = actions["Player/init"];
			actions["Player/init"] = (p, P, reply) =>
			{
				init(p, P, reply);
				List<object> towers = new List<object>();
				foreach (var t in p.Towers) towers.Add(new Dictionary<string, object> { ["id"] = t.Key, ["floor"] = t.Value });
				reply.Add("tower", towers);
				reply.Add("quest", QuestSync(p));
				List<object> used = new List<object>(), study = new List<object>();
				foreach (int id in p.Recipes) used.Add(new Dictionary<string, object> { ["id"] = id });
				foreach (int id in p.Studies) study.Add(new Dictionary<string, object> { ["id"] = id, ["status"] = 1 });
				reply.Add("workShop", new Dictionary<string, object> { ["used"] = used, ["study"] = study });
			};

			// Chapter/over "win,stage,id|alive;...,friend,aux,item,time": code 0 names the stage (cptid).
			actions["Chapter/over"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				reply.D["cptid"] = int.Parse(a[1]);
				Rewards(p, reply, Ids(a[2]));
			};
			// Activity/over "win,key,stage,id|alive;...,friend,item,time": code 100 (an activity's end) names it as gateid.
			actions["Activity/over"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				reply.Code = 100;
				reply.D["gateid"] = int.Parse(a[2]);
				Rewards(p, reply, Ids(a[3]));
			};
			// Activity/oreOver "win,key,act,id|alive;...,friend,item,time": code 200 (the mine activity's end).
			actions["Activity/oreOver"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				reply.Code = 200;
				reply.D["cptid"] = int.Parse(a[2]);
				Rewards(p, reply, Ids(a[3]));
			};

			// Tower/over "win,stage,id|alive;...,friend,item,time": a won floor raises the tower's floor by one.
			actions["Tower/over"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				int tower = 0;
				foreach (int id in p.Towers.Keys) tower = id;
				if (a[0] == "1") p.Towers[tower]++;
				Rewards(p, reply, Ids(a[2]));
				reply.D["tower"] = new Dictionary<string, object> { ["id"] = tower, ["floor"] = p.Towers[tower] };
			};
			actions["Tower/rank"] = (p, P, reply) =>
			{
				List<object> rank = new List<object>();
				foreach (Player o in accounts.Values)
				{
					int floor = 0;
					foreach (int f in o.Towers.Values) floor = f;
					rank.Add(new Dictionary<string, object> { ["player_id"] = o.PlayerId, ["name"] = o.Account, ["level"] = options.PlayerLevel,
						["avatar_id"] = o.AvatarId, ["floor"] = floor, ["date"] = 0, ["rank"] = rank.Count + 1, ["troop"] = Team(o) });
				}
				reply.D["rank"] = rank;
			};

			// Ore/oreStart "gate,ids,item": the gate fought for. Ore/oreOver "win,gate,id|alive;...,item,time": a won gate is the player's.
			actions["Ore/oreStart"] = (p, P, reply) =>
			{
				Gate g = p.Gates[int.Parse(P.Split(',')[0])];
				reply.D["ore"] = g.Data();
				reply.D["ore_gateId"] = g.Id;
			};
			actions["Ore/oreOver"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				Gate g = p.Gates[int.Parse(a[1])];
				if (a[0] == "1")
				{
					g.Owner = p.PlayerId;
					g.Name = p.Account;
					g.Level = options.PlayerLevel;
					g.CollectTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				}
				Rewards(p, reply, Ids(a[2]));
				reply.D["ore"] = g.Data();
				reply.D["ore_gateId"] = g.Id;
			};

			// Battle/battleStart "stage,ids": the opponent. Battle/battleOver "win,stage,id|alive;...,time": the record counted.
			actions["Battle/battleStart"] = (p, P, reply) => { reply.D["enemy"] = Enemy(Opponent(p)); };
			actions["Battle/battleOver"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				if (a[0] == "1") p.BattleWin++;
				else p.BattleLose++;
				Rewards(p, reply, Ids(a[2]));
				reply.D["diamond"] = 0;
				reply.D["sta"] = 0;
				reply.D["food"] = 0;
				reply.D["merit"] = 0;
				reply.D["battle_gate"] = Season(p);
			};

			// PVP chests (bsPVPManager): Battle/init syncs the chests and the season; unlock and open "slot".
			actions["Battle/init"] = (p, P, reply) =>
			{
				reply.Add("battle_box", BoxSync(p));
				reply.Add("battle_season", Season(p));
			};
			actions["Battle/unlock"] = (p, P, reply) =>
			{
				int slot = int.Parse(P);
				int[] b;
				if (!p.Boxes.TryGetValue(slot, out b)) { reply.Code = 1; return; }
				b[1] = 1;
				reply.D["box"] = new Dictionary<string, object> { [P] = ((Dictionary<string, object>)BoxSync(p)[P]) };
			};
			actions["Battle/openBox"] = (p, P, reply) =>
			{
				if (!p.Boxes.Remove(int.Parse(P))) { reply.Code = 1; return; }
				reply.D["coin"] = 0;
				reply.D["item"] = new object[0];
				reply.D["box"] = new Dictionary<string, object> { [P] = new Dictionary<string, object>() };
			};
			actions["Battle/battleRank"] = (p, P, reply) =>
			{
				List<object> rank = new List<object>();
				foreach (Player o in accounts.Values)
					rank.Add(new Dictionary<string, object> { ["id"] = o.PlayerId, ["rank"] = rank.Count + 1, ["level"] = options.PlayerLevel,
						["name"] = o.Name, ["avatar_id"] = o.AvatarId, ["troopStatus"] = Team(o) });
				reply.D["rank"] = rank;
				reply.D["lastWeek"] = new object[0];
			};

			// Dispatch quests (bsPlayerAccountInfo): refresh syncs the list; dispatch "key,id;id"; costDiamond "key,diamond"; receive "key".
			actions["Quest/refresh"] = (p, P, reply) => { reply.Add("quest", QuestSync(p)); };
			actions["Quest/dispatch"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				Quest q = p.Quests[int.Parse(a[0])];
				q.State = 1;
				q.Begin = Now();
				q.End = q.Begin + q.Duration;
				q.Troop = new List<int>(Ids(a[1]));
				p.Dispatches++;
				reply.D["going"] = q.Data();
				reply.D["log"] = new Dictionary<string, object> { ["times"] = p.Dispatches };
			};
			actions["Quest/costDiamond"] = (p, P, reply) =>
			{
				Quest q = p.Quests[int.Parse(P.Split(',')[0])];
				q.State = 2;
				reply.D["finish"] = q.Data();
			};
			actions["Quest/receive"] = (p, P, reply) =>
			{
				Quest q = p.Quests[int.Parse(P)];
				p.Quests.Remove(q.Key);
				Rewards(p, reply, q.Troop);
				reply.D["key"] = q.Key;
				reply.D["status"] = 0;
				reply.D["merit"] = 0;
				reply.D["food"] = 0;
				reply.D["diamond"] = 0;
			};

			// Workshop (bsPlayerAccountInfo): make "recipe,all", synthesise "recipe", study "recipe", smelt and smash "id,uuid|uuid".
			actions["Workshop/makeItem"] = (p, P, reply) =>
			{
				int[] r = Workshop[int.Parse(P.Split(',')[0])];
				p.Items[r[1]] = (p.Items.TryGetValue(r[1], out int n) ? n : 0) - r[2];
				p.Items[r[0]] = (p.Items.TryGetValue(r[0], out n) ? n : 0) + 1;
				SyncItems(p, reply, new[] { r[1] });
				reply.D["item"] = Counts(new[] { new KeyValuePair<int, int>(r[0], 1) });
			};
			actions["Workshop/msynth"] = (p, P, reply) =>
			{
				int[] r = Workshop[int.Parse(P)];
				p.Items[r[0]] = (p.Items.TryGetValue(r[0], out int n) ? n : 0) + 1;
				reply.D["itemResouce"] = Counts(new[] { new KeyValuePair<int, int>(r[0], 1) });
			};
			actions["Workshop/study"] = (p, P, reply) =>
			{
				int id = int.Parse(P);
				p.Studies.Remove(id);
				if (!p.Recipes.Contains(id)) p.Recipes.Add(id);
				reply.D["id"] = id;
			};
			Action<Player, string, Reply> smelt = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				reply.D["param"] = a.Length > 1 ? a[1] : "";
				reply.D["item"] = new object[0];
			};
			actions["Workshop/smelt"] = smelt;
			actions["Workshop/smash"] = smelt;
		}
	}
}
