/// <summary>
/// Plain record of a level with its exp and player_exp values.
/// </summary>
public class bsRoleExpData
{
    public int level;
    public int exp;
    public int player_exp;
}
