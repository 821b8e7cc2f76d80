using UnityEngine;
using System.Collections;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;

public class bsVersionInfoMgr : MonoBehaviour
{
    static bsVersionInfoMgr _ins;
    int listUrlIndex;

    public static bsVersionInfoMgr Ins
    {
        get
        {
            if (_ins == null)
            {
                GameObject go = GameObject.Find("UI Root/HotUpdate");
                if (null == go)
                {
                    go = new GameObject("VersionInfo");
                }
                if (null != go){
                    _ins = go.AddComponent<bsVersionInfoMgr>();
                }
            }
            return _ins;
        }
    }

	public static int NEW_HIGHVERSION=2;
	public static int NEW_MIDVERSION=2;

	public int highVersionNumber = 0;		//本地版本
	public int middleVersionNumber = 0;		//本地版本
	public int lowVersionNumber = 0;		//本地版本

    //服务器上比较版本
    public static string strServerVersion = string.Empty;
    public static string g_ServerListUrl = string.Empty;
    public static string g_LoginAddress = string.Empty;
    public static string g_PVPGameAddress = string.Empty;
    public static int    g_PVPGameZone = 302;

	public int state = 0;	//版本更新状态
    // 0 :不需更新,或已存在
    // 1 :发现补丁,请更新
    // 2 :必须重新下载客户端
    // 3 :发现补丁，请重启游戏
    // 6 :网络环境异常...
    // 7 :正在维护状态...读取服务器公告
    public int flagIsDownLoading = 0;
    private WWW www;
    public string iniName = "version.ini";
    public string pathIni = Application.persistentDataPath + "/ssm/version.ini";
    public string breakpointIni = Application.persistentDataPath + "/ssm/breakpoint.ini";

    string[] listUrlZip = new string[]
    {
        "http://s1.update-cdn.example/game_cdn/game/android/android_2_2.ini",
        "http://s2.update-cdn.example/game_cdn/game/android/android_2_2.ini",
        "http://s4.update-cdn.example/game_cdn/game/android/android_2_2.ini",
    };

    string getDownloadVerUrl()
    {
        string url = string.Empty;
        if (listUrlIndex >= listUrlZip.Length)
        {
            listUrlIndex = 0;
        }
        url = listUrlZip[listUrlIndex];
        listUrlIndex++;

        return ServerAddress.Map(url);
    }

    public string md5Zip = string.Empty;
    public string md5DB = string.Empty;
    public string strLocalVersion = string.Empty;
    public string strBreakpointVersion = string.Empty;
    public string strGoToDownloadUrl = string.Empty;
    public int fLoadErrorTimes = 0;

	public string build_Md5(string pathFile){
		string ret = string.Empty;
		if (!File.Exists(pathFile)) {
			return ret;
		}
		try {
#if !UNITY_WEBGL
			MD5 md5 = MD5.Create();
			FileStream fs = File.Open(pathFile, FileMode.Open, FileAccess.Read);
			fs.Position = 0;
			byte[] hash = md5.ComputeHash (fs);
			for (int i = 0; i < hash.Length; i++) {
				ret += string.Format ("{0:X2}", hash [i]);
			}
			fs.Close ();
#endif
		} catch (System.Exception) {
			Debuger.LogError ("MD5 计算错误...在文件:" + pathFile);

		}
		return ret;
	}

	void readLocalIni(){
		strLocalVersion = string.Empty;
		if (File.Exists(pathIni)) {
			FileStream fs = File.Open (pathIni, FileMode.Open);
			byte[] rfr = new byte[fs.Length];
			fs.Read (rfr, 0, (int)fs.Length);
			string str = Encoding.Default.GetString (rfr);
			string[] splStr = str.Split(new char[]{'\r', '\n'}, System.StringSplitOptions.None);
			fs.Close ();
			if (splStr.Length > 0) {
				strLocalVersion = splStr [0];
			}else{
				Debuger.Log ("readLocalIni error");
			}
		}
	}

	public void writeLocalIni(){
		if(!Directory.Exists(Application.persistentDataPath + "/ssm/")){
			Directory.CreateDirectory (Application.persistentDataPath + "/ssm/");
		}
		StreamWriter sw = File.CreateText (pathIni);
		if (null != sw) {
			sw.WriteLine (strServerVersion);
			sw.Close ();
		}

	}

	void readBreakpointIni(){
		strBreakpointVersion = string.Empty;
		if (File.Exists(breakpointIni)) {
			FileStream fs = File.Open (breakpointIni, FileMode.Open);
			byte[] rfr = new byte[fs.Length];
			fs.Read (rfr, 0, (int)fs.Length);
			string str = Encoding.Default.GetString (rfr);
			string[] splStr = str.Split(new char[]{'\r', '\n'}, System.StringSplitOptions.None);
			fs.Close ();
			if (splStr.Length > 0) {
				strBreakpointVersion = splStr [0];
			}else{
				Debuger.Log ("readbreakpointIni error");
			}
		}
	}

