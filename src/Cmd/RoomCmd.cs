namespace Cmd
{
	// The PVP room messages, sent as JSON through the gateway (TCPProtocol.SendJsonObject / SendFrameJsonObject).

	/// <summary>Asks for the list of open rooms; the answer is the same message with the list filled.</summary>
	public class UserRoomListRoomCmd_CS
	{
		public System.Collections.Generic.List<RoomInfo> roomList = new System.Collections.Generic.List<RoomInfo>();

		/// <summary>One room of the list.</summary>
		public class RoomInfo
		{
			public ulong roomId;
		}
	}

	public class UserCreateRoomCmd_C
	{
		public string name;
	}

	public class UserEnterRoomCmd_C
	{
		public ulong roomId;
	}

	public class UserLeaveRoomCmd_C
	{
		public ulong roomId;
	}

	/// <summary>A text sent through frame sync to check that it comes back.</summary>
	public class TestFrame
	{
		public string test;
	}
}
