/// <summary>
/// Holds packet fields, a send counter seeded from packMgr.Ins.max_send_times, and a callback set
/// by setCallBack; Execute forwards to it, or logs an error when none is set.
/// </summary>
public class packItem
{
	public	int 	id;
	public	int 	ht;
	public  string	A;
	public	string 	M;
	public	string 	P;
	public	string 	E;
	public	int		sendTimes = packMgr.Ins.max_send_times;

	private packItemCallback execute;
	public void setCallBack(packItemCallback p)
    {
	    execute = p;
    }
	
	public void Execute(int code, System.Collections.IDictionary msg, packItem pack)
	{
	    if (execute == null)
	    {
			Debuger.LogError("数据包空的处理流程!");
	        return;
	    }
	
	    execute(code,msg,pack);
	}
}
