///<summary>
///@brief bsRoleUpStarData.cs .
///@brief 升星 。
///</summary>
public class bsRoleUpStarData
{
    /// <summary>
    /// Icon and module names start as empty strings, never null, until assigned.
    /// </summary>
    public string iconName = string.Empty;
    public string moduleName = string.Empty;
    public float life;
    public float phyAttack;
    public float magcAttack;
    public float phyDefense;
    public float magicDefense;
}
