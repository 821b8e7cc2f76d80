/* 出生点子结构 */
public class BornPosition
{
    /* 
     * 力度坐标
     * 比如 0,4|1,3|2,2 ...的形式
     */
    public int id;
    /// <summary>
    /// Coordinate pairs kept as the raw string, such as "0,4|1,3".
    /// </summary>
    public string po;
}
