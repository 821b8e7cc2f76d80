/*
 * Bridges this Unity scene object to the current Android activity: it calls named Java methods on
 * that activity and exposes methods whose names match SDK events (init, login, logout, payment,
 * quit), which log the message and forward it to game managers. Awake registers the singleton,
 * keeps the object across scene loads and fetches the activity handle. An integer stage then gates
 * the steps: initPingTaiChoose sets it to 1, the next Update runs SDK and payment init and sets 2,
 * and LoginSucceeded sets 3, which reOpenLogin needs before it will call the Java logout.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using Debug = Debuger;

public class SDKMSG : MonoBehaviour
{
    public enum mPlatform : int
    {
        EDITOR = 0x0000,
        UNITY_ANDROID = 0x0001,
        UNITY_IPHONE = 0x0002,
    }

    // This class implements a singleton pattern 
    // How to use it:  MyClass.Instance.Function();

    AndroidJavaClass javaC;
    /// <summary>
    /// Handle to the UnityPlayer's currentActivity; every Java call in this class goes through it.
    /// </summary>
    public AndroidJavaObject javaO;
    // Private fields 
    private static SDKMSG _instance = null;
    /// <summary>
    /// Fields from the comma-separated login message; index 1 is taken as the account.
    /// </summary>
    public string[] LoginSussParams;
    // Static singleton property
	public static SDKMSG Instance
    {
        get
        {
            // Null until some instance's Awake runs; each later Awake replaces it.
            return _instance;
        }
    }

    [HideInInspector]
	public int htState = 1;

	public string ht_googlekey = string.Empty;
	public string ht_appid = string.Empty;
	public string ht_key = string.Empty;
	public string ht_sandBox = "1";
	public string ht_payMode = "3";
    public string Acc = string.Empty;

	public static string androidChannel;
    public mPlatform currentPlatform = mPlatform.EDITOR;

    /// <summary>
    /// Drops every '{', '}' and '-' character, so "{a1-b2}" becomes "a1b2"; an empty input gives an
    /// empty result.
    /// </summary>
    private static string _fixstr(string str)
    {
        string resStr = string.Empty;
        for (int i = 0; i < str.Length; i++)
        {
            if (str[i] != '{' && str[i] != '}' && str[i] != '-') resStr += str[i];
        }

        return resStr;
    }

    /// <summary>
    /// Stage: 0 nothing done, 1 platform chosen, 2 SDK init sent, 3 logged in.
    /// </summary>
    int initedPingTai = 0;

    public void OpenU9Login()
    {

    }

    public void OpenU9Centre()
    {

    }

    void initPingTaiChoose()
    {
        initedPingTai = 1;
        // Awake normally creates these already; this only rebuilds them if either is null.
        if (javaC == null || javaO == null)
        {
            javaC = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            javaO = javaC.GetStatic<AndroidJavaObject>("currentActivity");
        }

        string result = string.Empty;

        result = "0";
        htState = 1;

        javaO.Call("game_initPingTaiChoose", result);

        Debug.LogError("//接入平台的选择-initPingTaiChoose()____" + result);
    }

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        // Here we save our singleton instance
        _instance = this;
		
		htState = 1;        

        AndroidChannel();

        if (javaC == null || javaO == null)
        {
            javaC = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            javaO = javaC.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    // Use this for initialization
    void Start () {
	}
    void OnDestroy()
    {
    }
	
	// Update is called once per frame
	public void Update () {
        // Runs the init calls on the frame after initPingTaiChoose, and moving to stage 2 keeps
        // them from repeating each frame.
        if (initedPingTai == 1)
        {
            initedPingTai = 2;
            javaO.Call("game_initHaiYou", ht_googlekey, ht_appid, ht_key, ht_sandBox, ht_payMode);

            javaO.Call("game_initHaiYouPay");
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("KeyCode.Escape");
            // Without an activity handle, the quit prompt falls back to the game's own quit box.
            if (javaO != null)
            {
                javaO.Call("doQuitGame");
            }
            else
            {
                SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_QuitGameBox, null);
            }
        }
    }

    public void reOpenLogin()
    {
        Debug.Log("reOpenLogin()---------------------------------------");

        // Stages 0 to 2 mean no login has succeeded, so there is no session to log out.
        if (initedPingTai < 3)
            return;
        javaO.Call("game_LoginOut");
    }

    void LoginSucceeded(string msg)
    {
        Debuger.Log("LoginSucceeded" + msg);
        // The message needs at least two fields, e.g. "x,acc42" gives Acc "acc42"; with fewer,
        // indexing throws before the stage reaches 3.
        LoginSussParams = msg.Split(',');
        Acc = LoginSussParams[1];
        AppInst.Instance.SDKLoginStart(Acc);
        initedPingTai = 3;
    }

    void LoginFailed(string msg)
    {
        Debuger.Log("LoginFailed" + msg);
    }

    void LogoutSucceeded(string msg)
    {
        Debuger.Log("LogoutSucceeded" + msg+"用户:"+Acc+"登出");

		// Shows the SDK logout screen only when htState is below 1.
		if(htState < 1)
		{
            SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_SDKLogOut, null);			
		}
    }

    public void PaySucceeded(string msg)
    {
        Debuger.Log("PaySucceeded" + msg);

        if (IAPAndroid.Ins != null)
        {
            IAPAndroid.Ins.paymentSuccess();
        }
    }


    public void PayCancel(string msg)
    {
        Debuger.Log("PayCanel" + msg);

        if (IAPAndroid.Ins != null)
        {
            IAPAndroid.Ins.paymentCancel();
        }
    }
	

    public void PayFailed(string msg)
    {
        Debuger.Log("PayFailed" + msg);
        // A failed payment is reported to the purchase handler the same way as a cancel.
        if (IAPAndroid.Ins != null)
        {
            IAPAndroid.Ins.paymentCancel();
        }
    }

    public string[] InitSuccParam;

    void InitSucceeded(string msg)
    {
        Debuger.Log("InitSucceeded" + msg);
        InitSuccParam = msg.Split(',');
    }

    void InitFailed(string msg)
    {
        Debuger.Log("InitFailed" + msg);
    }

    public string[] model;
    void InitPayment(string msg)
    {
        model = msg.Split(',');
        Debuger.Log("InitPayment:" + msg);
    }

    public void updateHtPlayerPay()
    {
        // The account level goes to Java as a decimal string.
        javaO.Call("game_updateHtPlayerPay", "" + gameServerLinker.Ins.curPlayerInfo.iAccLevel);
    }

    void QuitGame()
    {
        Application.Quit();
    }

    void QuitGameWithConfirm()
    {
        SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_QuitGameBox, null);
    }

    public void AndroidRoleInfoCommit()
    {
    }

    public void AndroidRoleInfoCreate()
    {
    }

    public void AndroidRoleInfoLevelUp()
    {
    }

    public static string AndroidChannel()
    {
        return SDKMSG.androidChannel;
    }

    string _getRoleInfo()
    {
        // Both times are stored in seconds and converted to milliseconds here, e.g. 1700 s becomes
        // 1700000 ms.
        long Msecond = CurrentTime.instance.NowSeconds * 1000;
        long MsecondC = gameServerLinker.Ins.curPlayerInfo.curGameRoleCreatTime * 1000;
        string result = gameServerLinker.Ins.curPlayerInfo.player_id.ToString();

        result += "," + gameServerLinker.Ins.curPlayerInfo.name;
        result += "," + gameServerLinker.Ins.curPlayerInfo.iAccLevel.ToString();
        result += "," + gameServerLinker.Ins.curGameChooseServer.ToString();
        // The server entry returned for the chosen server ID supplies the name field.
        result += "," + serverListMgr.Ins.setCurServerID(gameServerLinker.Ins.curGameChooseServer).name;
        result += "," + MsecondC.ToString();
        result += "," + Msecond.ToString();
        //(0:roleID, 1:roleName, 2:rolelevel, 3:SeverId, 4:ServerName, 5:RoleInfo.curRoleCreatTime, 6:这条消息产生的时间)

        return result;
    }
}
