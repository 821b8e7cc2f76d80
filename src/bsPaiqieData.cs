/// <summary>
/// Configuration row stored as public fields. dbToGDB must be called after loading; it parses the
/// comma-separated task_required string into task_required_d, which stays null until then.
/// successBase is the base success rate that bsPaiqieRunData.getQuestSuccPre starts from.
/// </summary>
public class bsPaiqieData
{
    public int id_d = 0;
    public string name_d = string.Empty;
    public string description_d = string.Empty;
    public int foot_d = 0;
    public int type_d = 0;
    public int level_d = 0;
    public int lvl_limit_d = 0;
    public int rarity_d = 0;
    public int race_required_d = 0;
    public string task_required = string.Empty;
    public int reward_id_d = 0;
    public int troopNum_d = 0;
    public int[] task_required_d = null;//因为startsvr在进行编解码时，第0位为任务id

    public int successBase = 0;

    public int team_exp_d = 0;
    public int troop_exp_d = 0;
    public long dispatch_time_d = 0;
    public long last_time_d = 0;


    public void dbToGDB()//转换为程序内部数据
    {
        task_required_d = bsStrAnsy.strTrans_Dot_Int(task_required, ',');
    }
}
