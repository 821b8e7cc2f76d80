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
			// When the player last fought for a gate (Ore/battleReport).
			public long OreBattleTime;
			// The open activity chapter (chapter_activityItem 1) and ore activity (ore_activity 1) under key 1, a week from
			// sign-up; the ore activity's stages won.
			public readonly List<int> OreActivityGates = new List<int>();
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
			// Runes (rune_item 1) and artifacts (artifact_item 1) in the bag (Owner 0) or worn by a hero (its real id).
			public readonly List<Gear> Runes = new List<Gear> { new Gear { Uuid = "r1", Id = 1 }, new Gear { Uuid = "r2", Id = 1 }, new Gear { Uuid = "r3", Id = 1 } };
			public readonly List<Gear> Artifacts = new List<Gear> { new Gear { Uuid = "a1", Id = 1 }, new Gear { Uuid = "a2", Id = 1 } };
			public int NextUuid;
			// Chapter stage id -> the most stars won there; "chapter,diff" -> the star boxes taken; the stages whose chapter box is taken.
			public readonly Dictionary<int, int> Stars = new Dictionary<int, int>();
			public readonly Dictionary<string, int> StarBoxes = new Dictionary<string, int>();
			public readonly List<int> CapBoxes = new List<int>();
		}

		// A rune or an artifact: Pos is the artifact's slot on its hero.
		class Gear
		{
			public string Uuid;
			public int Id, Level, Exp, Pre, Lock, Ent, Owner, Pos;
			public Dictionary<string, object> Rune()
			{
				return new Dictionary<string, object> { ["uuid"] = Uuid, ["id"] = Id, ["level"] = Level, ["exp"] = Exp, ["pre"] = Pre, ["lock"] = Lock, ["mail"] = 0 };
			}
			public Dictionary<string, object> Artifact()
			{
				return new Dictionary<string, object> { ["uuid"] = Uuid, ["id"] = Id, ["ent"] = Ent, ["pos"] = Pos, ["level"] = Level, ["lock"] = Lock, ["mail"] = 0 };
			}
		}

		// The rune rows' positions (rune_item.position), the enchant a stone gives (artifact_enchant) and the artifact a
		// fragment makes up (artifact_item.patch_id).
		static readonly Dictionary<int, int> RunePositions = new Dictionary<int, int> { [1] = 1 };
		static readonly Dictionary<int, int> EnchantStones = new Dictionary<int, int> { [30003] = 1 };
		static readonly Dictionary<int, int> Fragments = new Dictionary<int, int> { [40001] = 1 };

		// The chapter stages of the chapter_gate rows: id -> cap_id (the chapter), diff, gate_num, capbox, reward_money.
		static readonly Dictionary<int, int[]> ChapterGates = new Dictionary<int, int[]>
		{
			[1101] = new[] { 1, 1, 1, 0, 100 }, [1102] = new[] { 1, 1, 2, 2, 100 }, [1103] = new[] { 1, 1, 3, 0, 100 },
		};
		// The boxes' reward_contents rows: 1, every star box of chapter_item 1 (box k takes 3 * k stars of its chapter and
		// difficulty); 2, the chapter box of stage 1102, the hero 1002.
		static readonly Dictionary<int, int> StarBoxItems = new Dictionary<int, int> { [30002] = 1 };
		const int CapBoxHero = 1002;

		// The tower_gate rows: stage id -> tower id, floor.
		static readonly Dictionary<int, int[]> TowerGates = new Dictionary<int, int[]> { [5101] = new[] { 1, 1 }, [5102] = new[] { 1, 2 } };

		static int Floor(Player o, int tower) { return o.Towers.TryGetValue(tower, out int f) ? f : 0; }

		static Gear Find(List<Gear> list, string uuid) { return list.Find(g => g.Uuid == uuid); }

		static List<object> Bag(List<Gear> list, bool rune)
		{
			List<object> bag = new List<object>();
			foreach (Gear g in list) if (g.Owner == 0) bag.Add(rune ? g.Rune() : g.Artifact());
			return bag;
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

		const long Week = 7 * 24 * 3600;

		static List<object> OreActivity(Player p)
		{
			return new List<object> { new Dictionary<string, object> { ["id"] = 1, ["key"] = 1, ["begin"] = p.CreateTime,
				["end"] = p.CreateTime + Week, ["gate"] = p.OreActivityGates } };
		}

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
				["rank"] = 1, ["name"] = o.Name, ["scoreRank"] = 0, ["level"] = options.PlayerLevel, ["troop"] = Team(o),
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

		// The player's chapters as the chapter sync items carry them (bsMapInfoMgr.do_update_mapProcess, do_update_starMap,
		// do_update_starBoxMap, do_update_capBoxMap), by chapter "1".."n": the gate_num reached per difficulty; per difficulty
		// a JSON text of the stars by gate_num "1".."n" and of the star boxes taken by box "1".."3"; the chapter boxes taken.
		static void ChapterSync(Player p, Reply reply)
		{
			Dictionary<string, object> gate = new Dictionary<string, object>(), star = new Dictionary<string, object>(),
				starbox = new Dictionary<string, object>(), capbox = new Dictionary<string, object>();
			int chapters = 0;
			foreach (int id in p.Stars.Keys) chapters = Math.Max(chapters, ChapterGates[id][0]);
			for (int c = 1; c <= chapters; c++)
			{
				List<object> reached = new List<object>(), stars = new List<object>(), boxes = new List<object>();
				for (int diff = 1; diff <= 3; diff++)
				{
					Dictionary<string, int> byGate = new Dictionary<string, int>(), byBox = new Dictionary<string, int>();
					int top = 0;
					foreach (var g in ChapterGates)
						if (g.Value[0] == c && g.Value[1] == diff)
						{
							byGate[g.Value[2].ToString()] = p.Stars.TryGetValue(g.Key, out int won) ? won : 0;
							if (won > 0) top = Math.Max(top, g.Value[2]);
						}
					p.StarBoxes.TryGetValue(c + "," + diff, out int taken);
					for (int k = 1; k <= 3; k++) byBox[k.ToString()] = k <= taken ? 1 : 0;
					reached.Add(top); stars.Add(Json(byGate)); boxes.Add(Json(byBox));
				}
				gate[c.ToString()] = reached; star[c.ToString()] = stars; starbox[c.ToString()] = boxes;
				capbox[c.ToString()] = p.CapBoxes.FindAll(id => ChapterGates[id][0] == c);
			}
			reply.Add("chapter_gate", gate);
			reply.Add("chapter_star", star);
			reply.Add("chapter_starbox", starbox);
			reply.Add("chapter_capbox", capbox);
		}

		partial void RegisterStageActions()
		{
			// Player/init also syncs the towers, the activities, the dispatch quests, the workshop and the bag's runes and artifacts.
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
				reply.Add("chapter_activity", new object[] { new Dictionary<string, object> { ["id"] = 1, ["key"] = 1, ["map"] = 1, ["type"] = 1,
					["times"] = 0, ["end"] = p.CreateTime + Week } });
				reply.Add("ore_activity", OreActivity(p));
				reply.Add("rune_items", Bag(p.Runes, true));
				reply.Add("artifact_items", Bag(p.Artifacts, false));
				ChapterSync(p, reply);
			};

			// Chapter/over "win,stage,id|alive;...,friend,aux,item,time": code 0 names the stage (cptid); a won chapter stage
			// earns 3 stars less one for each hero lost, at least 1, and the player's chapters are synced.
			actions["Chapter/over"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				int stage = int.Parse(a[1]), stars = Math.Max(1, 3 - Array.FindAll(a[2].Split(';'), e => e.EndsWith("|0")).Length);
				if (a[0] == "1" && ChapterGates.ContainsKey(stage)) p.Stars[stage] = Math.Max(stars, p.Stars.TryGetValue(stage, out int s) ? s : 0);
				ChapterSync(p, reply);
				reply.D["cptid"] = stage;
				Rewards(p, reply, Ids(a[2]));
			};
			// Chapter/starbox "chapter,diff": the next star box of the chapter's difficulty, once its stars are won (code 1 before).
			actions["Chapter/starbox"] = (p, P, reply) =>
			{
				int[] a = Ints(P);
				string key = a[0] + "," + a[1];
				int taken = p.StarBoxes.TryGetValue(key, out int t) ? t : 0, stars = 0;
				foreach (var g in ChapterGates) if (g.Value[0] == a[0] && g.Value[1] == a[1] && p.Stars.TryGetValue(g.Key, out int s)) stars += s;
				if (taken >= 3 || stars < 3 * (taken + 1)) { reply.Code = 1; return; }
				p.StarBoxes[key] = taken + 1;
				Put(reply, Grant(p, reply, StarBoxItems));
				SyncItems(p, reply, StarBoxItems.Keys);
				ChapterSync(p, reply);
			};
			// Chapter/capbox "stage": the stage's chapter box once the stage is won (code 1 before and after), its hero activated
			// as do_capbox reads it.
			actions["Chapter/capbox"] = (p, P, reply) =>
			{
				int stage = Ints(P)[0];
				if (!p.Stars.ContainsKey(stage) || ChapterGates[stage][3] == 0 || p.CapBoxes.Contains(stage)) { reply.Code = 1; return; }
				p.CapBoxes.Add(stage);
				Hero h = p.HeroOf(CapBoxHero);
				h.IsActivated = true;
				reply.D["troop"] = new List<object> { new Dictionary<string, object> { ["realId"] = h.RealId, ["star"] = h.Star, ["soul"] = 0, ["isActivated"] = true } };
				ChapterSync(p, reply);
			};
			// Chapter/sweep "stage,id;id": a won stage's reward_money again (code 1 for a stage not won).
			actions["Chapter/sweep"] = (p, P, reply) =>
			{
				int stage = Ints(P)[0];
				if (!p.Stars.ContainsKey(stage)) { reply.Code = 1; return; }
				Put(reply, Grant(p, reply, new Dictionary<int, int>(), null, ChapterGates[stage][4]));
			};
			// Activity/over "win,key,stage,id|alive;...,friend,item,time": code 100 (an activity's end) names it as gateid.
			actions["Activity/over"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				reply.Code = 100;
				reply.D["gateid"] = int.Parse(a[2]);
				Rewards(p, reply, Ids(a[3]));
			};
			// Activity/oreOver "win,key,stage,id|alive;...,friend,item,time": code 200 (the mine activity's end) names the stage,
			// a won one is added to the activity's stages won.
			actions["Activity/oreOver"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				if (a[0] == "1" && !p.OreActivityGates.Contains(int.Parse(a[2]))) p.OreActivityGates.Add(int.Parse(a[2]));
				reply.Add("ore_activity", OreActivity(p));
				reply.Code = 200;
				reply.D["cptid"] = int.Parse(a[2]);
				Rewards(p, reply, Ids(a[3]));
			};

			// Tower/over "win,stage,id|alive;...,friend,item,time": a won floor is the tower's floor reached.
			actions["Tower/over"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				int[] gate = TowerGates[int.Parse(a[1])];
				if (a[0] == "1" && p.Towers[gate[0]] < gate[1]) p.Towers[gate[0]] = gate[1];
				Rewards(p, reply, Ids(a[2]));
				reply.D["tower"] = new Dictionary<string, object> { ["id"] = gate[0], ["floor"] = p.Towers[gate[0]] };
			};
			// Tower/rank "tower": the players by the floor they reached.
			actions["Tower/rank"] = (p, P, reply) =>
			{
				int tower = int.Parse(P);
				List<Player> players = new List<Player>(accounts.Values);
				players.Sort((x, y) => Floor(y, tower).CompareTo(Floor(x, tower)));
				List<object> rank = new List<object>();
				foreach (Player o in players)
					rank.Add(new Dictionary<string, object> { ["player_id"] = o.PlayerId, ["name"] = o.Name, ["level"] = options.PlayerLevel,
						["avatar_id"] = o.AvatarId, ["floor"] = Floor(o, tower), ["date"] = 0, ["rank"] = rank.Count + 1, ["troop"] = Team(o) });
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
					g.Name = p.Name;
					g.Level = options.PlayerLevel;
					g.CollectTime = Now();
				}
				p.OreBattleTime = Now();
				Rewards(p, reply, Ids(a[2]));
				reply.D["ore"] = g.Data();
				reply.D["ore_gateId"] = g.Id;
			};

			// The mine (bsMapInfoMgr): init and refresh sync the gates; oreClick "gate" shows who holds it; getOre "type,gate"
			// collects a held gate's ore; battleReport gives the last ore battle's time; resetTime "gate,type". Ore/proTroop and
			// Ore/back, like the mission starts, are only passed on by their handlers: the plain {} answers them.
			actions["Ore/init"] = (p, P, reply) => { reply.Add("ore_gate", GateList(p)); };
			actions["Ore/refresh"] = actions["Ore/init"];
			actions["Ore/oreClick"] = (p, P, reply) =>
			{
				Gate g = p.Gates[int.Parse(P)];
				Player o = null;
				foreach (Player a in accounts.Values) if (a.PlayerId == g.Owner) o = a;
				reply.D["enemy"] = o == null ? new Dictionary<string, object> { ["rank"] = 0, ["name"] = "", ["scoreRank"] = 0, ["level"] = 0,
					["troop"] = new object[0] } : Enemy(o);
			};
			actions["Ore/getOre"] = (p, P, reply) =>
			{
				Gate g = p.Gates[int.Parse(P.Split(',')[1])];
				List<object> ore = new List<object>();
				if (g.Owner == p.PlayerId)
				{
					p.Resources[g.Item] = (p.Resources.TryGetValue(g.Item, out int n) ? n : 0) + g.Num;
					g.CollectTime = Now();
					ore.Add(new Dictionary<string, object> { ["id"] = g.Item, ["qtt"] = g.Num });
				}
				reply.D["resouce"] = ore;
			};
			actions["Ore/battleReport"] = (p, P, reply) => { reply.D["time"] = p.OreBattleTime; };
			actions["Ore/resetTime"] = (p, P, reply) =>
			{
				Gate g = p.Gates[int.Parse(P.Split(',')[0])];
				reply.D["ore"] = g.Data();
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
				if (a.Length > 1) foreach (string u in a[1].Split('|')) p.Artifacts.RemoveAll(g => g.Uuid == u);
				reply.D["param"] = a.Length > 1 ? a[1] : "";
				reply.D["item"] = new object[0];
			};
			actions["Workshop/smelt"] = smelt;
			actions["Workshop/smash"] = smelt;

			// Runes (bsPlayerPag): putOn and takeOff "uuid,realId", sell "uuid,realId", lock "uuid,realId,lock",
			// levelUp "uuid,realId,uuid;uuid" (one level for the materials, which are gone). Nothing is paid or credited.
			actions["Rune/putOn"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				Gear r = Find(p.Runes, a[0]);
				int hero = int.Parse(a[1]), pos = RunePositions.TryGetValue(r.Id, out int rp) ? rp : 0;
				Gear old = p.Runes.Find(g => g.Owner == hero && (RunePositions.TryGetValue(g.Id, out int gp) ? gp : 0) == pos);
				if (old != null) old.Owner = 0;
				r.Owner = hero;
				reply.D["realid"] = hero;
				reply.D["uuid"] = r.Uuid;
				reply.D["reuuid"] = old == null ? "" : old.Uuid;
			};
			actions["Rune/takeOff"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				Find(p.Runes, a[0]).Owner = 0;
				reply.D["realid"] = int.Parse(a[1]);
				reply.D["uuid"] = a[0];
			};
			actions["Rune/sell"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				p.Runes.Remove(Find(p.Runes, a[0]));
				reply.D["realid"] = int.Parse(a[1]);
				reply.D["uuid"] = a[0];
				reply.D["coin"] = p.Coin;
			};
			actions["Rune/lock"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				Find(p.Runes, a[0]).Lock = int.Parse(a[2]);
				reply.D["realid"] = int.Parse(a[1]);
				reply.D["uuid"] = a[0];
				reply.D["lock"] = int.Parse(a[2]);
			};
			actions["Rune/levelUp"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				Gear r = Find(p.Runes, a[0]);
				foreach (string m in a[2].Split(';')) p.Runes.RemoveAll(g => g.Uuid == m);
				r.Level++;
				r.Exp = 0;
				reply.D["realid"] = int.Parse(a[1]);
				reply.D["uuid"] = r.Uuid;
				reply.D["param"] = a[2];
				reply.D["coin"] = p.Coin;
				reply.D["rune"] = r.Rune();
			};

			// Artifacts (bsPlayerPag): refine "uuid,realId" (a level up), lock "uuid,realId,lock", putOn "uuid,realId,slot",
			// oneKeyPutOn "realId,uuid|uuid", takeOff and sell "uuid,realId", oneKeyTakeOff "realId", enchant "uuid,realId,stone",
			// makeUp "fragment,count,account".
			actions["Equip/refine"] = (p, P, reply) =>
			{
				Gear e = Find(p.Artifacts, P.Split(',')[0]);
				e.Level++;
				reply.D["artifact"] = e.Artifact();
			};
			actions["Equip/lock"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				Gear e = Find(p.Artifacts, a[0]);
				e.Lock = int.Parse(a[2]);
				reply.D["artifact"] = e.Artifact();
			};
			actions["Equip/putOn"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				Gear e = Find(p.Artifacts, a[0]);
				int hero = int.Parse(a[1]), pos = int.Parse(a[2]);
				Gear old = p.Artifacts.Find(g => g.Owner == hero && g.Pos == pos);
				if (old != null) old.Owner = old.Pos = 0;
				e.Owner = hero;
				e.Pos = pos;
				reply.D["realid"] = hero;
				reply.D["pos"] = pos;
				reply.D["uuid"] = e.Uuid;
				reply.D["reuuid"] = old == null ? "" : old.Uuid;
			};
			actions["Equip/oneKeyPutOn"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				if (a.Length > 1)
					foreach (string u in a[1].Split('|')) Find(p.Artifacts, u).Owner = int.Parse(a[0]);
			};
			actions["Equip/takeOff"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				Gear e = Find(p.Artifacts, a[0]);
				e.Owner = e.Pos = 0;
				reply.D["realid"] = int.Parse(a[1]);
				reply.D["uuid"] = a[0];
			};
			actions["Equip/oneKeyTakeOff"] = (p, P, reply) =>
			{
				int hero = int.Parse(P);
				List<object> off = new List<object>();
				foreach (Gear e in p.Artifacts.FindAll(g => g.Owner == hero))
				{
					e.Owner = e.Pos = 0;
					off.Add(new Dictionary<string, object> { ["uuid"] = e.Uuid });
				}
				reply.D["realid"] = hero;
				reply.D["artifact"] = off;
			};
			actions["Equip/sell"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				p.Artifacts.Remove(Find(p.Artifacts, a[0]));
				reply.D["realid"] = int.Parse(a[1]);
				reply.D["uuid"] = a[0];
				reply.D["coin"] = p.Coin;
			};
			actions["Equip/enchant"] = (p, P, reply) =>
			{
				string[] a = P.Split(',');
				Gear e = Find(p.Artifacts, a[0]);
				int stone = int.Parse(a[2]);
				e.Ent = EnchantStones[stone];
				p.Items[stone] = (p.Items.TryGetValue(stone, out int n) ? n : 0) - 1;
				SyncItems(p, reply, new[] { stone });
				reply.D["realid"] = int.Parse(a[1]);
				reply.D["uuid"] = e.Uuid;
				reply.D["param"] = a[2];
				reply.D["artifact"] = new Dictionary<string, object> { ["ent"] = e.Ent, ["uuid"] = e.Uuid };
			};
			actions["Equip/makeUp"] = (p, P, reply) =>
			{
				int[] a = Ints(P);
				int fragment = a[0];
				Gear e = new Gear { Uuid = "m" + ++p.NextUuid, Id = Fragments[fragment] };
				p.Artifacts.Add(e);
				p.Resources[fragment] = (p.Resources.TryGetValue(fragment, out int n) ? n : 0) - a[1];
				reply.D["id"] = fragment;
				reply.D["qtt"] = p.Resources[fragment];
				reply.D["artifact"] = e.Artifact();
			};
		}
	}
}
