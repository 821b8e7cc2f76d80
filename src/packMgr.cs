using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

/// <summary>
/// The game-server request queue behind every gameServerLinker.ask_*. Packs are posted one at a time to
/// gameServerLinker.Ins.cur_gameUrl as a form (token, player_id, id, M, A, P, E). The reply is
/// {"r":code,"res":[{"r":code,"d":{...}}],"s":[{"t","i"}...],"se":[{"t","i"}...]}: "s" is synced before the
/// pack's callback, "se" after it. A timeout or HTTP error resends the pack while it has send times left.
/// </summary>
public class packMgr
{
	private static packMgr _ins = null;
	public static packMgr Ins
	{
		get
		{
			if (_ins == null)
			{
				_ins = new packMgr();
			}
			return _ins;
		}
	}

	/// <summary>How many times a pack is posted at most (copied into packItem.sendTimes).</summary>
	public int max_send_times = 3;
	/// <summary>Seconds without any pack after which an open heart pack asks the server for its sync list.</summary>
	public float heart_time = 30f;

	private int packID = 0;
	private List<packItem> waitList = new List<packItem>();
	private packItem sending = null;
	private bool heartOpen = false;
	private float lastSendTime = 0f;

	public int applyPackID()
	{
		return ++packID;
	}

	/// <summary>True while a pack with this module and action is waiting or in flight.</summary>
	public bool checkExistPackItem(string M, string A)
	{
		if (sending != null && sending.M == M && sending.A == A)
		{
			return true;
		}
		for (int i = 0; i < waitList.Count; i++)
		{
			if (waitList[i].M == M && waitList[i].A == A)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>True while any pack is waiting or in flight.</summary>
	public bool checkExistPackItem()
	{
		return sending != null || waitList.Count > 0;
	}

	/// <summary>Queues the pack unless one of the same kind is already queued; returns NM_OK or NM_REPERT_SEND_PACK.</summary>
	public int limitSendPack(packItem pack)
	{
		if (checkExistPackItem(pack.M, pack.A))
		{
			Debuger.LogWarning("packMgr: " + pack.M + "/" + pack.A + " is already queued");
			return net_msg_id_define.NM_REPERT_SEND_PACK;
		}
		waitList.Add(pack);
		sendNext();
		return net_msg_id_define.NM_OK;
	}

	/// <summary>Queues the pack even when one of the same kind is queued.</summary>
	public void addPack(packItem pack)
	{
		waitList.Add(pack);
		sendNext();
	}

	public void openHeartPack(bool open)
	{
		heartOpen = open;
		lastSendTime = Time.realtimeSinceStartup;
	}

	/// <summary>Run every frame (from gameServerLinker.Update, once the heartbeat is on): queues the heart pack when
	/// nothing was sent for heart_time, and posts the next pack once the previous one is answered.</summary>
	public void update()
	{
		if (sending == null && waitList.Count == 0 && heartOpen && Time.realtimeSinceStartup - lastSendTime >= heart_time)
		{
			packItem heart = new packItem();
			heart.id = applyPackID();
			heart.M = "Player";
			heart.A = "heart";
			heart.P = string.Empty;
			heart.setCallBack(do_heart);
			waitList.Add(heart);
		}
		sendNext();
	}

	// Packs go out as soon as the one in flight is answered, without waiting for update: gameServerLinker.Update only
	// pumps once the heartbeat is on, which the troop sync of the first pack (Player/init) turns on.
	private void sendNext()
	{
		if (sending != null || waitList.Count == 0)
		{
			return;
		}
		sending = waitList[0];
		waitList.RemoveAt(0);
		post(sending);
	}

	public void clearAll()
	{
		waitList.Clear();
		sending = null;
		heartOpen = false;
	}

	/// <summary>Starts a new session: pack ids count from 1 again.</summary>
	public void re_login_game()
	{
		packID = 0;
		lastSendTime = Time.realtimeSinceStartup;
	}

	private void post(packItem pack)
	{
		gameServerLinker gs = gameServerLinker.Ins;
		WWWForm f = new WWWForm();
		f.AddField("token", gs.curPlayerInfo.token ?? string.Empty);
		f.AddField("player_id", gs.curPlayerInfo.player_id.ToString());
		f.AddField("id", pack.id.ToString());
		f.AddField("M", pack.M ?? string.Empty);
		f.AddField("A", pack.A ?? string.Empty);
		f.AddField("P", pack.P ?? string.Empty);
		if (!string.IsNullOrEmpty(pack.E))
		{
			f.AddField("E", pack.E);
		}
		pack.sendTimes--;
		lastSendTime = Time.realtimeSinceStartup;
		bsWebRequestManager.GetInstance().SendRequest(gs.cur_gameUrl, f, (text, code, error) => do_reply(pack, text, code, error));
	}

	private void do_reply(packItem pack, string text, int code, string error)
	{
		if (pack != sending)
		{
			return; // cleared while in flight, or a reply handed again after its pack's handler threw
		}
		if (code == net_msg_id_define.NM_TIMEOUT || code == net_msg_id_define.NM_HTTP_ERROR)
		{
			if (pack.sendTimes > 0)
			{
				post(pack);
				return;
			}
			sending = null;
			Debuger.LogError("packMgr: " + pack.M + "/" + pack.A + " failed: " + error);
			pack.Execute(code, new Dictionary<string, object>(), pack);
			sendNext();
			return;
		}
		sending = null;
		IDictionary v = Json.Deserialize(text) as IDictionary;
		if (v == null || !v.Contains("r"))
		{
			Debuger.LogError("packMgr: bad reply to " + pack.M + "/" + pack.A + ": " + text);
			pack.Execute(net_msg_id_define.NM_HTTP_ERROR, new Dictionary<string, object>(), pack);
			sendNext();
			return;
		}
		if (v["s"] is IList)
		{
			bsNetDataReceive.Ins.sysc_data_from_net(v["s"]);
		}
		if (pack.M == "Arena")
		{
			gameServerLinker.Ins.do_battle_pvp_call_srv_back(text);
		}
		int r = System.Convert.ToInt32(v["r"]);
		IDictionary d = null;
		IList res = v["res"] as IList;
		if (r == 0 && res != null && res.Count > 0 && res[0] is IDictionary)
		{
			IDictionary one = (IDictionary)res[0];
			r = System.Convert.ToInt32(one["r"]);
			d = one["d"] as IDictionary;
		}
		pack.Execute(r, d ?? new Dictionary<string, object>(), pack);
		if (v["se"] is IList)
		{
			bsNetDataReceive.Ins.sysc_data_from_net_end(v["se"]);
		}
		sendNext();
	}

	private void do_heart(int code, IDictionary d, packItem pack)
	{
	}
}
