// Stand-in for the game server's arena actions (Arena/begin, Arena/end), answered in the shapes TcpManager.DoReqReadyPVP
// and DoReqPVPOver read: a match against the last team another player took to the arena, or the player's own team.
using System;
using System.Collections.Generic;

namespace Servers
{
	internal partial class GameServer
	{
		partial class Player
		{
			public string ArenaTeam, ArenaRoom;
		}

		partial void RegisterArenaActions()
		{
			actions["Arena/begin"] = ArenaBegin;
			actions["Arena/end"] = ArenaEnd;
		}

		// Arena/begin P "type,id;id;..." (the team's heroes): the room and both worlds ("A,B", A the player's) beside "d", the enemy and both troops.
		void ArenaBegin(Player p, string param, Reply reply)
		{
			p.ArenaTeam = param.Substring(param.IndexOf(',') + 1);
			Player enemy = p;
			foreach (Player o in accounts.Values) if (o != p && o.ArenaTeam != null) enemy = o;
			p.ArenaRoom = p.PlayerId + "-" + DateTime.UtcNow.Ticks;
			reply.Res["room"] = p.ArenaRoom;
			reply.Res["world_id"] = p.PlayerId + "," + enemy.PlayerId;
			reply.D["enemy"] = new Dictionary<string, object> { ["name"] = enemy.Name, ["level"] = options.PlayerLevel, ["avatar_id"] = enemy.AvatarId };
			reply.D["troop"] = new object[] { Troop(p), Troop(enemy) };
		}

		// The owner's heroes named "id;id;...", as the "troop" sync item carries them.
		static List<object> Troop(Player owner)
		{
			List<object> troop = new List<object>();
			foreach (string id in owner.ArenaTeam.Split(';', StringSplitOptions.RemoveEmptyEntries))
			{
				Hero h = owner.HeroOf(int.Parse(id));
				if (h != null) troop.Add(h.Data());
			}
			return troop;
		}

		// Arena/end P "type,room,win,team,kills,seconds,itemId|itemNum": the honour ("merit", one a kill), no box, and the
		// battle items used; a season match (type 2) counts its win (1) or loss (0) and sends the season record. A room
		// the player was not given is refused. An online room's match ends with an empty room (TcpManager.DoAskPVPOver),
		// answered alike from a player given no arena room.
		void ArenaEnd(Player p, string param, Reply reply)
		{
			string[] f = param.Split(',');
			if (f.Length < 7 || f[1] != (p.ArenaRoom ?? ""))
			{
				reply.Code = 1;
				return;
			}
			p.ArenaRoom = null;
			string[] item = f[6].Split('|');
			reply.D["merit"] = int.Parse(f[4]);
			reply.D["box"] = new Dictionary<string, object>();
			reply.D["item_consume"] = item[0] == "0" ? new object[0] : new object[] { new Dictionary<string, object> { ["id"] = int.Parse(item[0]), ["qtt"] = int.Parse(item[1]) } };
			if (f[0] != "2")
				return;
			if (f[2] == "1") p.BattleWin++;
			else if (f[2] == "0") p.BattleLose++;
			reply.D["battle_season"] = Season(p);
		}
	}
}
