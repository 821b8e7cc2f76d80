/// <summary>
/// Holds an id, level, rank, icon number and name as public fields with no behaviour.
/// </summary>
public class bsPVPRobotData
{
    public int id;
    public int level;
    public int rank;
    public int icon;
    public string name;
}
