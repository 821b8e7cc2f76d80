/// <summary>
/// Runtime state of one offer: server end time and purchase status, linked to its config row.
/// </summary>
public class bsOnSaleRunData
{
    public int _id;//特惠活动id
    public int endTime;//结束时间
    /// <summary>
    /// 0 means not yet bought; only status 0 entries are picked for display or have their end time
    /// reset.
    /// </summary>
    public int status; //是否购买
    public bsOnSaleData _data;//配置数据对象
}
