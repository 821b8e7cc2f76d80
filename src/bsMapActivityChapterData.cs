/// <summary>
/// Plain data record for an activity chapter: id, type, map position, open count, key and an end
/// time held as a long.
/// </summary>
public class bsMapActivityChapterData
{
	public	int	 	id_Chapter;
	public	int 	type;
	public	int		mapPos;
	public int		openTimes;
	public	int		key;
	public	long	endTime;
	
	public bsMapActivityChapterData ()
	{
	}
}
