/// <summary>
/// Result codes of the HTTP layer (bsWebRequestManager, packMgr) and of the sign-in replies. NM_OK is 0,
/// the same as a server "r" of 0; the local codes are negative so they never meet a server code.
/// </summary>
public static class net_msg_id_define
{
	public const int NM_OK = 0;
	public const int NM_HTTP_ERROR = -1;
	public const int NM_TIMEOUT = -2;
	public const int NM_REPERT_SEND_PACK = -3;
	public const int NM_SUCC_NEWEMAIL_ERR_EXIST = -101;
	public const int NM_SUCC_LOGIN_ERR_USER = -102;
}
