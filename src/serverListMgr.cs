/*
 * Fetches the server list over HTTP, parses it into serverInfo entries and notice lists, and picks
 * the server to play on. ask_net_svrDir builds the request URL and hands do_net_svrDir to
 * bsWebRequestManager as the reply handler. That handler fills dic_servers through
 * add_server_form_net, replaces both notice lists and eventURL, then calls init, which chooses
 * curServerID from the id saved in PlayerPrefs. Timeouts and HTTP errors re-send the request until
 * ask_svr_times reaches packMgr.Ins.max_send_times, after which any registered
 * get_server_list_call_back gets the raw reply.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// Title and content pair, built from each entry of the reply's notice and event arrays.
/// </summary>
public class svrNoticeData
{
    public string title;
    public string content;
}

/// <summary>
/// One server entry; do_net_svrDir fills it from a srvList entry and add_server_form_net sets ip to
/// the login address.
/// </summary>
public class serverInfo
{
    public int id;
    public string ip;
    public string gameIP;
    public string gonggao_IP;
    public string name;
    public string describe;
    public string status;
    public string config_version;
    public string port;
    public string md5 = string.Empty;
    public string DB_url = string.Empty;

    public string getName()
    {
        return name;
    }

    public string getStatusColor()
    {
        // status must parse as an integer from 0 to 6 to index the table, or int.Parse or the
        // array access throws; status "2" gives "[e61717]".
        int my_state = int.Parse(status);
        string my_color = serverListMgr.state_to_color[my_state];
        return my_color;
    }


    public string getStatusName()
    {
        int my_state = int.Parse(status);
        string my_describe = serverListMgr.state_to_describe[my_state];
        string my_color = getStatusColor();
        // Colour tag followed by the description in brackets, e.g. status "1" gives
        // "[6dcc3d](新区)".
        return my_color + "(" + my_describe + ")";
    }


    //——添加根据状态判断是否能登陆的方法
    public bool CanLogin()
    {
        bool tam = false;
        // "1" and "2" always allow login; "0" and "3" allow it only when mobileStatus isn't "0";
        // any other status, including "4" to "6", returns false.
        switch (status)
        {
            case "0":
                tam = false;
                if (gameServerLinker.Ins.mobileStatus != "0")
                {
                    tam = true;
                }
                break;
            case "1":
                tam = true;
                break;
            case "2":
                tam = true;
                break;
            case "3":
                tam = false;
                if (gameServerLinker.Ins.mobileStatus != "0")
                {
                    tam = true;
                }
                break;
        }
        return tam;
    }

    /// <summary>
    /// True when this id, written as a decimal string, is in gameServerLinker.Ins.mobileLogSrv; a
    /// null array gives false.
    /// </summary>
    public bool isLogSvr()
    {
        if (gameServerLinker.Ins.mobileLogSrv != null)
        {
            for (int i = 0; i < gameServerLinker.Ins.mobileLogSrv.Length; ++i)
            {
                if (gameServerLinker.Ins.mobileLogSrv[i] == this.id.ToString())
                {
                    return true;
                }
            }
        }
        return false;
    }

    //——添加根据状态判断对服务器提示的方法
    public string tipString()
    {
        // "0" and "3" get their own text; every other status keeps the generic server-error
        // message.
        string tam = "服务器异常";
        switch (status)
        {
            case "0":
                tam = "即将开启";
                break;
            case "3":
                tam = "服务器维护中";
                break;
        }
        return tam;
    }
}

/// <summary>
/// Ins creates one shared instance on first access; the reply handler writes servers into that
/// instance.
/// </summary>
public class serverListMgr
{
    public static string clienVersion = "lastest";
    public static string LOGIN_IP_address = "http://203.0.113.10/www/ucenter/";
    /// <summary>
    /// Built once from the default address; ask_net_svrDir rebuilds it whenever the version info
    /// supplies a login address.
    /// </summary>
    public static string LOGIN_IP_User_Address = LOGIN_IP_address + "index.php/User/";

    /// <summary>
    /// Fallback id for init when neither a saved id nor any listed server is found.
    /// </summary>
    public static int MOREN_CHOOSE_SERVER = 10001;

	public static bool PACK_ENCODE = false;
	public static bool PACK_ENCODE_SEVERBACK = false;
    /// <summary>
    /// Changed only by setCurServerID, which also saves it under the "server_id" preference.
    /// </summary>
    public int curServerID;        //user使用  isn't config
    public bool isInitToUI;

    public UIGrid grid;

    public Dictionary<int, serverInfo> dic_servers = new Dictionary<int, serverInfo>();
    //服务器获取   isn't config
    public string server_list_address = "http://203.0.113.10/www/ucenter/srvList.php?pf=hy";

    /// <summary>
    /// Parallel tables indexed by the numeric status, 7 entries each; statuses 2 and 3 share text
    /// and colour.
    /// </summary>
    public static string[] state_to_describe = new string[] { "关闭", "新区", "火爆", "火爆", "维护" , "推荐", "爆满" };
    public static string[] state_to_color = new string[] { "[000000]", "[6dcc3d]", "[e61717]", "[e61717]", "[9C9C9C]", "[6dcc3d]", "[e61717]" };
    /// <summary>
    /// Requests sent since the last success or final failure; compared with
    /// packMgr.Ins.max_send_times to stop retries.
    /// </summary>
    private int ask_svr_times;

    private static serverListMgr _ins = null;
    public static serverListMgr Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new serverListMgr();
            }
            return _ins;
        }
    }


    public bool bTestServerOpen()
    {
        // Only the file's presence matters; its contents are not read.
        string path = UnityEngine.Application.persistentDataPath + "/ssm/TestServerOpen.ini";
        if (System.IO.File.Exists(path))
        {
            Debug.Log("bTestServerOpen()bTestServerOpen()bTestServerOpen()---------");
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Set true on a successful reply; nothing in this class clears it.
    /// </summary>
    public static bool bAsked = false;
    public void ask_net_svrDir()
    {
        // Overrides from the version info are written into the fields, so they also apply to every
        // later retry.
        if (!string.IsNullOrEmpty(bsVersionInfoMgr.g_ServerListUrl))
        {
            server_list_address = bsVersionInfoMgr.g_ServerListUrl;
        }

        if (!string.IsNullOrEmpty(bsVersionInfoMgr.g_LoginAddress))
        {
            LOGIN_IP_address = bsVersionInfoMgr.g_LoginAddress;
            LOGIN_IP_User_Address = LOGIN_IP_address + "index.php/User/";
        }
        string r = UnityEngine.Random.Range(1, 1000000).ToString();
        string url = string.Empty;
        string[] m = SDKMSG.Instance.InitSuccParam;

        // The address must already hold a query string, since the account is appended with "&";
        // the default ends in "?pf=hy".
        url = ServerAddress.Map(server_list_address) + "&ppuserid=" + SDKMSG.Instance.Acc;
        Debug.Log(string.Format("ask server url = {0}", url));
   
        bsWebRequestManager.GetInstance().SendRequest(url, do_net_svrDir);      
        // Counted after sending, so the first failure sees 1 when the retry limit is checked.
        ++ask_svr_times;
    }

    public List<svrNoticeData> lstNoticeData = new List<svrNoticeData>();
    public List<svrNoticeData> lstNotice2Data = new List<svrNoticeData>();
    public string eventURL = string.Empty;

    /// <summary>
    /// returnID 0 means the request succeeded; str is the raw reply body and error the failure
    /// text.
    /// </summary>
    private void do_net_svrDir(string str, int returnID, string error)
    {

        if (returnID == 0)
        {
            Debug.LogError("do_net_svrDir_________right" + returnID);
            bAsked = true;
            ask_svr_times = 0; // answered: the next ask counts its posts anew, even on the return below
            // A reply that isn't a JSON object makes the cast or the Contains call below fail.
            object o = MiniJSON.Json.Deserialize(str);
            IDictionary dic = (IDictionary)o;
            if (!dic.Contains("msg"))
            {
                // A reply without "msg" empties the list and returns before init and before the
                // external callback.
                Ins.dic_servers.Clear();
                return;
            }
            List<object> lstMsg = dic["msg"] as List<object>;

            int msgCnt = lstMsg.Count;
            // Each entry carries a name under "i" and data under "d"; only "srvList" is processed
            // and others are skipped.
            for (int i = 0; i < msgCnt; ++i)
            {
                IDictionary msg = lstMsg[i] as IDictionary;
                string keyName = Convert.ToString(msg["i"]);
                IDictionary msgData = msg["d"] as IDictionary;
                if (keyName == "srvList")
                {
                    List<object> lstSrv = msgData["srv"] as List<object>;
                    int msgSrvCnt = lstSrv.Count;
                    for (int k = 0; k < msgSrvCnt; ++k)
                    {
                        IDictionary msgSrv = lstSrv[k] as IDictionary;
                        serverInfo svr = new serverInfo();
                        svr.id = Convert.ToInt32(msgSrv["server_id"]);
                        svr.name = Convert.ToString(msgSrv["name"]);
                        svr.gameIP = Convert.ToString(msgSrv["url"]);
                        
                        // ver, md5 and file come from the srvList block, not the server entry, so
                        // every server in one reply gets the same values.
                        svr.config_version = Convert.ToString(msgData["ver"]);
                        svr.md5 = Convert.ToString(msgData["md5"]);
                        svr.DB_url = Convert.ToString(msgData["file"]);
                        svr.status = Convert.ToString(msgSrv["status"]);
                        
                        // A repeated server_id is logged and the first entry kept.
                        Ins.add_server_form_net(svr);
                    }

                    List<object> lstNotice = msgData["notice"] as List<object>;
                    // Both notice lists are replaced wholesale on each reply; "notice" and "event"
                    // must be present as lists, or the loop fails on null.
                    lstNoticeData.Clear();
                    foreach(var x in lstNotice)
                    {
                        IDictionary msgNotice = x as IDictionary;
                        svrNoticeData data = new svrNoticeData();
                        data.title = Convert.ToString(msgNotice["title"]);
                        data.content = Convert.ToString(msgNotice["content"]);
                        lstNoticeData.Add(data);
                    }

                    List<object> lstNotice2 = msgData["event"] as List<object>;
                    lstNotice2Data.Clear();
                    foreach (var x in lstNotice2)
                    {
                        IDictionary msgNotice = x as IDictionary;
                        svrNoticeData data = new svrNoticeData();
                        data.title = Convert.ToString(msgNotice["title"]);
                        data.content = Convert.ToString(msgNotice["content"]);
                        lstNotice2Data.Add(data);
                    }

                    object clientUrl = msgData["clientUrl"];
                    // Through the non-generic IDictionary indexer a missing key reads as null, so
                    // eventURL then keeps its previous value.
                    if(clientUrl != null)
                    {
                        eventURL = clientUrl as string;
                    }
                    // Runs after all servers are added, so init can match the saved id against the
                    // new list.
                    Ins.init();// 服务器列表有了，初始化服务器
                }
            }
        }
        else if((net_msg_id_define.NM_TIMEOUT == returnID || net_msg_id_define.NM_HTTP_ERROR == returnID) && ask_svr_times < packMgr.Ins.max_send_times)
        {
            Debug.LogError("do_net_svrDir_________" + returnID);
            // Timeouts and HTTP errors retry at once and skip the external callback until packMgr's
            // max_send_times asks have failed; other error codes fall through to it.
            ask_net_svrDir();
            return;
        }
        // Reached after success, after a non-retried error code, or once retries are used up; the
        // counter restarts for the next ask.
        ask_svr_times = 0;

        // The handler is looked up by name and receives the reply unchanged; if none is
        // registered, nothing further happens.
        if (gameServerLinker.Ins.netMsgCallBackList.ContainsKey("get_server_list_call_back"))
        {
            bsRequestCallback invoker = gameServerLinker.Ins.netMsgCallBackList["get_server_list_call_back"];
            invoker(str, returnID, error);
        }
    }
    
    
    private void add_server_form_net(serverInfo info)
    {
        if (!dic_servers.ContainsKey(info.id))
        {
            // Every server's ip is the login address as it stands when the server is added.
            info.ip = LOGIN_IP_address;
            dic_servers.Add(info.id, info);
        }
        else
        {
            Debug.LogError("重复注册服务器列表");
        }
    }
    public void initServerList()
    {
        init();
    }
    /// <summary>
    /// 设置当前游戏内选择的服务器
    /// </summary>
    /// <param name="id"></param>
    public serverInfo setCurServerID(int id)
    {
        // An unknown id returns null and leaves curServerID and the saved preference unchanged.
        serverInfo result = null;
        dic_servers.TryGetValue(id, out result);
        if (result == null)
        {
            Debug.LogError("根本不存在这个服务器");
            return null;
        }
        curServerID = id;
        PlayerPrefs.SetInt("server_id", curServerID);
        Debug.Log("本次设置的登陆的服务器地址为： " + result.name);

        return result;
    }
    /// <summary>
    /// 根据当前的区号 来 初始化当前的服务器信息。
    /// </summary>
    public void initServerInfo()
    {
        serverInfo result = null;
        dic_servers.TryGetValue(curServerID, out result);

        // Only logs when curServerID is not in dic_servers; otherwise it has no effect.
        if (result == null)
        {
            Debug.LogError("不能初始化服务器信息");
			return;
        }
    }
    /// <summary>
    /// 初始化服务器列表面板
    /// </summary>
    public void init() 
    {
        // GetInt returns 0 when nothing was saved. If the saved id isn't listed, the loop leaves
        // the last key enumerated: saved 10005 with servers {10001, 10002} ends on whichever of
        // those comes last.
        int last_login_id = PlayerPrefs.GetInt("server_id");
        if (!dic_servers.ContainsKey(last_login_id))
        {
            foreach (var it in dic_servers)
            {
                last_login_id = it.Key;
            }
        }

        // 0 remains only when nothing was saved and the list is empty; the default 10001 is then
        // rejected by setCurServerID unless it is listed.
        if (last_login_id == 0)
        {
            setCurServerID(MOREN_CHOOSE_SERVER);
        }
        else
        {
            setCurServerID(last_login_id);
        }
    }

    /// <summary>
    /// 获取当前所选择的服务器
    /// </summary>
    /// <returns></returns>
    public serverInfo getCurServer()
    {
        // Null when curServerID is not in dic_servers, for example before any list has arrived.
        serverInfo result = null;
        dic_servers.TryGetValue(curServerID, out result);
        return result;
    }
}
