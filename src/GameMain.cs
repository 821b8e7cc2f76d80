/// <summary>
/// Game-wide state. busy is set while the server is still sending the history frames of a PVP
/// battle being rejoined.
/// </summary>
public class GameMain
{
    private static GameMain _instance;
    public static GameMain Instance
    {
        get { return _instance ?? (_instance = new GameMain()); }
    }

    public bool busy;
}
