/// <summary>
/// Holds five mine counters, one for each ore kind named in the fields; clear sets each counter
/// back to zero so the same object can be reused.
/// </summary>
public class bsMineTruckRunData
{
	
	public int	tie_mine_num_d;
	public int	heitie_mine_num_d;
	public int	jingtie_mine_num_d;
	public int	zijin_mine_num_d;
	public int	yuanzhi_mine_num_d;
	public bsMineTruckRunData ()
	{
	}
	public void clear()
	{
		tie_mine_num_d = 0;
		heitie_mine_num_d = 0;
		jingtie_mine_num_d = 0;
		zijin_mine_num_d = 0;
		yuanzhi_mine_num_d = 0;
	}
}
