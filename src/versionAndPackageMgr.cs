/*
 * Downloads the game update package and the database package as zip files, from the update server
 * or from a local cache folder. It saves them under temporaryCachePath/ssm/Package and extracts
 * them into temporaryCachePath/ssm. A caller gets the component through myInst, which also loads
 * the progress UI and creates the cache folders, then calls getPackageFile or getDBPackageFile.
 * Each request runs a coroutine that fetches with WWW and retries on error, then openPackage saves
 * the bytes and unPackageThisZip extracts them. The two download flags mean 0 idle, 1 downloading
 * and -1 failed, and they become 2 or 7 once the game or database package is installed.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System;
//--------------------------------
//更新包和更新数据
public class versionAndPackageMgr : MonoBehaviour
{
    public int flagIsDownLoading =0;
    public int flagIsDBDownLoading = 0;
    public int flagUnZipping = 0;

    GameObject tipTol;
    UILabel labProcess;
    UILabel labState;

    /// <summary>
    /// Counts failed attempts for the game package; it resets to 0 after a successful download.
    /// </summary>
    int fLoadErrorTimes = 0;
    //记录读取db文件出错次数
    int fLoadDBErrorTimes = 0;


    static versionAndPackageMgr inst = null;
    public static versionAndPackageMgr myInst
    {
        get
        {
            if(inst == null )
            {
                // Reuses any instance already in the scene. Otherwise it attaches one to the
                // object named Main Camera, and if that object is absent, go is null and
                // AddComponent throws.
                inst = FindObjectOfType<versionAndPackageMgr>();
                if (inst == null)
                {
                    GameObject go = GameObject.Find("Main Camera");
                    inst = go.AddComponent<versionAndPackageMgr>();
                    inst.loadInfoUI();
                }
            }
            return inst;
        }
    }

    /// <summary>
    /// Returns the first CRLF-separated line of ssm/version.ini under persistentDataPath, decoded
    /// with the platform default encoding. If the file does not exist, it returns an empty string.
    /// </summary>
    public static string getVerStringFromIni()
    {
       
        string iniFile = Application.persistentDataPath + "/ssm/version.ini";
        string version_no = string.Empty;
        if (System.IO.File.Exists(iniFile))
        {
            FileStream fsIni = File.Open(iniFile, FileMode.Open);
            Byte[] bytes = new Byte[(int)fsIni.Length];
            fsIni.Read(bytes, 0, (int)fsIni.Length);
            string strFtp = System.Text.Encoding.Default.GetString(bytes);
            string[] strline = strFtp.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            fsIni.Close();
            if (strline.Length > 0)
            {
                // A file starting "1.2.3\r\n" yields "1.2.3", and a file with no CRLF yields its
                // whole text.
                version_no = strline[0];
            }
            else
            {
                Debug.Log("readLocalIni error");
            }
        }
        return version_no;
    }

    public string serverURLSetting = "http://www.updates.example/";
    public string localPackageName = "smVersion10.zip";
    public string localDBPackageName = "dota_config_smallTitan.zip";
    /// <summary>
    /// When true, the URL is built from the server setting. When false, the same zip name is read
    /// from the local Download cache folder.
    /// </summary>
    public bool flagDownFileFromServer = true;

    //加载ui信息
    public void loadInfoUI()
    {
        UnityEngine.Object resObj = Resources.Load("smTipsInfo");
        tipTol = (GameObject)Instantiate(resObj);

        // The prefab is expected to contain Panel_Progress/Label1 and Label2. The panel stays
        // hidden until a download starts.
        labProcess = tipTol.transform.Find("Panel_Progress/Label1").GetComponent<UILabel>();
        labState = tipTol.transform.Find("Panel_Progress/Label2").GetComponent<UILabel>();

        tipTol.SetActive(false);
        //////////////////
        //创建文件夹  
        String url = Application.temporaryCachePath + "/ssm";
        // Download holds local source zips, Package holds saved zips, and ssm itself is the
        // extraction target.
        if (!Directory.Exists(url))
        {
            Directory.CreateDirectory(url);
        }
        url = Application.temporaryCachePath + "/ssm/Download";
        if (!Directory.Exists(url))
        {
            Directory.CreateDirectory(url);
        }
        url = Application.temporaryCachePath + "/ssm/Package";
        if (!Directory.Exists(url))
        {
            Directory.CreateDirectory(url);
        }
    }

    public void getDBPackageFile()
    {
        tipTol.SetActive(true);
        labProcess.text = "0.0%";
        // The attempt number shown is the error count plus one, so after two failures it shows the
        // third attempt.
        labState.text = "开始尝试下载数据库更新包第" + (fLoadDBErrorTimes + 1) + "次";

        string url = string.Empty;
        if (flagDownFileFromServer)
        {
            url = ServerAddress.Map(serverURLSetting) + localDBPackageName;
        }
        else
        {
            url = "file:///" + Application.temporaryCachePath + "/ssm/Download/" + localDBPackageName;
        }
        StartCoroutine(GetDBPackageFileFromServerOrLocal(url));
    }

    IEnumerator GetDBPackageFileFromServerOrLocal(string url)
    {
        // A positive flag means a database download is already under way, so a second request ends
        // at once. A failed state of -1 does not block a new try.
        if (flagIsDBDownLoading > 0)
        {
            StopCoroutine("GetDBPackageFileFromServerOrLocal");
            yield break;
        }
        flagIsDBDownLoading = 1;
        // www is shared by both kinds of download, and Update reads its progress, so the panel
        // shows the most recently started request.
        www = new WWW(url);
        yield return www;

        if (www.error != null)
        {
            Debuger.Log("Warning erro: " + url);
            Debuger.Log("Warning erro: loadStreamingAssetsDB");
            Debuger.Log("Warning erro: " + www.error);
            StopCoroutine("GetDBPackageFileFromServerOrLocal");

            fLoadDBErrorTimes++;
            // Each failure raises the counter, and a fresh attempt starts while the count is below
            // 5. That allows at most five attempts: the fifth failure sets the count to 5 and
            // leaves the flag at -1.
            if (fLoadDBErrorTimes < 5)
            {
                flagIsDBDownLoading = 0;
                // The flag is reset first so the guard at the top of the new coroutine lets the
                // retry through.
                getDBPackageFile();
            }
            else
            {
                labState.text = "尝试下载数据库更新包异常";
                labProcess.text = "0.0%";
                flagIsDBDownLoading = -1;
            }
            yield break;
        }

        flagIsDBDownLoading = 0;
        //打开包裹
        openPackage(www, 1);

        // The counter resets only after the zip was saved and extraction started, so a later
        // request gets a full five attempts again.
        fLoadDBErrorTimes = 0;
    }

    //-------------
    public void getPackageFile()
    {
        tipTol.SetActive(true);
        labProcess.text = "0.0%";
        labState.text = "开始尝试下载更新包第" + (fLoadErrorTimes+1) + "次";

        string url = string.Empty;
        if (flagDownFileFromServer)
        {
            url = ServerAddress.Map(serverURLSetting) + localPackageName;
        }
        else
        {
            url = "file:///" + Application.temporaryCachePath + "/ssm/Download/"+localPackageName;
        }
        StartCoroutine(GetPackageFileFromServerOrLocal(url));
    }

    IEnumerator GetPackageFileFromServerOrLocal(string url)
    {
        if (flagIsDownLoading > 0)
        {
            StopCoroutine("GetPackageFileFromServerOrLocal");
            yield break;
        }
        flagIsDownLoading = 1;
        www = new WWW(url);
        yield return www;

        if (www.error != null)
        {
            Debuger.Log("Warning erro: " + url);
            Debuger.Log("Warning erro: loadStreamingAssets");
            Debuger.Log("Warning erro: " + www.error);
            StopCoroutine("GetPackageFileFromServerOrLocal");

            fLoadErrorTimes++;
            // Follows the same five-attempt rule as the database download.
            if (fLoadErrorTimes < 5)
            {
                flagIsDownLoading = 0;
                getPackageFile();
            }
            else
            {
                labState.text = "尝试下载更新包异常";
                labProcess.text = "0.0%";
                flagIsDownLoading = -1;
            }
            yield break;
        }

        flagIsDownLoading = 0;
        //打开包裹
        openPackage(www,0);

        fLoadErrorTimes = 0;
    }

    void openPackage(WWW pwww,int flagZip)
    {
        // flagZip picks the file: 0 is the game package and 1 is the database package. Any other
        // value leaves saveUrl empty.
        labProcess.text = "100.0%";

        String saveUrl = string.Empty;
        switch (flagZip)
        {
            case 0:
                saveUrl = Application.temporaryCachePath + "/ssm/Package/"+localPackageName;
                break;
            case 1:
                saveUrl = Application.temporaryCachePath + "/ssm/Package/"+localDBPackageName;
                break;
            default:
                break;
        }

        // Any older zip with the same name is deleted so the new bytes replace it completely.
        if (File.Exists(saveUrl))
        {
            File.Delete(saveUrl);
        }

        Byte[] bytes = pwww.bytes;

        File.WriteAllBytes(saveUrl, bytes);

        //////////////////////
        StartCoroutine(unPackageThisZip(flagZip));
    }
    
    IEnumerator unPackageThisZip(int flagZip)
    {
        String saveUrl = string.Empty;
        switch (flagZip)
        {
            case 0:
                saveUrl = Application.temporaryCachePath + "/ssm/Package/"+localPackageName;
                labState.text = "下载完成解压缩安装包裹...";
                // The zip is opened only to log its size, then closed again.
                FileStream file = File.Open(saveUrl, FileMode.Open);
                if (file != null)
                {
                    Debuger.Log("read smVersion10.zip____" + file.Length);
                }
                 file.Close();
                break;
            case 1://///////////////////db解压先删db///////
                saveUrl = Application.temporaryCachePath + "/ssm/Package/"+localDBPackageName;
                labState.text = "下载完成解压缩安装数据库包裹...";
                file = File.Open(saveUrl, FileMode.Open);
                if (file != null)
                {
                    Debuger.Log("read dota_config_smallTitan.zip____" + file.Length);
                }
                file.Close();
               
                String saveUrlDB = Application.temporaryCachePath + "/ssm/dota_config_smallTitan.db";
                try
                {
                    // The extracted database file is removed before unzipping. If deletion throws
                    // and the file still exists, it is treated as held open, and the update stops
                    // with the database flag at -1.
                    File.Delete(saveUrlDB);
                }
                catch
                {
                    if (File.Exists(saveUrlDB))
                    {
                        Debuger.LogError("数据库已经被打开,更新失败!");
                        labProcess.text = "0.0%";
                        StopCoroutine("unPackageThisZip");
                        flagIsDBDownLoading = -1;
                        yield break;
                    }
                }
                break;
        }
        // Waits one frame so the state label text set above can be drawn before the unzip blocks.
        yield return 1;

        String exportLocation = Application.temporaryCachePath + "/ssm";

        try
        {
            // Any exception during extraction marks the matching download as failed (-1) instead
            // of letting the exception propagate.
            ZipUtil.Unzip(saveUrl, exportLocation);
        }
        catch
        {   
            Debuger.LogError("解压缩出现异常。。。。");
            labState.text = "解压缩出现异常";
            labProcess.text = "0.0%";
            if (flagZip == 0)
            {
                flagIsDownLoading = -1;
            }
            else
            {
                flagIsDBDownLoading = -1;
            }
            yield break;
        }

        switch (flagZip)
        {
            case 0:
                // On success, the game package sets its flag to 2 and hides the panel. The
                // database package sets 7 and leaves the panel showing the finished text.
                flagIsDownLoading = 2;
                tipTol.SetActive(false);
                break;
            case 1:
                flagIsDBDownLoading = 7;
                labState.text = "更新完毕!";
                break;
        }
    }

    void Update()
    {
        // Progress is redrawn each frame while either flag is positive (downloading, or finished
        // as 2 or 7) and the panel is visible. A request whose WWW reported an error shows 0.0%.
        if (flagIsDownLoading > 0 || flagIsDBDownLoading > 0)
        {
            if (tipTol != null && tipTol.activeInHierarchy)
            {
                if (www != null && www.error == null)
                {
                    // WWW progress runs from 0 to 1, so 0.456 is shown as "45.6%".
                    float progressFloat = www.progress * 100;
                    labProcess.text = progressFloat.ToString("0.0") + "%";
                }
                else
                {
                    labProcess.text = "0.0%";
                }
            }
        }
    }

    FileInfo fInfo;
    WWW www;
}
