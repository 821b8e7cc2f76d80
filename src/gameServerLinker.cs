/*
 * Client-side request hub for the game: it sends HTTP form posts for account sign-up, sign-in and
 * game-server login through bsWebRequestManager, and builds packItem requests for most other
 * features. Each packItem carries a module M, an action A, a delimited parameter string P and a
 * callback, and is queued with packMgr. HTTP reply handlers look up a listener by string key in
 * netMsgCallBackList and forward the result, while packItem replies go straight to the callback
 * set on each item. Sign-in fills cur_login_rc, selectServer derives the per-server URLs, and
 * ask_me_enter_gameServer needs both before it posts. Update pumps packMgr only while logged in
 * with heartPackOpen positive, and ask_login_out resets this state and the other managers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MiniJSON;
using UnityEngine;

public class gameServerLinker : MonoBehaviour
{
	//服务器响应接口
	private static gameServerLinker _ins = null;
	/// <summary>
	/// Lazy singleton that lives on the scene object named "AppInst(Clone)". Until that object
	/// exists, Ins returns null and tries again on the next access, so callers that run early must
	/// tolerate null.
	/// </summary>
	public static gameServerLinker Ins
	{
		get
		{
			if (_ins == null)
			{
				// GameObject.Find only returns active objects. If the object is inactive or not
				// yet spawned, no component is added and nothing is cached.
				GameObject init = GameObject.Find("AppInst(Clone)");
				if (init != null)
				{
					// The component is added only once, because _ins is cached right after. Later
					// accesses skip this whole block, so init and the notification component are
					// never attached twice.
					_ins = init.AddComponent<gameServerLinker>();
					// init must run before any login request is built, because
					// ask_me_enter_gameServer posts gameVersion.
					_ins.init();
					bsLocalNotification ln = init.AddComponent<bsLocalNotification>(); // 还不知道放哪 不自动加载

				}
			}
            return _ins;
		}
	}
	
	/// <summary>
	/// Id of the selected game server. selectServer sets it on success and resets it to 0 on
	/// failure. ask_me_enter_gameServer refuses to post when it is below 1.
	/// </summary>
	public int curGameChooseServer ;
	/// <summary>
	/// Base address of the chosen server. The four URL fields below are all built from it in
	/// selectServer; for a gameIP G, cur_gameUrl_user becomes G + "/index.php/User/".
	/// </summary>
	public string cur_game_ip = string.Empty;
	public string cur_gameUrl = string.Empty;
	public string cur_gameUrl_player = string.Empty;
	public string cur_gameUrl_user = string.Empty;
	public string cur_gameUrl_map = string.Empty;
	/// <summary>
	/// One instance is kept for the whole session. Sign-in calls initSelf on it and logout calls
	/// clearAll on it, and many packItem callbacks are bound to its methods when a request is sent.
	/// </summary>
	public bsPlayerAccountInfo curPlayerInfo = new bsPlayerAccountInfo();
	public serverInfo curServerInfo ;
	/// <summary>
	/// Null means not signed in. It is set only when a sign-in reply carries r "0". isLoginOver,
	/// ask_me_enter_gameServer and Update all test it.
	/// </summary>
	public json_login cur_login_rc ;
	public string gameVersion = "1.3.0.1";
	public string gameVersionDebug = "1";
	/// <summary>
	/// Copy of the comma-split logsrv list from the last successful sign-in reply. It keeps its
	/// previous value when the reply omits logsrv.
	/// </summary>
	public string[] mobileLogSrv ;
	public string mobileStatus = string.Empty;
	// 消息接口列表
	public Dictionary<string,bsRequestCallback> netMsgCallBackList = new Dictionary<string, bsRequestCallback>();
	/// <summary>
	/// The three listener lists map a caller-chosen key to one delegate each. HTTP handlers here
	/// look up keys such as "do_email_signin" in netMsgCallBackList.
	/// </summary>
	public Dictionary<string,packItemCallback> netPackItemCallBackList = new Dictionary<string, packItemCallback>();
	public Dictionary<string,modifyItemCallback> modifyItemCallBackList = new Dictionary<string, modifyItemCallback>();
	/// <summary>
	/// Update pumps packMgr only while this is above 0 and cur_login_rc is set. Logout resets it to
	/// 0, so queued packItems stop being processed.
	/// </summary>
	public int heartPackOpen = 0;
	public bool chuanZhenque = true;

	#region 内部变量
	/// <summary>
	/// Credentials from the last sign-in call, kept so do_email_signin can resend without the
	/// caller.
	/// </summary>
	string ask_email_signin_emailName = string.Empty;
	string ask_email_signin_password = string.Empty;
	/// <summary>
	/// Retry counters for the two login posts. Each is pre-incremented on a failure and reset to 0
	/// once a final result is delivered.
	/// </summary>
	int ask_email_signin_times = 0;
	int ask_me_enter_gameServer_times = 0;
	#endregion


	//==========================================注册================================
	public void addACallBackMsg(string ObjectName, modifyItemCallback callbackEvent)
	{
		// Adds under a new key and overwrites under an existing one. Registering twice never
		// throws, and the last registration wins.
		if (!modifyItemCallBackList.ContainsKey(ObjectName))
		{
			modifyItemCallBackList.Add(ObjectName, callbackEvent);
		}
		else
		{
			modifyItemCallBackList[ObjectName] = callbackEvent;
		}
	}

	/// <summary>
	/// Listener for HTTP-based replies. The key must match the handler name that looks it up, such
	/// as "do_sign_new_email" or "do_me_enter_gameServer".
	/// </summary>
	public void addACallBackMsg(string ObjectName, bsRequestCallback callbackEvent)
	{
		if (!netMsgCallBackList.ContainsKey(ObjectName))
		{
			netMsgCallBackList.Add(ObjectName,callbackEvent);
		}
		else
		{
			netMsgCallBackList[ObjectName] = callbackEvent;
		}
	}

	/// <summary>
	/// Removes only from netPackItemCallBackList. Entries in the other two lists stay registered.
	/// </summary>
	public void RemoveCallBackMsg(string ObjectName)
	{
		if(netPackItemCallBackList.ContainsKey(ObjectName))
			netPackItemCallBackList.Remove(ObjectName);
	}
	/// <summary>
	/// Same add-or-replace rule as the other overloads, applied to packItemCallback listeners.
	/// </summary>
	public void addACallBackMsg(string ObjectName, packItemCallback callbackEvent)
	{
		if (!netPackItemCallBackList.ContainsKey(ObjectName))
		{
			netPackItemCallBackList.Add(ObjectName,callbackEvent);
		}
		else
		{
			netPackItemCallBackList[ObjectName] = callbackEvent;
		}
	}

	//==========================================注册================================


	//==========================================基础接口调用================================
	public void init()
	{
		gameVersion = bsVersionInfoMgr.strServerVersion + "." + gameVersionDebug;
		if (gameVersion == string.Empty)
		{
			gameVersion = "0.0.0.0";
		}
	}

	//==========================================基础接口调用================================

	private void doCallBackMsg()
	{
		//===监听名字相同的的网络请求的回调=== 已经移动至管理类
		
	}

	#region 帐号相关 登录login相关
	/// <summary>
	/// True from the moment a sign-in reply with r "0" stores cur_login_rc until logout or the next
	/// sign-in attempt clears it.
	/// </summary>
	public bool isLoginOver()
	{
		if(cur_login_rc == null)
			return false;
		else
		{
			return true;
		}
	}
	/// <summary>
	/// 请求连接 切换服务器 关闭连接清空数据。
	/// </summary>
	public void ask_login_out()
	{
		// Heartbeat is switched off first, so Update stops pumping packMgr while the managers
		// below are being emptied.
		heartPackOpen = 0;
		// Clearing the login record makes isLoginOver false and blocks ask_me_enter_gameServer
		// until a new sign-in succeeds.
		cur_login_rc = null;
        // Each manager drops its cached per-account data, so nothing from the previous player
        // survives into the next login.
        curPlayerInfo.clearAll();
        bsTeamMgr.Ins.clearAll();
        bsMapInfoMgr.Ins.clearAll();
        bsShopMgr.Ins.clearAll();
        bsBroadcastTip.Ins.clearAll();
        packMgr.Ins.clearAll();
        bsFriendMgr.Ins.clearAll();
        bsMailMgr.Ins.clearAll();
        bsInDaoLogicMgr.Ins.clearAll();
        bsShangchengMgr.Ins.clearAll();
        SystemSwitch.logOutClear();
        TcpManager.LogOutClear();
        GuideManager.Instance.clearAll();
		// The chat manager's Ins may be null, so it is the only manager checked before clearAll.
		if(bsChatIntfMgr.Ins != null)
		{
			bsChatIntfMgr.Ins.clearAll();
		}
        // Runs after packMgr.clearAll, so it acts on the freshly emptied pack queue.
        packMgr.Ins.re_login_game();
        // Drops pending HTTP requests, so a late sign-in or login reply is not handled after
        // logout.
        bsWebRequestManager.GetInstance().clear();
        // The logout listener is called with an empty string and code 0, since there is no server
        // reply to pass on.
        if (netMsgCallBackList.ContainsKey("ask_login_out"))
		{
			bsRequestCallback v = netMsgCallBackList["ask_login_out"];
			v(string.Empty, 0, string.Empty);
		}
	}



    #region 帐号注册
    /// <summary>
    /// Posts the sign-up form to the login host. The reply arrives in do_sign_new_email, which
    /// forwards it to the "do_sign_new_email" listener.
    /// </summary>
    public void ask_sign_new_email(string signEmail, string password, string confirmPassword)
    {
        WWWForm f = new WWWForm();
        f.AddField("email", signEmail);
        f.AddField("account", password);
        f.AddField("password", confirmPassword);
        // The configured user address is passed through ServerAddress.Map before "signup/" is
        // appended.
        string url = ServerAddress.Map(serverListMgr.LOGIN_IP_User_Address) + "signup/";
        bsWebRequestManager.GetInstance().SendRequest(url, f, do_sign_new_email);
    }
	/// <summary>
	/// 帐号注册回调
	/// </summary>
	public void do_sign_new_email(string str, int returnID, string error)
	{
		// Unlike sign-in, this handler never resends. Timeouts and HTTP errors go straight to the
		// listener with their original code.
		Debuger.LogError("do_sign_new_email r: " + str);

		if(returnID == net_msg_id_define.NM_OK)
		{
			// The reply is expected as a JSON object with an "r" code and a "d" payload. Every r
			// other than "0" is mapped to NM_SUCC_NEWEMAIL_ERR_EXIST, so the listener cannot tell
			// those codes apart.
			IDictionary v = (IDictionary)Json.Deserialize(str);
			
			string r = v["r"].ToString();
			if(r == "0")
			{
				IDictionary data = (IDictionary)v["d"];
				string id = data["id"].ToString();
				string token = data["token"].ToString();
			}
			else if(r == "1")
			{
				returnID = net_msg_id_define.NM_SUCC_NEWEMAIL_ERR_EXIST;
			}
			else if(r == "2")
			{
				returnID = net_msg_id_define.NM_SUCC_NEWEMAIL_ERR_EXIST;
			}
			else if(r == "3")
			{
				returnID = net_msg_id_define.NM_SUCC_NEWEMAIL_ERR_EXIST;
			}
			else
			{
				//1：max : 3 
				returnID = net_msg_id_define.NM_SUCC_NEWEMAIL_ERR_EXIST;
			}
		}
		else if(returnID == net_msg_id_define.NM_TIMEOUT)
		{
		}
		else if(returnID == net_msg_id_define.NM_HTTP_ERROR)
		{
		}
		
		// The listener gets the raw reply text together with the possibly remapped returnID and
		// the original error string.
		if (netMsgCallBackList.ContainsKey("do_sign_new_email"))
		{
			bsRequestCallback v = netMsgCallBackList["do_sign_new_email"];
			v(str, returnID, error);
		}
	}
	#endregion


    #region 帐号登陆
    /// <summary>
    /// 帐号登陆
    /// </summary>
    public int ask_email_signin(string emailName, string password)
    {
		// Clears the previous login before posting, so isLoginOver stays false until this reply
		// succeeds.
		Debuger.Log("ask_email_signin_0");
        ask_email_signin_emailName = emailName;
        ask_email_signin_password = password;
        // Resets the player record now, so data from an earlier account is not mixed with the new
        // login.
        curPlayerInfo.initSelf();
        cur_login_rc = null;
        WWWForm f = new WWWForm();

		Debuger.Log("android_email:" + SDKMSG.Instance.LoginSussParams[1] as string);

		Debuger.Log("iandroid_device_id:" + SDKMSG.Instance.LoginSussParams[2] as string);


		// The posted fields come from SDKMSG.Instance.LoginSussParams: index 1 as email, 0 as
		// password and 2 as device id. The method arguments are only stored for the retry path.
		f.AddField("email", SDKMSG.Instance.LoginSussParams[1] as string);
		f.AddField("password", SDKMSG.Instance.LoginSussParams[0] as string);
		f.AddField("device_id",  SDKMSG.Instance.LoginSussParams[2] as string);

		f.AddField("pf", "hy");
		// The sign-in address is the mapped login host plus "index.php/user/login". The reply is
		// handled by do_email_signin.
		string url = ServerAddress.Map(serverListMgr.LOGIN_IP_address) + "index.php/user/login" ;


		Debuger.Log("ask_email_signin_:" + url);
		bsWebRequestManager.GetInstance().SendRequest(url, f, do_email_signin);
		Debuger.Log("ask_email_signin:SendRequest(url,f,do_email_signin)" + url);
		// Returns 0 whether or not the request could be sent. The outcome reaches callers only
		// through the "do_email_signin" listener.
		return 0 ;
	}
	
	/// <summary>
	/// On r == "0" this fills cur_login_rc from "d". Any other code becomes NM_SUCC_LOGIN_ERR_USER.
	/// On a timeout or HTTP error it resends the sign-in and returns early, until packMgr's
	/// max_send_times posts have failed; then the listener gets the error.
	/// </summary>
	public void do_email_signin(string str, int returnID, string error)
	{
		// Only an HTTP success is parsed. Network failures fall through to the retry branches
		// below.
		if(returnID == net_msg_id_define.NM_OK)
		{			
			IDictionary v = (IDictionary)Json.Deserialize(str);
			Debuger.Log("sever:" + str);

			string r = v["r"].ToString();
			if(r == "0")
			{
				// A fresh json_login replaces any earlier record, so no fields carry over from a
				// previous account.
				cur_login_rc = new json_login();
				
				IDictionary data = (IDictionary)v["d"];

				cur_login_rc.d.id =  data["id"].ToString();
				cur_login_rc.d.token =  data["token"].ToString();

				cur_login_rc.d.lastsrv =  data["lastsrv"].ToString();
                // When logsrv is present and not "0", it is split on commas: "a,b" gives two
                // entries. A value of "0" leaves d.logsrv untouched, and mobileLogSrv copies
                // d.logsrv in both cases.
                if (data["logsrv"] != null)
                {
                    if (!data["logsrv"].ToString().Equals("0"))
                    {
                        cur_login_rc.d.logsrv = data["logsrv"].ToString().Split(',');
                    }
                    mobileLogSrv = cur_login_rc.d.logsrv;
                }
				// A missing status is stored as "0". mobileStatus mirrors the value, and
				// ask_me_enter_gameServer posts it as "status".
				if(data["status"] != null)
				{
					cur_login_rc.d.status = data["status"].ToString();
				}
				else
				{
					cur_login_rc.d.status = "0" ;
				}
				mobileStatus = cur_login_rc.d.status;
				
			}
			else
			{
				returnID = net_msg_id_define.NM_SUCC_LOGIN_ERR_USER;
			}
		}
		else if(returnID == net_msg_id_define.NM_TIMEOUT && ++ask_email_signin_times < packMgr.Ins.max_send_times)
		{
			// The resend reuses the stored arguments. It also clears cur_login_rc and player info
			// again before posting.
			ask_email_signin(ask_email_signin_emailName, ask_email_signin_password);
			return;
		}
		else if(returnID == net_msg_id_define.NM_HTTP_ERROR && ++ask_email_signin_times < packMgr.Ins.max_send_times)
		{
			ask_email_signin(ask_email_signin_emailName, ask_email_signin_password);
			return;
		}
		// Reached on success, on a server error code, and once retries run out, so the next
		// sign-in starts counting from 0.
		ask_email_signin_times = 0;
		
		Debuger.Log("do_email_signin_0000");
		// The listener is notified only once per sign-in attempt, after all retries. It receives
		// NM_OK, NM_SUCC_LOGIN_ERR_USER or the last network code.
		if (netMsgCallBackList.ContainsKey("do_email_signin"))
		{
			bsRequestCallback v = netMsgCallBackList["do_email_signin"];
			v(str, returnID, error);
		}
	}
	#endregion

	/// <summary>
	/// Second login step. It exchanges the sign-in token for a game session on the selected server
	/// and returns false without posting when either prerequisite is missing.
	/// </summary>
	public bool ask_me_enter_gameServer()
	{
		// A server must have been chosen through selectServer, which sets this to a positive id.
		if(curGameChooseServer < 1)
			return false;
		if(cur_login_rc == null)
			return false;
		Debuger.Log("登陆请求 ： " + cur_gameUrl_user);
		WWWForm f = new WWWForm();
		// Token and account id come from the sign-in reply, so this must follow a successful
		// do_email_signin.
		f.AddField("token", cur_login_rc.d.token);
		f.AddField("user_id", cur_login_rc.d.id);
		f.AddField("sig", "2");
		f.AddField("version", gameVersion);
        f.AddField("plat", bsCfgInfo.getOS());
		f.AddField("status", cur_login_rc.d.status);
		f.AddField("plat", "web");
		f.AddField("channel", "default");
		f.AddField("sub_channel", "default");
		f.AddField("udid", "0");
		// cur_gameUrl_user is empty until selectServer succeeds, but the check on
		// curGameChooseServer above already rules that case out.
		string url = cur_gameUrl_user + "login/";

		// The reply is handled by do_me_enter_gameServer, which retries through this same method.
		bsWebRequestManager.GetInstance().SendRequest(url, f, do_me_enter_gameServer);
		return true;
	}
	
	/// <summary>
	/// r starts as "-1" so that an unreadable or failed reply is still passed to the listener as an
	/// integer code. A timeout or HTTP error resends the request and returns without notifying,
	/// until packMgr's max_send_times posts have failed.
	/// </summary>
	public void do_me_enter_gameServer(string str, int returnID, string error)
	{
		Debuger.Log("do_me_enter_gameServer " + str);
		string r = "-1";
		if(returnID == net_msg_id_define.NM_OK)
		{
			// Any network code other than timeout or HTTP error skips parsing and reaches the
			// listener with r still "-1".
			IDictionary v = (IDictionary)Json.Deserialize(str);
			r = v["r"].ToString();
			if(r == "0")
			{
				IDictionary di = (IDictionary)v["d"];
				// On r "0" the reply's player fields are copied into curPlayerInfo. Login id and
				// token are copied from the sign-in record, so both steps' data end up in one
				// object.
				curPlayerInfo.player_id = Convert.ToInt32(di["player_id"].ToString()) ;
                curPlayerInfo.curGameRoleCreatTime = Convert.ToInt32(di["create_time"]);
				curPlayerInfo.login_id = cur_login_rc.d.id;
				curPlayerInfo.token = cur_login_rc.d.token ;
				
				curPlayerInfo.name = di["name"].ToString();
				curPlayerInfo.level = Convert.ToInt32(di["level"].ToString());
				curPlayerInfo.vip_level = 1;
				curPlayerInfo.exp = Convert.ToInt32(di["exp"].ToString());
				curPlayerInfo.coin =  Convert.ToInt32(di["coin"].ToString());
				curPlayerInfo.sta = Convert.ToInt32(di["sta"]); 
				curPlayerInfo.diamond = Convert.ToInt32(di["diamond"].ToString());
                // A name of "0" or level 0 is treated as no avatar yet, so an avatar is created
                // instead of loading the team. Otherwise the team is set up from the same reply
                // and ask_me_info requests the full player data.
                if (curPlayerInfo.name == "0" || curPlayerInfo.level == 0)
                {
                    ask_CreateAvatar("rururu1", 1);  
                    //下面发送初始化
                }
                else
                {
                    // The team manager reads its data from the same reply dictionary before
                    // ask_me_info queues the init request.
                    bsTeamMgr.Ins.init_me_net_data(di);
                    ask_me_info();
                }
                SDKMSG.Instance.updateHtPlayerPay();
			}
            else
            {
                // r "1" is handled as a player with no role name: only ids and token are stored,
                // and an avatar is created. create_time is optional here but required in the r "0"
                // branch.
                if (r == "1")
                {
                    //角色名为空，创建角色
                    IDictionary di = (IDictionary)v["d"];
                    curPlayerInfo.player_id = Convert.ToInt32(di["player_id"].ToString());
                    curPlayerInfo.login_id = cur_login_rc.d.id;
                    if (di["create_time"] != null)
                    {
                        curPlayerInfo.curGameRoleCreatTime = Convert.ToInt32(di["create_time"]);
                    }
                    curPlayerInfo.token = cur_login_rc.d.token;
                    ask_CreateAvatar("rururu1", 1); 
                    SDKMSG.Instance.updateHtPlayerPay();
                }
                else if (r == "9006") 
                {
                    string errormessage = v["d"].ToString();
                }
                // Every non-zero r is logged, including "1", even though that case continues into
                // avatar creation.
                Debuger.LogError("do_me_enter_gameServer sr error = " + r);
            }
		}
		else if(returnID == net_msg_id_define.NM_TIMEOUT && ++ask_me_enter_gameServer_times < packMgr.Ins.max_send_times)
		{
			// Retries reuse the stored login data. The same pre-increment rule as sign-in caps the
			// total posts at max_send_times.
			ask_me_enter_gameServer();
			return ;
		}
		else if(returnID == net_msg_id_define.NM_HTTP_ERROR && ++ask_me_enter_gameServer_times < packMgr.Ins.max_send_times)
		{
			ask_me_enter_gameServer();
			return ;
		}
		// Reset on every final outcome, so a later server switch gets a full set of retries.
		ask_me_enter_gameServer_times = 0;
		
		if (netMsgCallBackList.ContainsKey("do_me_enter_gameServer"))
		{
			bsRequestCallback v = netMsgCallBackList["do_me_enter_gameServer"];
			// The listener receives the server code r, not returnID. After a success it gets 0,
			// and after exhausted network retries it gets -1.
			v(str, int.Parse(r), error);
		}
	}
	
     
	#endregion
	
	#region 服务器列表

	/// <summary>
	/// Switches the server list to id and derives every game URL from the chosen server's gameIP.
	/// Returns 0 on success and -1 when serverListMgr finds no such server.
	/// </summary>
	public int selectServer(int id)
	{
		// curServerInfo is assigned before the null check, so a failed selection leaves it null.
		serverInfo v =  serverListMgr.Ins.setCurServerID(id);
		curServerInfo = v;
		// For a gameIP G, the URLs become G + "/index.php/Request/unpack/", G +
		// "/index.php/Player/", G + "/index.php/User/" and G + "/index.php/Map".
		if(v != null)
		{
			cur_game_ip = v.gameIP;



			cur_gameUrl = cur_game_ip + "/index.php/Request/unpack/";
			cur_gameUrl_player = cur_game_ip + "/index.php/Player/";
			cur_gameUrl_user =  cur_game_ip + "/index.php/User/";
			cur_gameUrl_map = cur_game_ip + "/index.php/Map";
			curGameChooseServer = id;
            return 0;
		}
		// On failure the URL fields keep their previous values, but curGameChooseServer 0 makes
		// ask_me_enter_gameServer refuse to post.
		curGameChooseServer = 0;
		return -1;
	}

	#endregion

	#region 新手引导
	/// <summary>
	/// Tells the server which guide steps remain, as a '|'-joined list. Returns false when there
	/// are no steps or a setGuide request is already pending, and true once the request is queued.
	/// </summary>
	public bool ask_markYinDaoComplete(bool bSpecified = false, int step = 0)
	{
		// An empty or missing step array sends nothing, since there would be no step list to
		// report.
		if (bsInDaoLogicMgr.Ins.guideStepArray == null || bsInDaoLogicMgr.Ins.guideStepArray.Length < 1)
		{
			Debuger.LogError("ask_markYinDaoComplete_err_0");
			return false;
		}
		int[] guideArray = bsInDaoLogicMgr.Ins.guideStepArray;

		string guideStepString = string.Empty;

		// With bSpecified, every entry equal to step is removed. For [3,5,7] and step 5 the result
		// is "3|7", and if every entry matches, the list is empty.
		if (bSpecified)
		{
			for (int i = 0; i < guideArray.Length; i++)
			{
				if (guideArray[i] != step)
				{
					guideStepString += "|" + guideArray[i];
				}
			}
			// The loop prefixes each kept entry with '|', so the leading separator is dropped
			// once.
			if (guideStepString.Length > 0 && guideStepString[0] == '|')
			{
				guideStepString = guideStepString.Remove(0, 1);
			}
		}
		else
		{
			// Without bSpecified, the first entry is dropped as completed: [3,5,7] gives "5|7",
			// and a single-entry array gives an empty list.
			if (bsInDaoLogicMgr.Ins.guideStepArray.Length > 1)
			{
				guideStepString = string.Empty + guideArray[1];
				for (int i = 2; i < guideArray.Length; i++)
				{
					guideStepString += "|" + guideArray[i];
				}
			}
			else
			{
				guideStepString = string.Empty;
			}
		}

		// Like every packItem sender here, nothing is sent when checkExistPackItem returns true
		// for this module/action pair. The step string is built first but then discarded.
		if (packMgr.Ins.checkExistPackItem("player", "setGuide"))
		{
			Debuger.LogError("ask_markYinDaoComplete_err_1");
			return false;
		}
		// Typical packItem sequence: take an id from packMgr, set module M, action A and parameter
		// string P, bind the reply callback, then queue with limitSendPack. The reply goes to the
		// bound callback, not to the listener lists.
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "player";
		n.A = "setGuide";
		n.P = guideStepString;
		n.setCallBack(bsInDaoLogicMgr.Ins.do_markYinDaoComplete);
		packMgr.Ins.limitSendPack(n);
		return true;
	}
	#endregion

	#region 领取跨服战奖励
	/// <summary>
	/// Sends Welfare/firstRecharge with a fixed parameter value. The reply goes to
	/// curPlayerInfo.do_reward_receive.
	/// </summary>
	public void ask_Rewardreceive()
	{
		if(packMgr.Ins.checkExistPackItem("Welfare","firstRecharge"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Welfare";
		n.A = "firstRecharge";
		int rewid = 100;
		n.P = rewid.ToString();
		n.setCallBack(curPlayerInfo.do_reward_receive);
		packMgr.Ins.limitSendPack(n);
		
	}
	#endregion



	#region 商城购买
	/// <summary>
	/// P is the shop id as text. The result is handled by
	/// bsShangchengMgr.do_shangchengBuyWithDiamond.
	/// </summary>
	public void ask_shangchengBuyWithDiamond(int shopId)
	{
		if(packMgr.Ins.checkExistPackItem("shop","buyWithDiamond"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "shop";
		n.A = "buyWithDiamond";
		n.P = shopId.ToString();
		n.setCallBack(bsShangchengMgr.Ins.do_shangchengBuyWithDiamond);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 作弊发送
	/// <summary>
	/// Only records an entry locally and sends nothing; ask_last_zuobiReport uploads entries later.
	/// If no role matches roleId, nothing is recorded.
	/// </summary>
	public void ask_zuobiReport(int roleId)
	{
		List<bsZuobiInfo> list = curPlayerInfo.zuobiInfoList;
		bsRoleRunData roleData = bsTeamMgr.Ins.get_baby_by_realid_SB(roleId);
		if (roleData != null)
		{
			bsZuobiInfo zb = new bsZuobiInfo();
			zb.zuobiType = 0;
			// Type 0 entries read "2*" followed by id, a colon, and then attack, magic defence and
			// life separated by commas. For example, id 9 with values 100, 20 and 500 gives
			// "2*9:100,20,500".
			zb.zuobiStr = "2*" + roleData.id_od + ":" + roleData.phyAttack_od + "," + roleData.magicDefense_od + "," + roleData.life_od;
			// The oldest entry is dropped only when the count is already above 500, so the list
			// peaks at 501 entries: 501 drops to 500 and then grows back to 501.
			if (list.Count > 500)
			{
				list.RemoveAt(0);
			}
			list.Add(zb);
		}
	}
	/// <summary>
	/// Type 1 entries are built the same way, but read the live battle role's base attack, physical
	/// defence and health. An unknown role name records nothing.
	/// </summary>
	public void ask_zuobiReport_battle(string roleInstName)
	{
		List<bsZuobiInfo> list = curPlayerInfo.zuobiInfoList;
		RoleLogic roleLogic = GameWorld.Instance.findRole(roleInstName);
		if (roleLogic != null)
		{
			bsZuobiInfo zb = new bsZuobiInfo();
			zb.zuobiType = 1;
			zb.zuobiStr = "2*" + roleLogic.m_iRoleID + ":" + roleLogic.mPropIO.mBasePropSet.mPropList[(int)RolePropID.rpAttack] +
					"," + roleLogic.mPropIO.mBasePropSet.mPropList[(int)RolePropID.rpPhysicDefence] + "," + roleLogic.mPropIO.mBasePropSet.mPropList[(int)RolePropID.rpHealth];

			if (list.Count > 500)
			{
				list.RemoveAt(0);
			}
			list.Add(zb);
		}
	}


	/// <summary>
	/// Type 2 entries are "1*" followed by the item uuid, with the same 500-entry cap. This
	/// overload records unconditionally.
	/// </summary>
	public void ask_zuobiReport_item(string uuid)
	{
		List<bsZuobiInfo> list = curPlayerInfo.zuobiInfoList;
		bsZuobiInfo zb = new bsZuobiInfo();
		zb.zuobiType = 2;
		zb.zuobiStr = "1*" + uuid;
		if (list.Count > 500)
		{
			list.RemoveAt(0);
		}
		list.Add(zb);
	}

	/// <summary>
	/// Uploads only the oldest recorded entry per call, so callers must call repeatedly to drain
	/// the list. With an empty list it only logs.
	/// </summary>
	public void ask_last_zuobiReport()
	{
		List<bsZuobiInfo> list = curPlayerInfo.zuobiInfoList;
		if (list.Count > 0)
		{
			// 提交数据
            bsZuobiInfo zb = list[0];
            // Unlike the other senders, this request skips the duplicate check and is queued with
            // addPack rather than limitSendPack.
            int packserver_id = packMgr.Ins.applyPackID();
            packItem n = new packItem();
		    n.id = packserver_id;
		    n.M = "Player";
		    n.A = "gameGuard";
		    n.P = string.Empty;
            // The entry text goes in the E field while P stays empty.
            n.E = zb.zuobiStr;
            n.setCallBack(bsZuobiChuli.Ins.do_zuobiReport);
            // The entry is removed from the local list right after queueing, whatever the server
            // replies, so a failed upload is not retried from here.
            packMgr.Ins.addPack(n);
			switch (zb.zuobiType)
			{
			case 0:
				Debuger.LogError("战斗前作弊!：" + zb.zuobiStr);
				break;
			case 1:
				Debuger.LogError("战斗中作弊!：" + zb.zuobiStr);
				break;
			case 2:
				Debuger.LogError("战斗前道具作弊!：" + zb.zuobiStr);
				break;
			default: break;
			}

			// 从本地删除

			list.RemoveAt(0);
		}
		else
		{
			Debuger.LogError("太遗憾了!然而并没有任何作弊...");
		}
	}
	#endregion


	#region 爬塔排行榜
	/// <summary>
	/// P is the tower type as text. The ranking reply goes to bsPataMgr.do_GoPataRank.
	/// </summary>
	public void ask_GoPataRank(int towerType)
    {
        if (packMgr.Ins.checkExistPackItem("Tower", "rank"))
        {
            return;
        }

        int packserver_id = packMgr.Ins.applyPackID();
        packItem n = new packItem();
        n.id = packserver_id;
        n.M = "Tower";
        n.A = "rank";
        n.P = string.Empty + towerType;
        n.setCallBack(bsPataMgr.Ins.do_GoPataRank);
        packMgr.Ins.limitSendPack(n);
    }

    #region 爬塔战斗开始
    /// <summary>
    /// Sends "stage,team,friend,item", with the team's ids joined by ';'. An empty or null team
    /// logs an error and sends nothing.
    /// </summary>
    public void ask_PataBattleStart(int stageId, List<int> teamRoleIdList, int friendWorldId, int battleItemId)
    {
        if (teamRoleIdList == null || teamRoleIdList.Count < 1)
        {
            Debuger.LogError("错误!队伍为空!");
            return;
        }
        // Example: stage 3, team [11,12], friend 0 and item 0 build "3,11;12,0,0".
        string teamRoleStr = string.Empty + stageId + "," + teamRoleIdList[0];
        for (int i = 1; i < teamRoleIdList.Count; i++)
        {
            teamRoleStr += ";" + teamRoleIdList[i];
        }

        teamRoleStr += "," + friendWorldId;
		teamRoleStr += "," + battleItemId;

		// The parameter string is built before the duplicate check, so a pending Tower/start
		// simply discards it.
		if (packMgr.Ins.checkExistPackItem("Tower", "start"))
		{
			return;
		}

        int packserver_id = packMgr.Ins.applyPackID();
        packItem n = new packItem();
        n.id = packserver_id;
        n.M = "Tower";
        n.A = "start";
        n.P = teamRoleStr;
        n.setCallBack(bsPataMgr.Ins.do_PataBattleStart);
        packMgr.Ins.limitSendPack(n);
    }
    #endregion

    #region 爬塔战斗结束
    /// <summary>
    /// Reports a tower fight result to Tower/over. Team ids and alive flags must be lists of equal,
    /// non-zero length, or an error is logged and nothing is sent.
    /// </summary>
    public void ask_PataBattleOver(int isWin, int stageId, List<int> teamRoleIdList, List<bool> roleIdIsLiveList, int friendId, int friendAlive, int itemId, int itemNum, int gameTime)
    {
        if (teamRoleIdList == null || teamRoleIdList.Count < 1 || roleIdIsLiveList == null || roleIdIsLiveList.Count < 1 || teamRoleIdList.Count != roleIdIsLiveList.Count)
        {
            Debuger.LogError("错误!队伍为空!");
            return;
        }
        // Each member is written as id|alive with alive 1 or 0, joined by ';'. The string starts
        // with the win flag and stage.
        string teamRoleStr = isWin + "," + stageId + "," + teamRoleIdList[0] + "|" + (roleIdIsLiveList[0] ? 1 : 0);
        for (int i = 1; i < teamRoleIdList.Count; i++)
        {
            int bb = roleIdIsLiveList[i] ? 1 : 0;
            teamRoleStr += ";" + teamRoleIdList[i] + "|" + bb;
        }

		// The friend and item fields are each "0" when absent, otherwise id|alive and id|count.
		// Example: win 1, stage 3, team [11,12] with alive [true,false], no friend, item 5 × 2 and
		// time 90 give "1,3,11|1;12|0,0,5|2,90".
		if (friendId == 0)
		{
			teamRoleStr += ",0";
		}
		else
		{
			teamRoleStr += "," + friendId.ToString() + "|" + friendAlive.ToString();
		}

		if (itemId == 0)
		{
			teamRoleStr += ",0";
		}
		else
        {
			teamRoleStr += "," + itemId.ToString() + "|" + itemNum.ToString();
		}

		teamRoleStr += "," + gameTime;

		if (packMgr.Ins.checkExistPackItem("Tower", "over"))
		{
			return;
		}

        int packserver_id = packMgr.Ins.applyPackID();
        packItem n = new packItem();
        n.id = packserver_id;
        n.M = "Tower";
        n.A = "over";
        n.P = teamRoleStr;
        n.setCallBack(bsPataMgr.Ins.do_PataBattleOver);
        packMgr.Ins.limitSendPack(n);
    }
    #endregion
	// end 爬塔
	#endregion


	#region 邮箱
	public void ask_MailRefresh()
	{
		// Requests the mailbox list. No parameter is sent, and the reply goes to
		// bsMailMgr.do_MailRefresh.
		if(packMgr.Ins.checkExistPackItem("Mail","init"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Mail";
		n.A = "init";
		n.P = string.Empty;
		n.setCallBack(bsMailMgr.Ins.do_MailRefresh);
		packMgr.Ins.limitSendPack(n);
	}
	
	/// <summary>
	/// P is the mail id. It is also stored in bsMailMgr.buffId before queueing, so the reply
	/// handler knows which mail was opened.
	/// </summary>
	public void ask_MailOnClick(int mailID)
	{
		if(packMgr.Ins.checkExistPackItem("Mail","onclick"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Mail";
		n.A = "onclick";
		n.P = string.Empty + mailID;
		bsMailMgr.Ins.buffId = mailID;
		n.setCallBack(bsMailMgr.Ins.do_MailOnClick);
		packMgr.Ins.limitSendPack(n);
	}
	
	/// <summary>
	/// Same pattern as opening a mail, but the id is parked in buffId2 for do_MailReceiveReward.
	/// </summary>
	public void ask_MailReceiveReward(int mailID)
	{
		if(packMgr.Ins.checkExistPackItem("Mail","receiveReward"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Mail";
		n.A = "receiveReward";
		n.P = string.Empty + mailID;
		bsMailMgr.Ins.buffId2 = mailID;
		n.setCallBack(bsMailMgr.Ins.do_MailReceiveReward);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 兑换码
	/// <summary>
	/// The code is sent as typed, with no delimiter added. The result is handled by
	/// bsMailMgr.do_RedeemCode.
	/// </summary>
	public void ask_RedeemCode(string code)
	{
		if(packMgr.Ins.checkExistPackItem("Welfare","coupon"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Welfare";
		n.A = "coupon";
		n.P = code;
		n.setCallBack(bsMailMgr.Ins.do_RedeemCode);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion


	#region 推荐工会
	/// <summary>
	/// Requests a set of recommended guilds. The reply fills curPlayerInfo through
	/// do_recommend_UnionData.
	/// </summary>
	public void ask_RecommendGuildData()
	{
		if(packMgr.Ins.checkExistPackItem("Union","randUnions"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Union";
		n.A = "randUnions";
		n.P = string.Empty;
		n.setCallBack(curPlayerInfo.do_recommend_UnionData);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 申请入会
	/// <summary>
	/// Requests the guild's pending membership requests. No parameter is sent.
	/// </summary>
	public void ask_ApplyGuildMember()
	{
		if(packMgr.Ins.checkExistPackItem("Union","requests"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Union";
		n.A = "requests";
		n.P = string.Empty;
		n.setCallBack(curPlayerInfo.do_Apply_GuildMember);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion


	#region 工会修改设置
	/// <summary>
	/// Guild settings are sent in the order "icon,joinType,minLevel,announcement". The announcement
	/// is appended last as given.
	/// </summary>
	public void ask_ModifyGuildSetting(int iconId, int joinType, int joinMinLv, string announce)
	{
		if(packMgr.Ins.checkExistPackItem("Union","modify"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Union";
		n.A = "modify";
		n.P = string.Format("{0},{1},{2},{3}", iconId, joinType, joinMinLv, announce);
		n.setCallBack(curPlayerInfo.do_ModifyGuildSetting);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 工会同意、拒绝申请
	/// <summary>
	/// P is "worldId,agreeFlag", with the flag passed through unchanged. The reply goes to
	/// curPlayerInfo.do_DealApplyMember.
	/// </summary>
	public void ask_DealApplyMember(int worldId, int iAgree)
	{
		if(packMgr.Ins.checkExistPackItem("Union","agree"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Union";
		n.A = "agree";
		n.P = string.Format("{0},{1}", worldId, iAgree);
		n.setCallBack(curPlayerInfo.do_DealApplyMember);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 工会会长、官员 查看会员阵容
	/// <summary>
	/// Asks for the lineup of the guild member with this world id.
	/// </summary>
	public void ask_GuildMemberFristHero(int worldId)
	{
		if(packMgr.Ins.checkExistPackItem("Union","troopInfo"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Union";
		n.A = "troopInfo";
		n.P = worldId.ToString();
		n.setCallBack(curPlayerInfo.do_GuildMemberFristHero);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 工会官员会长任命
	/// <summary>
	/// P is "worldId,career". The server applies the appointment and answers through
	/// do_GuildHumanResource.
	/// </summary>
	public void ask_GuildHumanResource(int worldId, int career)
	{
		if(packMgr.Ins.checkExistPackItem("Union","appoint"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Union";
		n.A = "appoint";
		n.P = string.Format("{0},{1}", worldId, career);
		n.setCallBack(curPlayerInfo.do_GuildHumanResource);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 将成员请出工会
	/// <summary>
	/// Removes the member with this world id from the guild.
	/// </summary>
	public void ask_GuildKickOut(int worldId)
	{
		if(packMgr.Ins.checkExistPackItem("Union","kickout"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Union";
		n.A = "kickout";
		n.P = worldId.ToString();
		n.setCallBack(curPlayerInfo.do_GuildKickOut);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 退出工会
	/// <summary>
	/// Leaves the current guild. No parameter is sent.
	/// </summary>
	public void ask_GuildQuit()
	{
		if(packMgr.Ins.checkExistPackItem("Union","quit"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Union";
		n.A = "quit";
		n.P = string.Empty;
		n.setCallBack(curPlayerInfo.do_GuildQuit);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 请求成员赠送将魂
	/// <summary>
	/// Asks guild members to donate for the given hero id.
	/// </summary>
	public void ask_GuildGetPresent(int heroId)
	{
		if(packMgr.Ins.checkExistPackItem("Union","requestDonate"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Union";
		n.A = "requestDonate";
		n.P = heroId.ToString();
		n.setCallBack(curPlayerInfo.do_GuildGetPresent);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 赠送将魂给成员
	/// <summary>
	/// Donates to the member with this world id.
	/// </summary>
	public void ask_GuildGivePresent(int worldId)
	{
		if(packMgr.Ins.checkExistPackItem("Union","donate"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Union";
		n.A = "donate";
		n.P = worldId.ToString();
		n.setCallBack(curPlayerInfo.do_GuildGivePresent);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 发送消息
	/// <summary>
	/// The message text is sent as P unchanged. The reply goes to do_GuildSendMessage.
	/// </summary>
	public void ask_GuildSendMessage(string msgContent)
	{
		if(packMgr.Ins.checkExistPackItem("Union","message"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Union";
		n.A = "message";
		n.P = msgContent;
		n.setCallBack(curPlayerInfo.do_GuildSendMessage);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 加载自己的公会
	/// <summary>
	/// Loads the player's own guild data into curPlayerInfo through do_init_UnionData.
	/// </summary>
	public void ask_InitGuild()
	{
		if(packMgr.Ins.checkExistPackItem("Union","init"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Union";
		n.A = "init";
		n.P = string.Empty;
		n.setCallBack(curPlayerInfo.do_init_UnionData);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 创建公会
	/// <summary>
	/// Creation fields are sent in the order "name,icon,joinType,minLevel". The name comes first
	/// here, unlike the settings request above.
	/// </summary>
	public void ask_CreateGuild(string guildName, int guildIconId, int joinType, int joinMinLv)
	{
		if(packMgr.Ins.checkExistPackItem("Union","create"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Union";
		n.A = "create";
		n.P = string.Format("{0},{1},{2},{3}", guildName, guildIconId, joinType, joinMinLv);
		n.setCallBack(curPlayerInfo.do_create_UnionData);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 搜索工会
	/// <summary>
	/// P is the search key as typed. The results go to curPlayerInfo.do_search_UnionData.
	/// </summary>
	public void ask_SearchGuild(string guildKey)
	{
		if(packMgr.Ins.checkExistPackItem("Union","find"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Union";
		n.A = "find";
		n.P = guildKey;
		n.setCallBack(curPlayerInfo.do_search_UnionData);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion


	#region 入会
	/// <summary>
	/// Applies to join the guild with this id.
	/// </summary>
	public void ask_JoinGuild(int guildId)
	{
		if(packMgr.Ins.checkExistPackItem("Union","join"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Union";
		n.A = "join";
		n.P = guildId.ToString();
		n.setCallBack(curPlayerInfo.do_join_UnionData);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion


	#region 帐号创建角色
	/// <summary>
	/// Called by do_me_enter_gameServer when the account has no avatar. P is "name,avatarId,os",
	/// where the last field comes from bsCfgInfo.getOS().
	/// </summary>
	public void ask_CreateAvatar(string name, int avatarID)
	{
		if(packMgr.Ins.checkExistPackItem("Player","create"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Player";
		n.A = "create";
		n.P = name + "," + avatarID.ToString() + "," + bsCfgInfo.getOS() ;
		n.setCallBack(curPlayerInfo.do_create_avatar);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 初始化获取个人信息
	/// <summary>
	/// Called after a successful game-server login for an existing avatar. P is the OS string, and
	/// the full player data arrives in curPlayerInfo.net_get_playerInfo.
	/// </summary>
	public void ask_me_info()
	{
		if(packMgr.Ins.checkExistPackItem("Player","init"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Player";
		n.A = "init";
        n.P = bsCfgInfo.getOS();
		n.setCallBack(curPlayerInfo.net_get_playerInfo);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 设置个人信息
	/// <summary>
	/// Sets the avatar head to headId. The reply goes to curPlayerInfo.do_setAccIcon.
	/// </summary>
	public void ask_setAccIcon(int headId)
	{
		if(packMgr.Ins.checkExistPackItem("Player","setHead"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Player";
		n.A = "setHead";
		n.P = string.Empty + headId;
		n.setCallBack(curPlayerInfo.do_setAccIcon);
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// Sends the new name as P. The reply goes to curPlayerInfo.do_setAccName.
	/// </summary>
	public void ask_setAccName(string name)
	{
		if(packMgr.Ins.checkExistPackItem("Player","setName"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Player";
		n.A = "setName";
		n.P = string.Empty + name;
		n.setCallBack(curPlayerInfo.do_setAccName);
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// Reads the locally stored battle-item pair and sends it as "a|b". Example: stored [4,2] gives
	/// "4|2". Any stored list without exactly two values sends nothing.
	/// </summary>
	public void ask_cleanBattleItem()
	{
		if(packMgr.Ins.checkExistPackItem("Player","clearLog"))
		{
			return;
		}
		List<int> battleItemParam = LocalDoc.instance.GetInts(LocalDoc.enKey.usebattleItem);
		if(battleItemParam.Count != 2)
			return;
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Player";
		n.A = "clearLog";
		n.P = string.Format("{0}|{1}", battleItemParam[0], battleItemParam[1]);
		n.setCallBack(curPlayerInfo.do_cleanBattleItem);
		packMgr.Ins.limitSendPack(n);
	}

	#endregion

	#region 广播
	/// <summary>
	/// P is the time value as text. Replies go to bsBroadcastTip.do_broadcast.
	/// </summary>
	public void ask_broadcast(int time)
	{
		// This is the only sender that calls the parameterless checkExistPackItem, so its guard
		// does not name a module/action pair.
		if(packMgr.Ins.checkExistPackItem())
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Notice";
		n.A = "request";
		n.P = time.ToString();
		n.setCallBack(bsBroadcastTip.Ins.do_broadcast);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 好友

	#region 起始请求
	/// <summary>
	/// Loads the friend list through bsFriendMgr.do_Begin_Friend.
	/// </summary>
	public void ask_Begin_Friend()
	{
		if(packMgr.Ins.checkExistPackItem("Friend","init"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Friend";
		n.A = "init";
		n.P = string.Empty;
		n.setCallBack(bsFriendMgr.Ins.do_Begin_Friend);
		packMgr.Ins.limitSendPack(n);  
	}
	#endregion

	#region 搜索好友
	/// <summary>
	/// Search and the invitation list below both use Friend/request, so either one pending blocks
	/// the other. Search sends the player id as P.
	/// </summary>
	public void ask_Search_Friend(int playerId)
	{
		if(packMgr.Ins.checkExistPackItem("Friend","request"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Friend";
		n.A = "request";
		n.P = string.Empty + playerId;
		n.setCallBack(bsFriendMgr.Ins.do_Search_Friend);
		packMgr.Ins.limitSendPack(n);  
	}
	#endregion

	#region 请求好友申请列表
	public void ask_Invite_Friend()
	{
		if(packMgr.Ins.checkExistPackItem("Friend","request"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Friend";
		n.A = "request";
		// A parameter of "0" in place of a player id selects the invitation-list form of
		// Friend/request.
		n.P = "0";
		n.setCallBack(bsFriendMgr.Ins.do_Invite_Friend);
		packMgr.Ins.limitSendPack(n);  
	}
	#endregion
	
	#region 申请添加好友
	/// <summary>
	/// Sends a friend invitation to playerId.
	/// </summary>
	public void ask_Request_Friend(int playerId)
	{
		if(packMgr.Ins.checkExistPackItem("Friend","invite"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Friend";
		n.A = "invite";
		n.P = string.Empty + playerId;
		n.setCallBack(bsFriendMgr.Ins.do_Request_Friend);
		packMgr.Ins.limitSendPack(n);  
	}
	#endregion
	
	#region 删除好友
	/// <summary>
	/// The player id is parked in friendBuffId2 before queueing, so do_Delete_Friend knows which
	/// friend to remove.
	/// </summary>
	public void ask_Delete_Friend(int playerId)
	{
		if(packMgr.Ins.checkExistPackItem("Friend","delete"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Friend";
		n.A = "delete";
		n.P = string.Empty + playerId;
		bsFriendMgr.Ins.friendBuffId2 = playerId;
		n.setCallBack(bsFriendMgr.Ins.do_Delete_Friend);
		packMgr.Ins.limitSendPack(n);  
	}
	#endregion

	#region 处理添加好友申请
	/// <summary>
	/// P is "playerId,agree". The player id is also stored in friendBuffId for the reply handler.
	/// </summary>
	public void ask_ProcessInvitation_Friend(int playerId,int agree)
	{
		if(packMgr.Ins.checkExistPackItem("Friend","processInvitation"))
		{
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Friend";
		n.A = "processInvitation";
		n.P = string.Empty + playerId + "," + agree;
		bsFriendMgr.Ins.friendBuffId = playerId;
		n.setCallBack(bsFriendMgr.Ins.do_ProcessInvitation_Friend);
		packMgr.Ins.limitSendPack(n);  
	}
	#endregion
	#endregion

	#region 任务派遣

	#region 任务刷新
	/// <summary>
	/// Refreshes the dispatch quest list. No parameter is sent.
	/// </summary>
	public void ask_Refresh_paiqieQuest()
    {
        if (packMgr.Ins.checkExistPackItem("Quest", "refresh"))
        {
            return;
        }
        int packserver_id = packMgr.Ins.applyPackID();
        packItem n = new packItem();
        n.id = packserver_id;
        n.M = "Quest";
        n.A = "refresh";
        n.P = string.Empty;
        n.setCallBack(curPlayerInfo.do_Refresh_paiqieQuest);
        packMgr.Ins.limitSendPack(n);
    }
    #endregion

	#region 任务开始
	/// <summary>
	/// Sends "questKey,id1;id2;…" to Quest/dispatch. An empty or null team logs an error and sends
	/// nothing.
	/// </summary>
	public void ask_Begin_paiqieQuest(int quest_key, List<int> teamRoleIdList)
    {
        if (teamRoleIdList == null || teamRoleIdList.Count < 1)
        {
            Debuger.LogError("错误!队伍为空!");
            return;
        }
        string teamRoleStr = string.Empty + quest_key + "," + teamRoleIdList[0];
        for (int i = 1; i < teamRoleIdList.Count; i++)
        {
            teamRoleStr += ";" + teamRoleIdList[i];
        }

		if (packMgr.Ins.checkExistPackItem("Quest", "dispatch"))
		{
			return;
		}

		int packserver_id = packMgr.Ins.applyPackID();
        packItem n = new packItem();
        n.id = packserver_id;
        n.M = "Quest";
        n.A = "dispatch";
		n.P = teamRoleStr;
        n.setCallBack(curPlayerInfo.do_Begin_paiqieQuest);
        packMgr.Ins.limitSendPack(n);
    }
    #endregion

	#region 立即完成
	/// <summary>
	/// P is "questKey,useDiamond". The reply goes to curPlayerInfo.do_Done_paiqieQuest.
	/// </summary>
	public void ask_Done_paiqieQuest(int quest_key, int useDiamond)
    {
        if (packMgr.Ins.checkExistPackItem("Quest", "costDiamond"))
        {
            return;
        }
        int packserver_id = packMgr.Ins.applyPackID();
        packItem n = new packItem();
        n.id = packserver_id;
        n.M = "Quest";
        n.A = "costDiamond";
        n.P = quest_key + "," + useDiamond;
        n.setCallBack(curPlayerInfo.do_Done_paiqieQuest);
        packMgr.Ins.limitSendPack(n);
    }
    #endregion

	#region 任务领奖
	/// <summary>
	/// Claims the reward for the quest with this key.
	/// </summary>
	public void ask_Reward_paiqieQuest(int quest_key)
    {
        if (packMgr.Ins.checkExistPackItem("Quest", "receive"))
        {
            return;
        }
        int packserver_id = packMgr.Ins.applyPackID();
        packItem n = new packItem();
        n.id = packserver_id;
        n.M = "Quest";
        n.A = "receive";
        n.P = string.Empty + quest_key;
        n.setCallBack(curPlayerInfo.do_Reward_paiqieQuest);
        packMgr.Ins.limitSendPack(n);
    }
    #endregion

    #endregion
    
    #region 工坊制作
    /// <summary>
    /// P is "skillId,allMake", both passed through as given.
    /// </summary>
    public void ask_workshop_Make(int workSkillId ,int allMake)
    {
        if (packMgr.Ins.checkExistPackItem("Workshop", "makeItem"))
        {
            return;
        }
        int packserver_id = packMgr.Ins.applyPackID();
        packItem n = new packItem();
        n.id = packserver_id;
        n.M = "Workshop";
        n.A = "makeItem";
        n.P = string.Empty + workSkillId + "," + allMake;
        n.setCallBack(curPlayerInfo.do_workshop_Make);
        packMgr.Ins.limitSendPack(n);
    }
    #endregion

    #region 工坊 合成
    /// <summary>
    /// Sends the source id to Workshop/msynth.
    /// </summary>
    public void ask_workshop_msynth(int src_id)
    {
        if (packMgr.Ins.checkExistPackItem("Workshop", "msynth"))
        {
            return;
        }
        int packserver_id = packMgr.Ins.applyPackID();
        packItem n = new packItem();
        n.id = packserver_id;
        n.M = "Workshop";
        n.A = "msynth";
        n.P = src_id.ToString();
        n.setCallBack(curPlayerInfo.do_workshop_msynth);
        packMgr.Ins.limitSendPack(n);
    }
    #endregion

	#region 研究
	/// <summary>
	/// Sends the skill id to Workshop/study.
	/// </summary>
	public void ask_workshop_Study(int workSkillId)
	{
		if (packMgr.Ins.checkExistPackItem("Workshop", "study")) 
        {
			return;
		}
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Workshop";
		n.A = "study";
        n.P = string.Empty + workSkillId;
		n.setCallBack(curPlayerInfo.do_workshop_Study);
		packMgr.Ins.limitSendPack(n);
	}
    #endregion
    #region 熔炉
    /// <summary>
    /// Builds "smeltId,uid1|uid2|…". Example: id 2 with ["a","b"] gives "2,a|b", and an empty list
    /// sends just "2".
    /// </summary>
    public void ask_workshop_smelt(int smeltId, List<string> listUid)
    {
        if (packMgr.Ins.checkExistPackItem("Workshop", "smelt"))
        {
            return;
        }
        string Str = smeltId.ToString();
        for (int i=0; i < listUid.Count; ++i)
        {
            if (i==0)
            {
                Str += ",";
                Str += listUid[i];
            }
            else
            {
                Str += "|";
                Str += listUid[i];
            }
        }

        int packserver_id = packMgr.Ins.applyPackID();
        packItem n = new packItem();
        n.id = packserver_id;
        n.M = "Workshop";
        n.A = "smelt";
        n.P = Str;
        n.setCallBack(curPlayerInfo.do_workshop_smelt);
        packMgr.Ins.limitSendPack(n);
    }
    /// <summary>
    /// Builds the same "id,uid|uid" string as smelt but sends it to Workshop/smash.
    /// </summary>
    public void ask_workshop_smash(int smeltId, List<string> listUid)
    {
        if (packMgr.Ins.checkExistPackItem("Workshop", "smash"))
        {
            return;
        }
        smeltId = 1;
        string Str = smeltId.ToString();
        for (int i = 0; i < listUid.Count; ++i)
        {
            if (i == 0)
            {
                Str += ",";
                Str += listUid[i];
            }
            else
            {
                Str += "|";
                Str += listUid[i];
            }
        }

        int packserver_id = packMgr.Ins.applyPackID();
        packItem n = new packItem();
        n.id = packserver_id;
        n.M = "Workshop";
        n.A = "smash";
        n.P = Str;
        // The smash reply is handled by the smelt handler.
        n.setCallBack(curPlayerInfo.do_workshop_smelt);
        packMgr.Ins.limitSendPack(n);
    }

    #endregion

	#region 召唤押注
	/// <summary>
	/// P is "summonType,isFree". The result is handled by bsShopMgr.do_ChouQian_drawLottery.
	/// </summary>
	public void ask_ChouQian_drawLottery(int summType, int isFree)
    {
        if (packMgr.Ins.checkExistPackItem("shop", "summon"))
        {
            return;
        }

        packItem n = new packItem();
        n.id = packMgr.Ins.applyPackID();
        n.M = "shop";
        n.A = "summon";
        n.P = summType + "," + isFree;
        n.setCallBack(bsShopMgr.Ins.do_ChouQian_drawLottery);
        packMgr.Ins.limitSendPack(n);
    }
	#endregion

	#region 商店将魂
	/// <summary>
	/// Sends the role's real id to troop/activate.
	/// </summary>
	public void ask_soulToRole(int realId)
	{
		if (packMgr.Ins.checkExistPackItem("troop", "activate"))
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "troop";
		n.A = "activate";
		n.P =  string.Empty + realId;
		n.setCallBack(bsShopMgr.Ins.do_soulToRole);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion


	#region 商店刷新
	/// <summary>
	/// P is "shopType,moneyType".
	/// </summary>
	public void ask_refreshStore(int shopType, int nMoneyType)
	{
		if (packMgr.Ins.checkExistPackItem("shop", "refreshStore")) 
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "shop";
		n.A = "refreshStore";
		n.P = string.Empty + shopType + "," + nMoneyType;
		n.setCallBack(bsShopMgr.Ins.do_refreshStore);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion


	#region 购买商城物品
	/// <summary>
	/// P is "shopId,goodId".
	/// </summary>
	public void ask_buyStoreGoods(int shop_id, int good_id)
	{
		if (packMgr.Ins.checkExistPackItem("shop", "buyStoreGoods")) 
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "shop";
		n.A = "buyStoreGoods";
		n.P = string.Empty + shop_id + ","  + good_id;
		n.setCallBack(bsShopMgr.Ins.do_buyStoreGoods);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion


	#region 出售物品
	/// <summary>
	/// P is "id,count". The type argument is not sent.
	/// </summary>
	public void ask_sell_item(int type, int id, int count)
	{
		if (packMgr.Ins.checkExistPackItem("Package", "sell"))
        {
			return;
		}
		
		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Package";
		n.A = "sell";
		n.P = id + "," + count;
		n.setCallBack(bsResourceAndItem.Ins.do_sell_item);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion


    /// <summary>
    /// 一键出售
    /// </summary>
    public void ask_AutoSell()
    {
        // One-click sell sends no parameter and shares the do_sell_item handler with single sales,
        // but uses its own Package/oneKeySell guard.
        if (packMgr.Ins.checkExistPackItem("Package", "oneKeySell"))
        {
            return;
        }
        int packserver_id = packMgr.Ins.applyPackID();
        packItem n = new packItem();
        n.id = packserver_id;
        n.M = "Package";
        n.A = "oneKeySell";
        n.P = string.Empty ;
        n.setCallBack(bsResourceAndItem.Ins.do_sell_item);
        packMgr.Ins.limitSendPack(n);
    } 
    #region 使用道具
    /// <summary>
    /// P is "id,count,0", where the trailing field is always 0 from this method.
    /// </summary>
    public void ask_use_item(int id, int count)
	{
		if (packMgr.Ins.checkExistPackItem("Player", "useItem")) 
        {
			return;
		}
		
		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Player";
		n.A = "useItem";
		n.P = id + "," + count + ",0";
		n.setCallBack(bsResourceAndItem.Ins.do_use_item);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion


	#region 任务奖励领取
	/// <summary>
	/// Quest styles below 1 are rejected before any packMgr call.
	/// </summary>
	public void ask_done_quest(int quest_id, int quest_style)
	{
		// For valid styles P is "questId,style", and the reply goes to bsShopMgr.do_done_quest.
		if (quest_style < 1)
		{
			return;
		}

		if (packMgr.Ins.checkExistPackItem("Task", "reward")) 
        {
			return;
		}
		
		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Task";
		n.A = "reward";
		n.P = quest_id + "," + quest_style;
		n.setCallBack(bsShopMgr.Ins.do_done_quest);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion


	#region 购买1

	#region 安卓购买
	/// <summary>
	/// Android order through Shop/shopBuy. Its guard uses the same module/action pair as the
	/// blended iOS purchase below.
	/// </summary>
	public void ask_android_in_app_purchase(int productId)
	{
		if (packMgr.Ins.checkExistPackItem("Shop", "shopBuy"))
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Shop";
		n.A = "shopBuy";
		n.P = productId.ToString();
		n.setCallBack(IAPAndroid.Ins.do_android_in_app_purchase);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 海外安卓购买
	/// <summary>
	/// Overload for sale products: module "sale", and P is "productId,channel".
	/// </summary>
	public void ask_android_in_app_purchase(int productId, string channel)
	{
		if (packMgr.Ins.checkExistPackItem("sale", "saleBuy"))
		{
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "sale";
		n.A = "saleBuy";
		n.P = productId.ToString() + "," + channel;
		
		n.setCallBack(IAPAndroid.Ins.do_android_in_app_purchase_sale);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

    #region android Windows购买
    /// <summary>
    /// Creates an order through Shop/createOrder. The reply goes to
    /// IAPAndroid.do_android_windows_in_app_purchase.
    /// </summary>
    public void ask_android_windows_in_app_purchase(int productId)
    {
        if (packMgr.Ins.checkExistPackItem("Shop", "createOrder")) 
        {
            return;
        }

        packItem n = new packItem();
        n.id = packMgr.Ins.applyPackID();
        n.M = "Shop";
        n.A = "createOrder";
        n.P = productId.ToString();
        n.setCallBack(IAPAndroid.Ins.do_android_windows_in_app_purchase);
        packMgr.Ins.limitSendPack(n);
    }
    #endregion

	#region 确认购买
	/// <summary>
	/// The module is chosen by the caller, so the same confirmation serves different shop modules.
	/// P is "productId,udid".
	/// </summary>
	public void ask_android_apply_finish(int productId, string productUdid, string p_M)
	{
		if (packMgr.Ins.checkExistPackItem(p_M, "confirmOrder"))
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
        n.M = p_M;
		n.A = "confirmOrder";
		n.P = productId + "," + productUdid;
		n.setCallBack(IAPAndroid.Ins.do_android_apply_finish);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion
	
	#endregion


	#region 购买2
	
	#region 越狱购买
	/// <summary>
	/// Creates an order through Shop/createYyOrder, with the reply handled by IAPIosYy.
	/// </summary>
	public void ask_iosyy_in_app_purchase(int productId)
	{
		if (packMgr.Ins.checkExistPackItem("Shop", "createYyOrder"))
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Shop";
		n.A = "createYyOrder";
		n.P = productId.ToString();
		n.setCallBack(IAPIosYy.Ins.do_iosyy_in_app_purchase);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion
	
	#region 确认购买
	/// <summary>
	/// Confirms that order with "productId,udid" through Shop/confirmYyOrder.
	/// </summary>
	public void ask_iosyy_apply_finish(int productId, string productUdid)
	{
		if (packMgr.Ins.checkExistPackItem("Shop", "confirmYyOrder"))
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Shop";
		n.A = "confirmYyOrder";
		n.P = productId + "," + productUdid;
		n.setCallBack(IAPIosYy.Ins.do_iosyy_apply_finish);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion
	
	#endregion


	#region 苹果购买
	/// <summary>
	/// Sets the static IAPIos.P_M to "Shop" before queueing, so the later confirmation in
	/// ask_ios_in_app_purchase_done can be sent to the same module.
	/// </summary>
	public void ask_ios_in_app_purchase(int productId)
	{
		if (packMgr.Ins.checkExistPackItem("Shop", "generateOrder")) 
        {
			return;
		}
		
		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Shop";
		n.A = "generateOrder";
		n.P = productId.ToString();
		IAPIos.P_M = "Shop";
		n.setCallBack(IAPIos.Ins.do_ios_in_app_purchase);
		packMgr.Ins.limitSendPack(n);
	}
    #endregion

	#region 限时海外苹果购买
	/// <summary>
	/// Same flow as the normal iOS order, but the module and IAPIos.P_M are both "Sale".
	/// </summary>
	public void ask_ios_in_app_purchase_sale(int productId)
	{
		if (packMgr.Ins.checkExistPackItem("Sale", "generateOrder")) 
        {
			return;
		}
		
		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Sale";
		n.A = "generateOrder";
		n.P = productId.ToString();
		IAPIos.P_M = "Sale";
		n.setCallBack(IAPIos.Ins.do_ios_in_app_purchase);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion
	
	#region apple 确认购买
	/// <summary>
	/// The receipt comes before the order number in P. The module is whatever P_M the caller
	/// passes, normally the IAPIos.P_M set when the order was created.
	/// </summary>
	public void ask_ios_in_app_purchase_done(string orderNo, string strReceipt, string P_M)
	{
		if (packMgr.Ins.checkExistPackItem(P_M, "generateOrderAppStore"))
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = P_M;
		n.A = "generateOrderAppStore";
		n.P = strReceipt + "," + orderNo;
		n.setCallBack(IAPIos.Ins.do_ios_in_app_purchase_done);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion


	#region 混合苹果购买
	/// <summary>
	/// shopType 1 selects "Shop" and 2 selects "Sale". Any other value leaves IAPIos.P_M as set by
	/// an earlier purchase, and that module is used for the request.
	/// </summary>
	public void ask_ios_blend_in_app_purchase(int productId, int shopType = 1)
	{
        if (packMgr.Ins.checkExistPackItem("Shop", "shopBuy")) 
        {
			return;
		}

		if (shopType == 1)
		{
			IAPIos.P_M = "Shop";
		}
		else if (shopType == 2)
		{
			IAPIos.P_M = "Sale";
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = IAPIos.P_M;
        n.A = "shopBuy";

		n.P = productId.ToString();
		n.setCallBack(IAPIosYy.Ins.do_ios_blend_in_app_purchase);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion





	#region 职业修改
	/// <summary>
	/// Makes this role the main general by sending its real id.
	/// </summary>
	public void ask_role_main_general(bsRoleRunData role)
	{
		if (packMgr.Ins.checkExistPackItem("troop", "setGeneral")) 
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "troop";
		n.A = "setGeneral";
		n.P = role.realId.ToString();
		n.setCallBack(bsTeamMgr.Ins.do_role_main_general);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

    #region 升星
    /// <summary>
    /// Returns the role's upgrade data right after queueing, before the server has answered. It
    /// returns null when a starUp request is already pending.
    /// </summary>
    public bsRoleUpStarData ask_role_up_star(bsRoleRunData role)
    {
        if (packMgr.Ins.checkExistPackItem("troop", "starUp"))
        {
            return null;
        }

        packItem n = new packItem();
        n.id = packMgr.Ins.applyPackID();
        n.M = "troop";
        n.A = "starUp";
        n.P = role.realId.ToString();
        n.setCallBack(bsTeamMgr.Ins.do_Role_StarUp);
        packMgr.Ins.limitSendPack(n);

        return role.getRoleUpStarData();
    }
    #endregion

    #region 洗练
	/// <summary>
	/// Records the role and equipment in shared state before the duplicate check, so they change
	/// even when no request is sent.
	/// </summary>
	public void ask_refine_artifact(bsRoleEquitmentRunData data,bsRoleRunData role = null)
	{
		bsPlayerPag.curRole = role;
		curPlayerInfo.myPag.curRefine_artifact = data;

		if (packMgr.Ins.checkExistPackItem("Equip", "refine")) 
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Equip";
		n.A = "refine";
		// A null role is sent as real id 0. P is "equipmentUuid,roleId".
		int real_id = 0;
		if(role != null)
		{
			real_id = role.id_od;
		}

		n.P = data.uuid_d + "," + real_id;
		n.setCallBack(curPlayerInfo.myPag.do_refine_artifact);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion


    #region 装备锁定
	/// <summary>
	/// Same shared-state setup as refining. P is "uuid,roleId,isLock", with role id 0 when no role
	/// is given.
	/// </summary>
	public void ask_lock_artifact(bsRoleEquitmentRunData data, int isLock,bsRoleRunData role = null)
	{
		bsPlayerPag.curRole = role;
		curPlayerInfo.myPag.curRefine_artifact = data;

		if (packMgr.Ins.checkExistPackItem("Equip", "lock")) 
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Equip";
		n.A = "lock";
		int real_id = 0;
		if(role != null)
		{
			real_id = role.id_od;
		}
		
		n.P = data.uuid_d + "," + real_id+ "," + isLock;
		n.setCallBack(curPlayerInfo.myPag.do_lock_artifact);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 穿戴一键神器

	/// <summary>
	/// Equips several items at once. The role and list are parked in bsPlayerPag for
	/// do_role_loadAll to read.
	/// </summary>
	public void ask_role_loadAll(bsRoleRunData role, List<bsRoleEquitmentRunData> lstData )
	{
		if (packMgr.Ins.checkExistPackItem("Equip", "oneKeyPutOn")) 
        {
			return;
		}
		
		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Equip";
		n.A = "oneKeyPutOn";
		// P starts as "realId," and each uuid adds "uuid|".
		n.P = role.realId + ",";
		foreach(var v in lstData)
		{
			n.P = n.P + v.uuid_d + "|";
		}
		// Removing the last character turns "7,a|b|" into "7,a|b". With an empty list it strips
		// the comma instead, leaving "7".
		n.P = n.P.Remove(n.P.Length - 1,1);
		bsPlayerPag.curRole = role;
		bsPlayerPag.lstDockAllData = lstData;
		n.setCallBack(curPlayerInfo.myPag.do_role_loadAll);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 穿戴神器
	
	/// <summary>
	/// P is "uuid,roleRealId,position".
	/// </summary>
	public void ask_role_loadShengqi(bsRoleRunData role, bsRoleEquitmentRunData sq,int pos)
	{
		if (packMgr.Ins.checkExistPackItem("Equip", "putOn")) 
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Equip";
		n.A = "putOn";
		n.P =  sq.uuid_d + "," + role.realId.ToString() + "," + pos.ToString();
		n.setCallBack(curPlayerInfo.myPag.do_role_loadShengqi);
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// Unequips everything from the role with this id through Equip/oneKeyTakeOff.
	/// </summary>
	public void ask_role_unload_all(int roleID)
	{

		if (packMgr.Ins.checkExistPackItem("Equip", "oneKeyTakeOff")) 
        {
			return;
		}
		
		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Equip";
		n.A = "oneKeyTakeOff";
		n.P = roleID.ToString();
		n.setCallBack(curPlayerInfo.myPag.do_role_unload_all);
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// P is "uuid,roleRealId".
	/// </summary>
	public void ask_role_unloadShengqi(bsRoleRunData role, bsRoleEquitmentRunData sq)
	{
		if (packMgr.Ins.checkExistPackItem("Equip", "takeOff")) 
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Equip";
		n.A = "takeOff";
		n.P =  sq.uuid_d + "," + role.realId.ToString() ;
		n.setCallBack(curPlayerInfo.myPag.do_role_unloadShengqi);
		packMgr.Ins.limitSendPack(n);
	}
	
	/// <summary>
	/// P is "uuid,roleRealId". The reply goes to myPag.do_role_sellShengqi.
	/// </summary>
	public void ask_role_sellShengqi(int roleRealId, bsRoleEquitmentRunData sq)
	{
		if (packMgr.Ins.checkExistPackItem("Equip", "sell")) 
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Equip";
		n.A = "sell";
		n.P = sq.uuid_d + "," + roleRealId;
		n.setCallBack(curPlayerInfo.myPag.do_role_sellShengqi);
		packMgr.Ins.limitSendPack(n);
	}
	
	/// <summary>
	/// P is "targetUuid,roleRealId,materialItemId".
	/// </summary>
	public void ask_role_enchantShengqi(int roleRealId, bsRoleEquitmentRunData dest_sq, bsItemData material)
	{
		if (packMgr.Ins.checkExistPackItem("Equip", "enchant")) 
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Equip";
		n.A = "enchant";
		n.P = dest_sq.uuid_d + "," + roleRealId + "," + material.id;
		n.setCallBack(curPlayerInfo.myPag.do_role_enchantShengqi );
		packMgr.Ins.limitSendPack(n);
	}
	
	
	/// <summary>
	/// P is "pieceItemId,count,accountId".
	/// </summary>
	public void ask_role_exchangeShengqi(int suipianResItemId, int suipianCount, string playerAccId)
	{
		if (packMgr.Ins.checkExistPackItem("Equip", "makeUp")) 
        {
			return;
		}
		
		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Equip";
		n.A = "makeUp";
		n.P = suipianResItemId + "," + suipianCount + "," + playerAccId;
		n.setCallBack(curPlayerInfo.myPag.do_role_exchangeShengqi);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion


	#region 卷轴穿戴
	/// <summary>
	/// Rune equip: P is "runeUuid,roleRealId".
	/// </summary>
	public void ask_role_loadFuWen(bsRoleRunData role, bsFuWenRunData fw)
	{
		if (packMgr.Ins.checkExistPackItem("Rune", "putOn")) 
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Rune";
		n.A = "putOn";
		n.P =  fw.uuid + "," + role.realId.ToString();
		n.setCallBack(curPlayerInfo.myPag.do_role_loadFuWen);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 卷轴卸下
	/// <summary>
	/// Rune unequip uses the same "uuid,roleRealId" layout.
	/// </summary>
	public void ask_role_unloadFuWen(bsRoleRunData role, bsFuWenRunData fw)
	{
		if (packMgr.Ins.checkExistPackItem("Rune", "takeOff")) 
        {
			return;
		}
		
		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Rune";
		n.A = "takeOff";
		n.P = fw.uuid + "," + role.realId.ToString() ;
		n.setCallBack(curPlayerInfo.myPag.do_role_unloadFuWen);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 出售
	/// <summary>
	/// Sells a rune, identified as "uuid,roleRealId".
	/// </summary>
	public void ask_sale_FuWen(int roleRealId, bsFuWenRunData fw)
	{
		if (packMgr.Ins.checkExistPackItem("Rune", "sell")) 
        {
			return;
		}
		
		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Rune";
		n.A = "sell";
		n.P = fw.uuid + "," + roleRealId.ToString();
		n.setCallBack(curPlayerInfo.myPag.do_sale_FuWen);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 卷轴锁定
	/// <summary>
	/// P is "uuid,roleRealId,lockedFlag".
	/// </summary>
	public void ask_lock_FuWen(int roleRealId, bsFuWenRunData fw, int locked)
	{
		if (packMgr.Ins.checkExistPackItem("Rune", "lock")) 
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Rune";
		n.A = "lock";
		n.P = fw.uuid + "," + roleRealId.ToString() + "," + locked.ToString();
		n.setCallBack(curPlayerInfo.myPag.do_lock_FuWen);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 升级
	/// <summary>
	/// Returns false without sending when no materials are given or a levelUp request is pending,
	/// and true once queued.
	/// </summary>
	public bool ask_levelup_FuWen(int roleRealId, bsFuWenRunData fw, List<bsFuWenRunData> cailiaoFw)
	{
		if (cailiaoFw == null || cailiaoFw.Count < 1)
		{
			return false;
		}
		
		if (packMgr.Ins.checkExistPackItem("Rune", "levelUp")) 
        {
			return false;
		}
		
		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Rune";
		n.A = "levelUp";
		// Materials are joined with ';' after the target: a target T with materials [m1,m2] gives
		// "T,roleId,m1;m2".
		n.P = fw.uuid + "," + roleRealId.ToString() + "," + cailiaoFw[0].uuid;
		for (int i = 1; i < cailiaoFw.Count; ++i)
		{
			n.P += ";" + cailiaoFw[i].uuid;
		}

		// The bag records the target and materials before the request goes out, so
		// do_levelup_FuWen can apply the result to them.
		curPlayerInfo.myPag.ask_levelup_FuWen_Ready(fw, cailiaoFw);
		n.setCallBack(curPlayerInfo.myPag.do_levelup_FuWen );
		packMgr.Ins.limitSendPack(n);
		return true;
	}
	#endregion



	#region 角色进化

	/// <summary>
	/// A null role logs an error and sends nothing. Otherwise the role's id is sent and parked in
	/// roleIdBuff for do_RoleEvolve.
	/// </summary>
	public void ask_RoleEvolve(bsRoleRunData role)
	{
		if (role == null)
		{
			Debuger.LogError("进化点数为空！");
			return;
		}

		if (packMgr.Ins.checkExistPackItem("Troop", "evolve"))
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Troop";
		n.A = "evolve";
		n.P = role.id_od.ToString();
		bsTeamMgr.Ins.roleIdBuff = role.id_od;
		n.setCallBack(bsTeamMgr.Ins.do_RoleEvolve);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 角色重置

	/// <summary>
	/// Reset sends the role's id and parks it in roleIdBuff2, which is separate from the evolve
	/// buffer.
	/// </summary>
	public void ask_RoleEvolveReset(bsRoleRunData role)
	{
        if (packMgr.Ins.checkExistPackItem("Troop", "reset"))
        {
			return;
		}
	
		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Troop";
		n.A = "reset";
		n.P = string.Empty + role.id_od;
		bsTeamMgr.Ins.roleIdBuff2 = role.id_od;
		n.setCallBack(bsTeamMgr.Ins.do_RoleEvolveReset);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion


	#region 资源区
	/// <summary>
	/// Loads the mine area through Ore/init. No parameter is sent.
	/// </summary>
	public void ask_refershMine()
	{
		if (packMgr.Ins.checkExistPackItem("Ore", "init")) 
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Ore";
		n.A = "init";
		n.P = string.Empty;
		n.setCallBack(bsMapInfoMgr.Ins.do_refershMine);
		packMgr.Ins.limitSendPack(n);
	}
	
	/// <summary>
	/// Refreshes one mine door, whose id is sent as P.
	/// </summary>
	public void ask_refreshMineArea(int mineDoorId)
	{
		if (packMgr.Ins.checkExistPackItem("Ore", "refresh")) 
        {
			return;
		}
		
		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Ore";
		n.A = "refresh";
		n.P = string.Empty + mineDoorId;
		n.setCallBack(bsMapInfoMgr.Ins.do_refreshMineArea);
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// Sends the door id to Ore/oreClick.
	/// </summary>
	public void ask_openMineDoor(int mineDoorId)
	{
		if (packMgr.Ins.checkExistPackItem("Ore", "oreClick")) 
        {
			return;
		}
		
		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Ore";
		n.A = "oreClick";
		n.P = string.Empty + mineDoorId;
		n.setCallBack(bsMapInfoMgr.Ins.do_openMineDoor);
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// P is "getType,doorId".
	/// </summary>
	public void ask_getMine(int getType, int mineDoorId)
	{
		if (packMgr.Ins.checkExistPackItem("Ore", "getOre")) 
        {
			return;
		}
		
		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Ore";
		n.A = "getOre";
		n.P = getType + "," + mineDoorId;
		n.setCallBack(bsMapInfoMgr.Ins.do_getMine);
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// Fetches the mine battle report through bsMapInfoMgr.do_battleReport.
	/// </summary>
	public void ask_battleReport()
	{
		if (packMgr.Ins.checkExistPackItem("Ore", "battleReport"))
        {
			return;
		}
		
		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Ore";
		n.A = "battleReport";
		n.P = string.Empty;
		n.setCallBack(bsMapInfoMgr.Ins.do_battleReport);
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// Shared refresh request whose reply goes to whichever callback the caller supplies.
	/// </summary>
	public void ask_commRefresh(packItemCallback cb, string param = "")
	{
		if (packMgr.Ins.checkExistPackItem("Player", "refresh")) 
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Player";
		n.A = "refresh";
		// An empty param sends the default section list "chapter_activity|ore_report". Any other
		// value is sent as given.
		if (param.Equals(string.Empty))
		{
			n.P = "chapter_activity|ore_report";
		}
		else
		{
			n.P = param;
		}

		n.setCallBack(cb);
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// Sends Ore/back with no parameter.
	/// </summary>
	public void ask_OreBack()
	{
		if (packMgr.Ins.checkExistPackItem("Ore", "back")) 
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Ore";
		n.A = "back";
		n.P = string.Empty;
		n.setCallBack(bsMapInfoMgr.Ins.do_OreBack);
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// The guard troop always has four slots. Missing members are padded with 0 and ids past the
	/// fourth are dropped, so [11,12] becomes "11;12;0;0".
	/// </summary>
	public void ask_setMineGuardTroop(List<int> teamRoleIdList)
	{
		if (teamRoleIdList == null || teamRoleIdList.Count < 1)
		{
			Debuger.LogError("错误!队伍为空!");
			return;
		}
		
		string teamRoleStr = string.Empty + teamRoleIdList[0];
		for (int i = 1; i < 4; i++)
		{
			if (teamRoleIdList.Count > i)
			{
				teamRoleStr += ";" + teamRoleIdList[i];
			}
			else
			{
				teamRoleStr += ";" + 0;
			}
		}

		if (packMgr.Ins.checkExistPackItem("Ore", "proTroop"))
		{
			return;
		}
		
		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Ore";
		n.A = "proTroop";
		n.P = teamRoleStr;
		n.setCallBack(bsTeamMgr.Ins.do_setMineGuardTroop);
		
		Debuger.Log(teamRoleStr);
		
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// P is "doorId,type". The reply goes to bsMapInfoMgr.do_refreshMineBattleCD.
	/// </summary>
	public void ask_ResetOreTime( int mineDoorId ,int type)
	{
		if (packMgr.Ins.checkExistPackItem("Ore", "resetTime")) 
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Ore";
		n.A = "resetTime";
		n.P = string.Empty + mineDoorId+","+type;
		n.setCallBack(bsMapInfoMgr.Ins.do_refreshMineBattleCD);
		packMgr.Ins.limitSendPack(n);
	}


	/// <summary>
	/// Sends "doorId,id1;id2…,battleItemId". An empty or null team logs an error and sends nothing.
	/// </summary>
	public void ask_ore_mission_start(int mineDoorId, List<int> teamRoleIdList, int battleItemId)
	{
		if (teamRoleIdList == null || teamRoleIdList.Count < 1)
		{
			Debuger.LogError("错误!队伍为空!");
			return;
		}
		
		string teamRoleStr = string.Empty + mineDoorId + "," + teamRoleIdList[0];
		for (int i = 1; i < teamRoleIdList.Count; i++)
		{
			teamRoleStr += ";" + teamRoleIdList[i];
		}
		
		teamRoleStr += "," + battleItemId.ToString();

		if (packMgr.Ins.checkExistPackItem("Ore", "oreStart"))
		{
			return;
		}

		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Ore";
		n.A = "oreStart";
		n.P = teamRoleStr;
		n.setCallBack(bsMapInfoMgr.Ins.do_ore_mission_start);
		packMgr.Ins.limitSendPack(n);
	}
	
	/// <summary>
	/// /区炸矿战斗结束
	/// </summary>
	public void ask_ore_mission_over(bool isFailed, int mineDoorId, List<int> teamRoleIdList, List<bool> roleIdIsLiveList, int itemId, int itemNum, float useTime)
	{
		if (teamRoleIdList == null || teamRoleIdList.Count < 1 || roleIdIsLiveList == null || roleIdIsLiveList.Count < 1 
			|| teamRoleIdList.Count != roleIdIsLiveList.Count)
		{
			Debuger.LogError("错误!队伍为空!");
			return;
		}
		// The win flag is prepended last, so P reads "win,door,id|alive;...,item,time".
		string teamRoleStr = mineDoorId + "," + teamRoleIdList[0] + "|" + (roleIdIsLiveList[0] ? 1 : 0);
		for (int i = 1; i < teamRoleIdList.Count; i++)
		{
			int bb = roleIdIsLiveList[i] ? 1 : 0;
			teamRoleStr += ";" + teamRoleIdList[i] + "|" + bb;
		}
		
		if (itemId == 0)
		{
			teamRoleStr += ",0";
		}
		else
		{
			teamRoleStr += "," + itemId.ToString() + "|" + itemNum.ToString();
		}

		// The time is formatted with the invariant culture, so the decimal mark is always '.'.
		// Under a locale that uses ',' the value 12.5 would otherwise split into two
		// comma-separated fields.
		teamRoleStr += "," + useTime.ToString(System.Globalization.CultureInfo.InvariantCulture);

		teamRoleStr = (isFailed ? 0 : 1) + "," + teamRoleStr;

		if (packMgr.Ins.checkExistPackItem("Ore", "oreOver"))
		{
			return;
		}
		
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Ore";
		n.A = "oreOver";
		n.P = teamRoleStr;
		n.setCallBack(bsMapInfoMgr.Ins.do_ore_mission_over);
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// Parameter layout is "key,actId,id1;id2…,friendWorldId,battleItemId".
	/// </summary>
	public void ask_mineActivityMission_start(int key, int actId, List<int> teamRoleIdList, int friendWorldId, int battleItemId)
	{
		if (teamRoleIdList == null || teamRoleIdList.Count < 1)
		{
			Debuger.LogError("错误!队伍为空!");
			return;
		}
		
		string teamRoleStr = key + "," + actId + "," + teamRoleIdList[0];
		for (int i = 1; i < teamRoleIdList.Count; i++)
		{
			teamRoleStr += ";" + teamRoleIdList[i];
		}
		
		teamRoleStr += "," + friendWorldId.ToString();
		teamRoleStr += "," + battleItemId.ToString();
		
		if (packMgr.Ins.checkExistPackItem("Activity", "oreStart"))
		{
			return;
		}
		
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Activity";
		n.A = "oreStart";
		n.P = teamRoleStr;
		n.setCallBack(bsMapInfoMgr.Ins.do_mineActivityMission_start);
		packMgr.Ins.limitSendPack(n);
	}
	
	/// <summary>
	/// /区炸矿战斗结束
	/// </summary>
	public void ask_mineActivityMission_over(int isWin, int key, int actId, List<int> teamRoleIdList, List<bool> roleIdIsLiveList, int friendId, int friendAlive, int itemId, int itemNum, int gameTime)
	{
		if (teamRoleIdList == null || teamRoleIdList.Count < 1 || roleIdIsLiveList == null || roleIdIsLiveList.Count < 1 
			|| teamRoleIdList.Count != roleIdIsLiveList.Count)
		{
			Debuger.LogError("错误!队伍为空!");
			return;
		}
		// Same result layout as the tower report, with key and activity id after the win flag. The
		// reply goes to the shared do_mission_over handler.
		string teamRoleStr = isWin + "," + key + "," + actId + "," +  teamRoleIdList[0] + "|" + (roleIdIsLiveList[0] ? 1 : 0);
		for (int i = 1; i < teamRoleIdList.Count; i++)
		{
			int bb = roleIdIsLiveList[i] ? 1 : 0;
			teamRoleStr += ";" + teamRoleIdList[i] + "|" + bb;
		}
		
		if (friendId == 0)
		{
			teamRoleStr += ",0";
		}
		else
		{
			teamRoleStr += "," + friendId.ToString() + "|" + friendAlive.ToString();
		}

		if (itemId == 0)
		{
			teamRoleStr += ",0";
		}
		else
		{
			teamRoleStr += "," + itemId.ToString() + "|" + itemNum.ToString();
		}

		teamRoleStr += "," + gameTime;
		
		if (packMgr.Ins.checkExistPackItem("Activity", "oreOver"))
		{
			return;
		}
		
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Activity";
		n.A = "oreOver";
		n.P = teamRoleStr;
		n.setCallBack(bsMapInfoMgr.Ins.do_mission_over);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion


	#region PVE战斗
	/// <summary>
	/// Friend, auxiliary and battle item default to 0. Example: stage 5 with team [1,2] and
	/// defaults gives "5,1;2,0,0,0".
	/// </summary>
	public void ask_mission_start(int stageId, List<int> teamRoleIdList, int friendId = 0, int auxiliaryId = 0, int battleItem = 0)
	{
		if (teamRoleIdList == null || teamRoleIdList.Count < 1)
		{
			Debuger.LogError("错误!队伍为空!");
			return;
		}

		string teamRoleStr = string.Empty + stageId + "," + teamRoleIdList[0];
		for (int i = 1; i < teamRoleIdList.Count; i++)
		{
			teamRoleStr += ";" + teamRoleIdList[i];
		}

		teamRoleStr += "," + friendId.ToString();
		teamRoleStr += "," + auxiliaryId.ToString();
		teamRoleStr += "," + battleItem.ToString();

		if (packMgr.Ins.checkExistPackItem("Chapter", "start"))
		{
			return;
		}

		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Chapter";
		n.A = "start";
		n.P = teamRoleStr;
		n.setCallBack(bsMapInfoMgr.Ins.do_mission_start);

		packMgr.Ins.limitSendPack(n);
	}
	
	/// <summary>
	/// /战斗结束
	/// </summary>
	public void ask_mission_over(int isWin, int stageId, List<int> teamRoleIdList, List<bool> roleIdIsLiveList, int friendId, int friendAlive, int auxlibary, int aulibaryAlive, int itemId, int itemNum, int gameTime)
	{
		if (teamRoleIdList == null || teamRoleIdList.Count < 1 || roleIdIsLiveList == null || roleIdIsLiveList.Count < 1 
			|| teamRoleIdList.Count != roleIdIsLiveList.Count)
		{
			Debuger.LogError("错误!队伍为空!");
			return;
		}
		// Every member is written as id|alive, with alive 1 or 0.
		string teamRoleStr = isWin + "," + stageId + "," + teamRoleIdList[0] + "|" + (roleIdIsLiveList[0] ? 1 : 0);
		for (int i = 1; i < teamRoleIdList.Count; i++)
		{
			int bb = roleIdIsLiveList[i] ? 1 : 0;
			teamRoleStr += ";" + teamRoleIdList[i] + "|" + bb;
		}
		
		if (friendId == 0)
		{
			teamRoleStr += ",0"; 
		}
		else
		{
			teamRoleStr += "," + friendId.ToString() + "|" + friendAlive.ToString(); 
		}

		// Each optional extra (friend, auxiliary, item) is a single "0" when absent, otherwise
		// id|value, so the field count stays fixed for the server.
		if (auxlibary == 0)
		{
			teamRoleStr += ",0"; 
		}
		else
		{
			teamRoleStr += "," + auxlibary.ToString() + "|" + aulibaryAlive.ToString(); 
		}

		if (itemId == 0)
		{
			teamRoleStr += ",0";
		}
		else
		{
			teamRoleStr += "," + itemId.ToString() + "|" + itemNum.ToString();
		}
		
		teamRoleStr += "," + gameTime;

		if (packMgr.Ins.checkExistPackItem("Chapter", "over"))
		{
			return;
		}
		
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Chapter";
		n.A = "over";
		n.P = teamRoleStr;
		n.setCallBack(bsMapInfoMgr.Ins.do_mission_over);
		packMgr.Ins.limitSendPack(n);
	}


	#region 领取星级奖励
	/// <summary>
	/// P is "levelId,difficulty".
	/// </summary>
	public void ask_starbox(int levelId,int dif)
	{
		if (packMgr.Ins.checkExistPackItem("Chapter", "starbox")) 
        {
			return;
		}

		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Chapter";
		n.A = "starbox";
		n.P = levelId +"," + dif;
		n.setCallBack(bsMapInfoMgr.Ins.do_starbox);
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// Claims the chapter box for this level id.
	/// </summary>
	public void ask_capbox(int levelId)
	{
		if (packMgr.Ins.checkExistPackItem("Chapter", "capbox")) 
        {
			return;
		}
		
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Chapter";
		n.A = "capbox";
		n.P = levelId.ToString();
		n.setCallBack(bsMapInfoMgr.Ins.do_capbox);
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// The duplicate check comes before the empty-team check, and an empty team sends nothing.
	/// </summary>
	public void ask_sweep(int stageId, List<int> teamRoleIdList)
	{
		if (packMgr.Ins.checkExistPackItem("Chapter", "sweep"))
        {
			return;
		}

		if (teamRoleIdList.Count <= 0)
		{
			return;
		}

		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Chapter";
		n.A = "sweep";
		// Team ids are joined with ';' after the stage: stage 4 with [1,2,3] gives "4,1;2;3".
		n.P = stageId + "," + string.Join(";", teamRoleIdList.ConvertAll<string>(delegate (int t) { return t.ToString(); }).ToArray());
		n.setCallBack(bsMapInfoMgr.Ins.do_sweep);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion



    #region 签到系统
    /// <summary>
    /// 初始化
    /// </summary>
    public void ask_welfare_init() {
        // Welfare init and receive have no duplicate check, so each call queues another request.
        int packserver_id = packMgr.Ins.applyPackID();
        packItem n = new packItem();
        n.id = packserver_id;
        n.M = "Welfare";
        n.A = "init";
        n.P = string.Empty; 
        n.setCallBack(curPlayerInfo.do_welfare_init);
        packMgr.Ins.limitSendPack(n);
    } 

    /// <summary>
    /// 领取奖励
    /// </summary>
    public void  ask_welfare_receive(int day)
    {
        // Sends the day number to claim that day's sign-in reward.
        int packserver_id = packMgr.Ins.applyPackID();
        packItem n = new packItem();
        n.id = packserver_id;
        n.M = "Welfare";
        n.A = "receive";
        n.P = day.ToString();
        n.setCallBack(curPlayerInfo.do_welfare_reveive);
        packMgr.Ins.limitSendPack(n);
    }
    #endregion

    #region 限时活动
	//马库斯活动
	//考验试炼强敌来袭活动

	public void ask_activity_mission_start(int stageId, List<int> teamRoleIdList, bsMapActivityChapterData macd, int friendWorldId, int battleItemId)
    {
        // A null activity data object is rejected like an empty team. Its key leads the parameter
        // string.
        if (macd == null || teamRoleIdList == null || teamRoleIdList.Count < 1)
        {
            Debuger.LogError("错误!队伍为空!");
            return;
        }
        // Layout is "key,stage,id1;id2…,friendWorldId,battleItemId".
        string teamRoleStr = string.Empty + macd.key + "," + stageId + "," + teamRoleIdList[0];
        for (int i = 1; i < teamRoleIdList.Count; i++)
        {
            teamRoleStr += ";" + teamRoleIdList[i];
        }

        teamRoleStr += "," + friendWorldId.ToString();
		teamRoleStr += "," + battleItemId.ToString();

		if (packMgr.Ins.checkExistPackItem("Activity", "start"))
		{
			return;
		}

        int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
        n.id = packserver_id;
        n.M = "Activity";
        n.A = "start";
        n.P = teamRoleStr;
        n.setCallBack(bsMapInfoMgr.Ins.do_activity_mission_start);
        packMgr.Ins.limitSendPack(n);
    }

    /// <summary>
    /// 马库斯战斗结束
    /// </summary>
    /// <param name="stageId">区Id</param>
    /// <param name="teamRoleIdList">角色列表</param>
    public void ask_activity_mission_over(int isWin, int stageId, List<int> teamRoleIdList, List<bool> roleIdIsLiveList, bsMapActivityChapterData macd, int friendId, int friendAlive, int itemId, int itemNum, int gameTime)
    {
        // Same validation and result layout as the other battle reports, with the activity key
        // after the win flag.
        if (macd == null || teamRoleIdList == null || teamRoleIdList.Count < 1 || roleIdIsLiveList == null || roleIdIsLiveList.Count < 1 
			|| teamRoleIdList.Count != roleIdIsLiveList.Count)
        {
            Debuger.LogError("错误!队伍为空!");
            return;
        }
		string teamRoleStr = isWin + "," + macd.key + "," + stageId + "," + teamRoleIdList[0] + "|" + (roleIdIsLiveList[0] ? 1 : 0);
        for (int i = 1; i < teamRoleIdList.Count; i++)
        {
            int bb = roleIdIsLiveList[i] ? 1 : 0;
            teamRoleStr += ";" + teamRoleIdList[i] + "|" + bb;
        }

		if (friendId == 0)
		{
			teamRoleStr += ",0";
		}
		else
		{
			teamRoleStr += "," + friendId.ToString() + "|" + friendAlive.ToString();
		}

		if (itemId == 0)
		{
			teamRoleStr += ",0";
		}
		else
		{
			teamRoleStr += "," + itemId.ToString() + "|" + itemNum.ToString();
		}

		teamRoleStr += "," + gameTime;

		if (packMgr.Ins.checkExistPackItem("Activity", "over"))
		{
			return;
		}

		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
        n.id = packserver_id;
        n.M = "Activity";
        n.A = "over";
        n.P = teamRoleStr;
        n.setCallBack(bsMapInfoMgr.Ins.do_mission_over);
        packMgr.Ins.limitSendPack(n);
    }

	#endregion

	#region 对战
	/// <summary>
	/// Sends "stage,id1;id2…" to Battle/battleStart.
	/// </summary>
	public void ask_battleStart(int stageId, List<int> teamRoleIdList)
	{
		if (teamRoleIdList == null || teamRoleIdList.Count < 1)
		{
			Debuger.LogError("错误!队伍为空!");
			return;
		}

		string teamRoleStr = string.Empty + stageId + "," + teamRoleIdList[0];
		for (int i = 1; i < teamRoleIdList.Count; i++)
		{
			teamRoleStr += ";" + teamRoleIdList[i];
		}

		if (packMgr.Ins.checkExistPackItem("Battle", "battleStart"))
		{
			return;
		}

		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Battle";
		n.A = "battleStart";
		n.P = teamRoleStr;
		n.setCallBack(bsMapInfoMgr.Ins.do_battleMission_start);
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// Same layout as the mine battle report: the time uses the invariant culture, and the win flag
	/// (1 unless isFailed) is prepended last. Example: not failed, stage 2, team [7] alive, time
	/// 30.5 gives "1,2,7|1,30.5".
	/// </summary>
	public void ask_battle_mission_Over(bool isFailed, int stageId, List<int> teamRoleIdList, List<bool> roleIdIsLiveList, float useTime)
	{
		if (teamRoleIdList == null || teamRoleIdList.Count < 1 || roleIdIsLiveList == null || roleIdIsLiveList.Count < 1 
			|| teamRoleIdList.Count != roleIdIsLiveList.Count)
		{
			Debuger.LogError("错误!队伍为空!");
			return;
		}
		string teamRoleStr = stageId + "," + teamRoleIdList[0] + "|" + (roleIdIsLiveList[0] ? 1 : 0);
		for (int i = 1; i < teamRoleIdList.Count; i++)
		{
			int bb = roleIdIsLiveList[i] ? 1 : 0;
			teamRoleStr += ";" + teamRoleIdList[i] + "|" + bb;
		}

		teamRoleStr += "," + useTime.ToString(System.Globalization.CultureInfo.InvariantCulture);

		teamRoleStr = (isFailed ? 0 : 1) + "," + teamRoleStr;

		if (packMgr.Ins.checkExistPackItem("Battle", "battleOver"))
		{
			return;
		}

		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Battle";
		n.A = "battleOver";
		n.P = teamRoleStr;
		n.setCallBack(bsMapInfoMgr.Ins.do_battle_mission_Over);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 新PVP
	/// <summary>
	/// Loads PVP state into curPlayerInfo through do_pvp_init.
	/// </summary>
	public void ask_pvp_init()
	{
		if (packMgr.Ins.checkExistPackItem("Battle", "init")) 
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Battle";
		n.A = "init";
		n.P = string.Empty;
		n.setCallBack(curPlayerInfo.do_pvp_init);
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// Sends the box slot position to Battle/unlock.
	/// </summary>
	public void ask_pvp_unlock_box(int pos)
	{
		if (packMgr.Ins.checkExistPackItem("Battle", "unlock")) 
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Battle";
		n.A = "unlock";
		n.P = pos.ToString();
		n.setCallBack(curPlayerInfo.pvpMgr.do_pvp_unlock_box);
		packMgr.Ins.limitSendPack(n);
	}
	
	
	/// <summary>
	/// Opens the box in the given slot. The reply goes to pvpMgr.do_pvp_open_box.
	/// </summary>
	public void ask_pvp_open_box(int pos)
	{
		if (packMgr.Ins.checkExistPackItem("Battle", "openBox")) 
        {
			return;
		}

		packItem n = new packItem();
		n.id = packMgr.Ins.applyPackID();
		n.M = "Battle";
		n.A = "openBox";
		n.P = pos.ToString();
		n.setCallBack(curPlayerInfo.pvpMgr.do_pvp_open_box);
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// Fetches the PVP ranking through curPlayerInfo.do_battle_view_scoreRange.
	/// </summary>
	public void ask_battle_view_scoreRange()
	{
		if (packMgr.Ins.checkExistPackItem("Battle", "battleRank")) 
        {
			return;
		}

		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Battle";
		n.A = "battleRank";
		n.P = string.Empty;
		n.setCallBack(curPlayerInfo.do_battle_view_scoreRange);
		packMgr.Ins.limitSendPack(n);
	}

	#region PVP
	/// <summary>
	/// Kinds of Arena request. do_battle_pvp_call_srv_back uses the kind recorded at send time to
	/// choose which TCP message to build.
	/// </summary>
	enum pvp_svr_req_type 
	{
		pvp_practice_start,
		pvp_practice_end,
		pvp_season_start,
		pvp_season_end,
	}

	/// <summary>
	/// Set by each Arena send and consumed by do_battle_pvp_call_srv_back, so one send triggers at
	/// most one TCP message. Only the latest kind is kept: a second send before the callback
	/// overwrites the first.
	/// </summary>
	bool pvpCall = false;
	pvp_svr_req_type svr_Req_Type;

	#region 日常PVP
	/// <summary>
	/// The leading "1" marks practice mode. Practice and season share the Arena/begin and Arena/end
	/// guards, so a pending one of either mode blocks the other.
	/// </summary>
	public void ask_battle_pvp_practice(string teamInfo)
	{
		if (packMgr.Ins.checkExistPackItem("Arena", "begin")) 
        {
			return;
		}

		pvpCall = true;
		svr_Req_Type = pvp_svr_req_type.pvp_practice_start;
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Arena";
		n.A = "begin";
		n.P = "1" + "," + teamInfo;
		n.setCallBack(do_battle_pvp);
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// Ends a practice match with "1," followed by the caller's result string.
	/// </summary>
	public void battle_pvp_practice_over(string ptr)
	{
		if (packMgr.Ins.checkExistPackItem("Arena", "end")) 
        {
			return;
		}

		pvpCall = true;
		svr_Req_Type = pvp_svr_req_type.pvp_practice_end;
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Arena";
		n.A = "end";
		n.P = "1" + "," + ptr;
		n.setCallBack(do_battle_pvp);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 赛季PVP
	/// <summary>
	/// Season requests use "2" as the mode prefix. The flag and kind are set just as for practice.
	/// </summary>
	public void ask_battle_pvp_season(string teamInfo)
	{
		if (packMgr.Ins.checkExistPackItem("Arena", "begin")) 
        {
			return;
		}

		pvpCall = true;
		svr_Req_Type = pvp_svr_req_type.pvp_season_start;
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Arena";
		n.A = "begin";
		n.P = "2" + "," + teamInfo;
		n.setCallBack(do_battle_pvp);
		packMgr.Ins.limitSendPack(n);
	}

	/// <summary>
	/// Ends a season match with "2," followed by the result string.
	/// </summary>
	public void battle_pvp_season_over(string ptr)
	{
		if (packMgr.Ins.checkExistPackItem("Arena", "end")) 
        {
			return;
		}

		pvpCall = true;
		svr_Req_Type = pvp_svr_req_type.pvp_season_end;
		int packserver_id = packMgr.Ins.applyPackID();
		packItem n = new packItem();
		n.id = packserver_id;
		n.M = "Arena";
		n.A = "end";
		n.P = "2" + "," + ptr;
		n.setCallBack(do_battle_pvp);
		packMgr.Ins.limitSendPack(n);
	}
	#endregion

	#region 回调接口
	public void do_battle_pvp(int returnCode, IDictionary d, packItem pack)
	{

	}

	/// <summary>
	/// Acts only once per Arena send: the flag is cleared first, and a call with no pending send
	/// does nothing.
	/// </summary>
	public void do_battle_pvp_call_srv_back(string jsonStr)
	{
		if (pvpCall)
		{
			pvpCall = false;

			// Practice requests use TcpMsg messages and season requests use TcpMsgRank ones. Start
			// and end map to DoReqReadyPVP and DoReqPVPOver, and the server's JSON is passed
			// through unchanged.
			switch (svr_Req_Type)
			{
			// 临时
			case pvp_svr_req_type.pvp_practice_start:
				TcpManager.instance().DoReqReadyPVP(new TcpMsg.ReqReadyPVP(),jsonStr);
				break;
			case pvp_svr_req_type.pvp_practice_end:
				TcpManager.instance().DoReqPVPOver(new TcpMsg.ReqPVPOver(),jsonStr);
				break;
			case pvp_svr_req_type.pvp_season_start:
				TcpManager.instance().DoReqReadyPVP(new TcpMsgRank.ReqReadyPVP(),jsonStr);
				break;
			case pvp_svr_req_type.pvp_season_end:
				TcpManager.instance().DoReqPVPOver(new TcpMsgRank.ReqPVPOver(), jsonStr);
				break;
			}
		}
	}

	#endregion
	#endregion
	#endregion
	#endregion

	void Start()
	{

	}

	void Update()
	{
			// packMgr advances once per frame, and only while a login record exists and
			// heartPackOpen is positive. Otherwise queued packItems wait.
			if(cur_login_rc != null && heartPackOpen > 0)
		{                        
            packMgr.Ins.update();
		}
	}
}
