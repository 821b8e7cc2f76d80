namespace GameCmd
{
	/// <summary>The gateway tells the client which encryption it wants before the token login.</summary>
	public class stSetEncdecLogonUserCmd
	{
		public uint enctype;
	}

	/// <summary>The gateway tells the client the game server's name.</summary>
	public class stSetServerNameLogonUserCmd
	{
		public string servername;
	}
}
