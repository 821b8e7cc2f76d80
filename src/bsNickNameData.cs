/// <summary>
/// Plain record holding two strings, fname and name, both starting empty.
/// </summary>
public class bsNickNameData
{
	public 	string	fname = string.Empty;
	
	public 	string	name = string.Empty;
	
	public bsNickNameData ()
	{
	}
}
