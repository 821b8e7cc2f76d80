using ProtoBuf;

namespace GameCmd
{
	/// <summary>
	/// The messages of the command category ClientCommand_LogonUserCmd (its value is their byCmd): Param gives each
	/// its number in the category (byParam), in the order they are listed here.
	/// </summary>
	public class LogonUserCmd
	{
		public enum Param
		{
			stSetEncdecLogonUserCmd = 1,
			stSetServerNameLogonUserCmd = 2,
		}
	}

	/// <summary>The gateway tells the client which encryption it wants before the token login.</summary>
	[ProtoContract]
	public class stSetEncdecLogonUserCmd
	{
		[ProtoMember(1)]
		public uint enctype;
	}

	/// <summary>The gateway tells the client the game server's name.</summary>
	[ProtoContract]
	public class stSetServerNameLogonUserCmd
	{
		[ProtoMember(1)]
		public string servername;
	}
}
