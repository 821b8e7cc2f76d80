/// <summary>
/// Progress record for one chapter: the chapter number plus three progress values, one for each
/// in-chapter index as the field comments label them.
/// </summary>
public class bsMapProcessRunData
{
	public	int		chapterNumber;//章节号
	public	int		mapGameLevel1_proc;//章节序号1的进度
	public	int		mapGameLevel2_proc;//章节序号2的进度
	public	int		mapGameLevel3_proc;//章节序号3的进度
	public bsMapProcessRunData ()
	{
	}
}
