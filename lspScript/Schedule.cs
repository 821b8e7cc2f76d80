// Hot-patch script (lspScript): Schedule, which SceneLaunch creates when the login scene is entered again.
public class Schedule
{
	public void Awake(SceneLaunch launch)
	{
		Debuger.Log("Schedule.Awake " + launch);
	}
}
