using System;
using System.Collections.Generic;

/// <summary>
/// Holds pending messages, each with a callback and a timestamp, keyed by message so each message
/// is held at most once. GetMsg hands out the callback of the first entry whose last hand-out is
/// older than ten seconds, or of the first entry when immediately is set.
/// </summary>
public class TcpMsgDaemon  {

	public class SendMsgInfo
	{
		public long refreshTime;
		public Action callback;
	}

	private static TcpMsgDaemon _instance = null;
	private Dictionary<TcpManager.Msg, SendMsgInfo> queue;
	
	public TcpMsgDaemon()  
	{  
		queue = new Dictionary<TcpManager.Msg, SendMsgInfo>();
	}

	public static TcpMsgDaemon instance()
	{
		if (_instance == null) 
		{
			_instance = new TcpMsgDaemon();
		}
		return _instance;
	}

	public void AddMsg( TcpManager.Msg msg, Action callback)
	{
		// A message already queued keeps its original callback and time.
		if (queue.ContainsKey (msg)) 
		{
			return;
		}
			
		SendMsgInfo smi = new SendMsgInfo();
		smi.refreshTime = DateTime.Now.Ticks;
		smi.callback = callback;
		queue.Add (msg, smi);
	}

	public void RemoveMsg(TcpManager.Msg msg)
	{
		if (queue.ContainsKey (msg)) 
		{
			queue.Remove(msg);
		}
	}
	public void clear ()
	{
		queue.Clear ();
	}
	public Action GetMsg(bool immediately = false)
	{
		if (queue.Count <= 0)
			return null;
		foreach(KeyValuePair<TcpManager.Msg, SendMsgInfo> item in queue)
		{
			// Ticks are 100 ns, so 100000000 ticks is 10 s. Returning a callback restamps that
			// entry, so it is not due again for another 10 s; entries stay queued until RemoveMsg
			// or clear.
			if (DateTime.Now.Ticks - item.Value.refreshTime > 100000000 || immediately)//10s
			{
				item.Value.refreshTime = DateTime.Now.Ticks;
				return item.Value.callback;
			}
		}

		return null;
	}
}
