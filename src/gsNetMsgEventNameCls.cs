/// <summary>
/// Holds the sign-up, email sign-in and game-server entry message names as static strings.
/// </summary>
public class gsNetMsgEventNameCls
{
	public static string s_Do_sign_new_email		= "do_sign_new_email" ;		// 新用户请求登录账号
	public static string s_Do_email_signin			= "do_email_signin" ;		// 老用户登录账号
	public static string s_Do_me_enter_gameServer	= "do_me_enter_gameServer";	//玩家登陆游戏服
}
