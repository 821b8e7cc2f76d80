/// <summary>
/// Holds one rank tier row and turns it into a display label. duanWei finds the reward-config band
/// that contains id_d and returns that band's 1-based position. duanDes maps the position to a tier
/// name. romeTypeLeve adds a roman numeral from level to every tier except position 1.
/// </summary>
public class bsBattleDuanData
{
	public	int		id_d;
	public	int		type_d;
	public	int		lvl_limit_d;
	public	int		star_num_d;
	
	public	string	icon_d = string.Empty;
	public	int		start_protect_d;
	
	public	int		dan_protect_d;
	public	int		win_streak_d;
	public	int		life_add_d;
	public	int		percent_add_d;
	public	int		level;
	
	public bsBattleDuanData()
	{
	}
	
	/// <summary>
	/// Only levels 1 to 5 get a suffix, and each suffix starts with a space; any other level gives
	/// an empty string.
	/// </summary>
	public string romeTypeLeve {
		get {
			string _r = string.Empty;
			
			switch(level)
			{
			case 1: _r = " I" ;break;
			case 2: _r = " II";break;
			case 3: _r = " III" ;break;
			case 4: _r = " IV";break;
			case 5: _r = " V";break;
			default: break;
			}
			return _r;			
		}
	}
	
	public	string duanDes()
	{
		string _r = string.Empty;
		// A result of 0, meaning no band matched, or any value above 6 falls to default and gives
		// an empty string.
		switch(duanWei())
		{
		case 6: _r = "青铜"+romeTypeLeve;break;
		case 5: _r = "白银"+romeTypeLeve;break;
		case 4: _r = "黄金"+romeTypeLeve;break;
		case 3: _r = "白金"+romeTypeLeve;break;
		case 2: _r = "钻石"+romeTypeLeve;break;
		case 1: _r = "王者";break;
		default: break;
		}
		return _r;
	}

	public	int	duanWei()
	{
		int _r = 0;
		
		
		battleRewardCfg _sqj = (battleRewardCfg)bsConfigDB.Ins.getConfig(5);
		
		for(int ix = 0;ix< _sqj.list_cfg.Count;ix++)
		{
			// The test is maxLevel <= id_d <= minLevel, so maxLevel holds the lower bound. For
			// example, a band with maxLevel 10 and minLevel 20 matches id_d 15. The first matching
			// entry wins.
			if(id_d >= _sqj.list_cfg[ix].maxLevel && id_d <= _sqj.list_cfg[ix].minLevel)
			{
				_r = ix+1;				
				break;
			}
		}
		return _r;		
	}
}
