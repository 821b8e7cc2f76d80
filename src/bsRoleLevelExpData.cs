///<summary>
///@brief bsRoleLevelExpData.cs .
///@brief 玩家升级数据。
///</summary>
public class bsRoleLevelExpData
{
    public int level;
    public int exp;
}
