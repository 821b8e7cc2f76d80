/// <summary>
/// Plain data record for one invade history entry: ids, player level and name, a record time, a
/// status and an avatar id, with no behavior.
/// </summary>
public class bsInvadeHistoryData
{
	public int						id;
	public int						player_id;
	public int						player_level;
	public int						invade_Record_time;
	public int						status;
	public int						avatar_id;
	public string					player_name=string.Empty;
	public bsInvadeHistoryData()
	{
		
	}
}
