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
				["rank"] = 1, ["name"] = o.Account, ["scoreRank"] = 0, ["level"] = options.PlayerLevel, ["troop"] = new object[0],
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
				troop[id.ToString()] = new Dictionary<string, object> { ["realId"] = id, ["level"] = 1, ["exp"] = 0 };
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
			// Player/init also syncs the towers.
			Action<Player, string, Reply> init = actions["Player/init"];
			actions["Player/init"] = (p, P, reply) =>
			{
				init(p, P, reply);
				List<object> towers = new List<object>();
				foreach (var t in p.Towers) towers.Add(new Dictionary<string, object> { ["id"] = t.Key, ["floor"] = t.Value });
				reply.Add("tower", towers);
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
						["avatar_id"] = 1, ["floor"] = floor, ["date"] = 0, ["rank"] = rank.Count + 1, ["troop"] = new object[0] });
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
				reply.D["battle_gate"] = new Dictionary<string, object> { ["rank"] = 1, ["star"] = 0, ["maxRank"] = 1, ["score"] = 0,
					["scoreRank"] = 0, ["win"] = p.BattleWin, ["lose"] = p.BattleLose };
			};
		}
	}
}
