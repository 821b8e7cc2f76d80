/*
 * Holds a game name, game id and a list of ZoneInfo entries, where the list is created on first
 * read.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Evtarel
{ 
	public class RequestZoneList
	{
		public RequestZoneList()
		{
		}
		public string gamename { get;set; }
		public uint gameid { get;set; }
		
		private List<ZoneInfo> m_zonelist;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public List<ZoneInfo> zonelist
		{
			// Callers can Add to zonelist at once: a null list becomes a new empty List on read,
			// and setting null makes the next read allocate a new one.
			get { return (m_zonelist == null) ? (m_zonelist = new List<ZoneInfo>()) : m_zonelist; }
			set { m_zonelist = value; }
		}
	}
}