	public void writeBreakpointIni(){
		if(!Directory.Exists(Application.persistentDataPath + "/ssm/")){
			Directory.CreateDirectory (Application.persistentDataPath + "/ssm/");
		}
		StreamWriter sw = File.CreateText (breakpointIni);
		if (null != sw) {
			sw.WriteLine (strServerVersion);
			sw.Close ();
		}
	}



	public modifyItemCallback overCallback;


	public void init()
    {
        if (flagIsDownLoading > 0)
        {
            return;
        }

		readLocalIni ();
		readBreakpointIni ();
        StartCoroutine(GetServerIni(getDownloadVerUrl()));
    }

	IEnumerator GetServerIni(string url)
	{
		int randomCode = Random.RandomRange(0, 999999999);
        url += "?" + randomCode.ToString();
        Debuger.Log(string.Format("hotupdate version url:{0}", url));
        
        if (flagIsDownLoading > 0)
        {
            StopCoroutine("GetIniFromServerOrLocal");
            yield break;
        }
        flagIsDownLoading = 1;
		www = new WWW(url);
		yield return www;

		if (www.error != null) {
			Debuger.Log ("Warning erro: " + url);
            Debuger.Log("Warning erro: " + www.error);
            StopCoroutine("GetIniFromServerOrLocal");
            fLoadErrorTimes++;
            if (fLoadErrorTimes < 5)
            {
                Debuger.Log("尝试下载version.ini异常: " + url);
                flagIsDownLoading = 0;
                StartCoroutine(GetServerIni(getDownloadVerUrl()));
            }
            else
            {
                flagIsDownLoading = -1;
                state = 6;
                if (null != overCallback)
                {
                    overCallback(state, strLocalVersion);
                }
            }
            yield break;
		}
        //将版本号和恢复码剥离
		string[] splStr = www.text.Split(new char[]{'\r','\n'},System.StringSplitOptions.RemoveEmptyEntries);
		if (splStr.Length>2) {
			strServerVersion = splStr [0];
			md5Zip = splStr [1];
			md5DB = splStr [2];
            if (splStr.Length > 3)
            {
                strGoToDownloadUrl = splStr[3];
            }
            if (splStr.Length > 5)
            {
                g_ServerListUrl = splStr[5];
            }
            if (splStr.Length > 6)
            {
                g_LoginAddress = splStr[6];
            }
            if (splStr.Length > 7)
            {
                g_PVPGameAddress = splStr[7];
            }
            int intValue;
            if (splStr.Length > 8 && int.TryParse(splStr[8], out intValue))
            {
                g_PVPGameZone = intValue;
            }
			if (splStr.Length > 4) {
				string recoverCode = splStr[4];
				if("blank" == recoverCode){
					if (null != overCallback) {
						overCallback(7, strLocalVersion);
					}
					yield break;
				}
			}

			List<int> localVersionNumber = new List<int>{ NEW_HIGHVERSION ,NEW_MIDVERSION, 0};
			List<int> serverVersionNumber = new List<int>{ 0, 0, 0 };
			string[] strSplVerLocal =  strLocalVersion.Split (new char[]{'.'}, System.StringSplitOptions.RemoveEmptyEntries);
			string[] strSplVerServer = strServerVersion.Split (new char[]{'.'}, System.StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < strSplVerLocal.Length;i++) {
				if(i<3){
					localVersionNumber[i] = int.Parse(strSplVerLocal [i]);
				}
			}
			for (int i = 0; i < strSplVerServer.Length;i++) {
				if(i<3){
					serverVersionNumber[i] = int.Parse(strSplVerServer [i]);
				}
			}
            if (NEW_HIGHVERSION != serverVersionNumber[0])
            {
                state = 2;
            }
            else if(NEW_MIDVERSION != serverVersionNumber[1])
            {
                state = 2;
            }
			else if (localVersionNumber [2] != serverVersionNumber [2]) {
				if (strBreakpointVersion == strServerVersion) {
					state = 3;
				} else {
					state = 1;
					writeBreakpointIni ();
				}
			} else {
				state = 0;
			}
			if(strSplVerServer.Length!=3){
				Debuger.Log ("server version.ini error!");
				state = 6;
			}
		} else {
			Debuger.Log ("server version.ini missing or format error");
			state = 6;//无法联网更新
		}
		Debuger.Log ("version state = " + state.ToString());

			if (null != overCallback) {
				overCallback(state, strLocalVersion);
			}
	}


}
