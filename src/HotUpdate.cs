/*
 * Downloads a hot-update zip from a rotating list of mirrors, checks it against server hashes,
 * unpacks it into persistent storage and then starts game loading, showing progress on bound UI
 * objects throughout. The version manager reports a state id to VersionCallBack, which either
 * loads the game, starts the downloadfile coroutine or opens the full-version download prompt. The
 * coroutine reports its outcome only through the integer mDownloadIsRunning, which Update polls
 * every frame to retry, hash-check or unzip. UnZip and VersionCallBack both require the base game
 * database hash to match; on mismatch SuperReUpdate deletes the version files and runs the version
 * check again.
 */
using UnityEngine;
using System.Collections;
using System.Net;
using System.IO;
using MiniJSON;
using System.Collections.Generic;
using System;
public class HotUpdate : MonoBehaviour
{

	/// <summary>
	/// Indexed by position: 0 is the progress bar, 1 the status label, 2 the full-version panel, 3
	/// its clickable button and 4 the percentage label.
	/// </summary>
	public List<GameObject> bindingSource;

   /// <summary>
   /// Mirror list used round-robin by getDownloadZipUrl, so each retry moves on to the next entry.
   /// </summary>
   private string[] listUrlZip     = { 
									   "http://s1.cdn.example/kuku2_cdn/game/android/android_2_2.zip",
									   "http://s2.cdn.example/kuku2_cdn/game/android/android_2_2.zip",
									   "http://s4.cdn.example/kuku2_cdn/game/android/android_2_2.zip",
									   };

    /// <summary>
    /// Relative file name until Awake prefixes it with the persistent download folder.
    /// </summary>
    private string pathZip = "kuku2HotUpdate.zip";
    private string pathUnZip = string.Empty;

	private string androidChannel = string.Empty; 


	private float percent = 0;

	private WWW www;

	/// <summary>
	/// Index of the next mirror to try; it wraps to 0 once it reaches the list length.
	/// </summary>
	private int listUrlIndex = 0;

	/// <summary>
	/// Download state polled by Update: 0 idle, 1 started or already handled, 2 transferring, -1
	/// request, transfer or size failure, -2 no content length, -3 already fully cached, 1000
	/// finished with the expected size.
	/// </summary>
	private int mDownloadIsRunning = 0;

	/// <summary>
	/// When true, downfile deletes any local zip and downloads from byte zero even if the sizes
	/// match.
	/// </summary>
	private bool IsOutdated = false;

	private string BigVersionURL = string.Empty;
	private WWW wwwGetBigVersion; 
	/// <summary>
	/// 0 lets GetBigVersionURL run, 1 means a request is in flight or has succeeded, -1 means it
	/// gave up after repeated failures.
	/// </summary>
	private int flagGetBigVersionURL = 0;
	/// <summary>
	/// Counts failed full-version URL requests; retries stop at 5.
	/// </summary>
	private int GetBigVersionURLTimes = 0;

	protected virtual void Awake()
    {
		pathZip = Application.persistentDataPath + "/ssm/Download/" + pathZip;
		pathUnZip = Application.persistentDataPath + "/ssm/ResourcesBundles/";

		SDKMSG.AndroidChannel ();
	 
		SetProgressHide ();
		BigVersionUIInit();
        // The callback is registered before init so the state id that init produces reaches
        // VersionCallBack.
        bsVersionInfoMgr.Ins.overCallback = new modifyItemCallback(VersionCallBack);
        bsVersionInfoMgr.Ins.init();
    }

	/// <summary>
	/// Forces a fresh update cycle: deleting both version files makes the next init treat local
	/// data as unknown, and flagIsDownLoading is cleared so init can start again.
	/// </summary>
	void SuperReUpdate()
	{
		if (File.Exists(bsVersionInfoMgr.Ins.pathIni))
		{
			File.Delete(bsVersionInfoMgr.Ins.pathIni);
		}
		if (File.Exists(bsVersionInfoMgr.Ins.breakpointIni))
		{
			File.Delete(bsVersionInfoMgr.Ins.breakpointIni);
		} 
		SetProgressHide ();
		bsVersionInfoMgr.Ins.overCallback = new modifyItemCallback(VersionCallBack);
		bsVersionInfoMgr.Ins.flagIsDownLoading = 0;
		bsVersionInfoMgr.Ins.init();
	}
	/// <summary>
	/// Example: with three mirrors and listUrlIndex at 3, the index resets to 0, the first mirror
	/// is returned and the index becomes 1.
	/// </summary>
	private string getDownloadZipUrl()
	{
		string strResult = string.Empty;
		if (listUrlIndex >= listUrlZip.Length)
		{
			listUrlIndex = 0;
		} 
		strResult = listUrlZip[listUrlIndex];
		listUrlIndex++;
		return ServerAddress.Map(strResult);
	}

    /// <summary>
    /// Dispatches on the state id from the version manager; the version argument is not read here.
    /// </summary>
    private void VersionCallBack(int stateId, string version)
    {
		switch (stateId)
		{
			case 0:
            	Debuger.Log(string.Format("LocalVer:{0},ServerVer:{1}", bsVersionInfoMgr.Ins.strLocalVersion, bsVersionInfoMgr.strServerVersion));
            	// Even without downloading, the local database must match the server hash before
            	// the game loads.
            	if (!detectionOnlineDB())
                {
				Debuger.LogError("online db md5 error!!, prepare to ReUpdate");
                    SuperReUpdate();
                    return;
                }
                StartCoroutine(bsDataTempletPool.Inst.loadGameIE(SetLoadGameProgress));
			break;
			case 1:
			Debuger.Log(string.Format("LocalVer:{0},ServerVer:{1}", bsVersionInfoMgr.Ins.strLocalVersion, bsVersionInfoMgr.strServerVersion));
			SetProgress(0);
			// The download folder is emptied, so this path always starts from a zero-byte file.
			CleanDir(Application.persistentDataPath + "/ssm/Download/");
			StartCoroutine(downfile(getDownloadZipUrl(), pathZip));
			break; 
			// Opens the full-version prompt instead of hot-updating.
			case 2:

				Debuger.Log(string.Format("Code Version:{0}", bsVersionInfoMgr.NEW_HIGHVERSION));
				Debuger.Log(string.Format("LocalVer:{0},ServerVer:{1}", bsVersionInfoMgr.Ins.strLocalVersion, bsVersionInfoMgr.strServerVersion));
				Debuger.Log("go to app store!"); 
				BigVersionUIOpen();
			break;
			case 3:
				SetProgress(0);
				Debuger.Log(string.Format("LocalVer:{0},ServerVer:{1}", bsVersionInfoMgr.Ins.strLocalVersion, bsVersionInfoMgr.strServerVersion));
				// Unlike state 1 the folder is only created, not cleared, so an existing partial
				// zip is resumed by downfile.
				if (!Directory.Exists(Application.persistentDataPath + "/ssm/Download/"))
				{
					Directory.CreateDirectory(Application.persistentDataPath + "/ssm/Download/");
					
				}
				StartCoroutine(downfile(getDownloadZipUrl(), pathZip));
			break; 
		case 6:
            Debuger.Log("VersionCallBack = 6!");
            Debuger.Log(string.Format("LocalVer:{0},ServerVer:{1}", bsVersionInfoMgr.Ins.strLocalVersion, bsVersionInfoMgr.strServerVersion));
        break;
        // Loads the game directly, skipping the database hash check.
        case 7://空白门
        	Debuger.Log(string.Format("blank door = LocalVer:{0},ServerVer:{1}", bsVersionInfoMgr.Ins.strLocalVersion, bsVersionInfoMgr.strServerVersion));
        	StartCoroutine(bsDataTempletPool.Inst.loadGameIE(SetLoadGameProgress));
        	break;
        } 
	}
	/// <summary>
	/// Accepts a server certificate only when no policy error was reported.
	/// </summary>
	private static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
	{
		return errors == System.Net.Security.SslPolicyErrors.None;
	}

	/// <summary>
	/// Resumable download reported only through mDownloadIsRunning: a first request reads the total
	/// size, local size decides whether to skip, restart or resume, and a second ranged request
	/// appends the rest.
	/// </summary>
	IEnumerator downfile(string url, string LocalPath)
	{
		SetProgress(0);
		// Add a random string to stop DontDuplicateServerMessages from giving us the same response from the server
		int randomCode = UnityEngine.Random.RandomRange (0, 999999999);
		// Example: a random code of 42 turns the url into url?42, so each attempt requests a
		// distinct address.
		url = url + "?" + randomCode.ToString ();
		Debuger.Log (string.Format ("hotupdate zip url:{0}", url));

		mDownloadIsRunning = 1; 
		HttpWebRequest request = null;
		if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
			{
			ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
			request = WebRequest.Create(url) as HttpWebRequest;
			request.ProtocolVersion = HttpVersion.Version10;
			}
		    else
			{
			request = WebRequest.Create(url) as HttpWebRequest;
			}

		// Lets one frame render the reset progress before the blocking GetResponse call.
		yield return 1;

		HttpWebResponse response = null;

		// Make sure the request succeeds and the report any exceptions:
		try
		{
			response = (HttpWebResponse)request.GetResponse();
		}
		catch (Exception e)
		{
			Debuger.LogError(e);
			mDownloadIsRunning = -1;
			yield break;
		}

		DateTime remoteLastModified = response.LastModified;
		long remoteFileSize = response.ContentLength;

		// The head has been retrieved, so I'm correctly assuming the server supports resume now. Just in case, I'll do a check at the end and redownload if something doesn't work
		response.Close();
		// Only the headers of this first response are used; it is closed before the ranged request
		// opens a new one.
		request.Abort();

		// Make sure server supports resume
		if (remoteFileSize < 0)
		{
			Debuger.LogError("服务器不支持断点续传");
			mDownloadIsRunning = -2;
			yield break;
		}

		// Set buffer size
		int bufferSize = 1024000;

		// Example: 250000 local bytes of a 1000000-byte file gives 0.25, shown as 25.0%.
		long localFileSize = File.Exists(LocalPath) ? new FileInfo(LocalPath).Length : 0;
		 
		float progess =  (float)localFileSize / (float)remoteFileSize;
		SetProgress(progess);

		// Equal sizes hand the existing file to Update for hash checking without any transfer.
		if (localFileSize == remoteFileSize && !IsOutdated) // No resumeable file required, or Download Complete
		{


			Debuger.Log("File already cacled, not downloading: " + LocalPath);
			mDownloadIsRunning = -3;
			yield break;
		}
		else if (localFileSize > remoteFileSize || IsOutdated) // Local file bigger than remote file, or outdated, redownload from 0, delete local file to prepare	
		{
			if (!IsOutdated)
			{
				Debuger.LogWarning("Local file is larger than remote file, but not outdated. PANIC!");
			}
			if (IsOutdated)
			{
				Debuger.Log("Local file is outdated, deleting");
			}
			try
			{
				if (File.Exists(LocalPath)){
					File.Delete(LocalPath);
				}
			}
			catch(Exception e)
			{
				Debuger.LogWarning("<color=red>Could not delete local file</color>");
				Debuger.LogError(e);
			}
			// Waits a frame at a time until the deleted file no longer exists before restarting
			// from zero.
			while (File.Exists(LocalPath))
			{
				yield return null;
			}

			localFileSize = 0;
			
		} 
		if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
		{
			ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
			request = WebRequest.Create(url) as HttpWebRequest;
			request.ProtocolVersion = HttpVersion.Version10;
		}
		else
		{
			request = WebRequest.Create(url) as HttpWebRequest;
		}

		request.Timeout = 30000;
		// Requests only the bytes after what is already on disk; with localFileSize 0 the whole
		// file is sent.
		request.AddRange((int)localFileSize);
		request.Method = "GET";


		response = null;

		// Make sure the request succeeds and the report any exceptions:
		try
		{
			response = (HttpWebResponse)request.GetResponse();
		}
		catch (Exception e)
		{
			Debuger.LogError(e);
			mDownloadIsRunning = -1;
			yield break;
		}


		mDownloadIsRunning = 2;

		Stream inStream = response.GetResponseStream();
		// Appends when resuming so the earlier bytes are kept; otherwise starts a new file.
		FileStream outStream = new FileStream(LocalPath, localFileSize>0 ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.ReadWrite);

		// Transfer the actual file
		int count = 0;
		byte[] buff = new byte[bufferSize];

		// Download the file as long as there is still data
		while (true)
		{
			try
			{
				count = inStream.Read(buff, 0, bufferSize);
				if (count > 0)
				{
					outStream.Write(buff, 0, count);
					outStream.Flush();
				}
			}
			catch (Exception e)
			{
				Debuger.LogError(e);
				outStream.Close();
				inStream.Close();
				response.Close();
				request.Abort();
				mDownloadIsRunning = -1;
				yield break;
			}
			// A zero-byte read means the server stream has ended.
			if (count <= 0)
			{
				break;
			}
			localFileSize += count;
			
			progess =  (float)localFileSize / (float)remoteFileSize;
			SetProgress(progess);
			
			// Yielding once per chunk lets Update and the progress bar run between reads.
			yield return null;				// This will pause the coroutine, when we return it will continue where it left off, but first it will execute the code below at the end of download function
											// So we basically pause the download, update the GUI and then resume downloading again
		}

		// Make sure everything is closed correctly to avoid handles
		outStream.Flush();
		outStream.Close();

		inStream.Close();
		response.Close();
		request.Abort();
		
		// Make sure the local file has the expected size, otherwise download again
		localFileSize = File.Exists(LocalPath) ? new FileInfo(LocalPath).Length : 0;
		// A short or oversized file is reported as -1, which Update turns into a clean retry on
		// the next mirror.
		if (localFileSize != remoteFileSize)
		{
			Debuger.LogError(string.Format("hotupdate size mismatch local={0}, remote={1}", localFileSize, remoteFileSize));
			mDownloadIsRunning = -1;
			yield break;
		}

		mDownloadIsRunning = 1000;
	}

	/// <summary>
	/// Each yield gives the label a frame to redraw before the next blocking step; the unzip target
	/// is cleared first so no stale files mix with the new ones.
	/// </summary>
	IEnumerator UnZip()
	{
		yield return 1;
		CleanDir(pathUnZip);
		yield return 1;
		SetLabel (bindingSource[1], "正在解压游戏资源...", null, string.Empty);
		ZipUtil.Unzip(pathZip, pathUnZip);
		yield return 1;
		SetLabel (bindingSource[1], "进入游戏...", null, string.Empty);
		if (!detectionOnlineDB())
        {
			Debuger.LogError("online db md5 error!!, prepare to ReUpdate");
            SuperReUpdate();
			yield break;
        }
        // Read through WWW because the file sits inside the packaged Android archive, not on the
        // plain file system.
        string appDBPath = "jar:file://" + Application.dataPath + "!/assets/BanWords.db"; //安卓路径
        Debug.Log("downPath==" + appDBPath);
        string w_appDBPath = Application.persistentDataPath + "/BanWords.db";
        // The word list is copied out only once; an existing copy is left as is.
        if (!File.Exists(w_appDBPath))
        {
            WWW loadDB = new WWW(appDBPath);
            Debug.Log("localPath==" + w_appDBPath);
            yield return loadDB;
            while (!loadDB.isDone)
            {
                yield return new WaitForSeconds(0f);
            }
            File.WriteAllBytes(w_appDBPath, loadDB.bytes);
        }
        StartCoroutine(bsDataTempletPool.Inst.loadGameIE(SetLoadGameProgress));
	}

	/// <summary>
	/// True only when the base game database exists and its MD5 equals the server's md5DB; a
	/// missing file also fails.
	/// </summary>
	bool detectionOnlineDB()
    {
        String localPath_db = Application.persistentDataPath + "/ssm/ResourcesBundles/db/" + "bsBaseGameData" + ".db";
        if (File.Exists(localPath_db))
        {
            String Md5_local = bsVersionInfoMgr.Ins.build_Md5(localPath_db);

            Debuger.Log(string.Format("local OnlineDb md5={0}, server OnlineDb md5={1}", Md5_local, bsVersionInfoMgr.Ins.md5DB));
            if (bsVersionInfoMgr.Ins.md5DB != Md5_local)
            {
                return false;
            }
        }
        else
        {
            return false;
        }
        return true;
	}
	// Use this for initialization
	protected virtual void Start () {
	
	}

	// Update is called once per frame
	protected virtual void Update () {

		switch(mDownloadIsRunning)
		{
		// Both failures wipe the download folder and start over on the next mirror; setting 1
		// stops the next frame from starting another coroutine.
		case -1:
		case -2:
			Debuger.LogError(string.Format("hotupdate downfile error={0}", mDownloadIsRunning));
			CleanDir(Application.persistentDataPath + "/ssm/Download/");
			StartCoroutine(downfile(getDownloadZipUrl(), pathZip));
			mDownloadIsRunning = 1;
			break;
		// A cached file still has to match the server zip hash before it is unpacked.
		case -3:
			{
				string Md5_local = bsVersionInfoMgr.Ins.build_Md5(pathZip);
				if(bsVersionInfoMgr.Ins.md5Zip == Md5_local)
				{
					StartCoroutine(UnZip());
					// The local version file is written right after unzip starts, so a matching
					// hash marks this version as installed.
					bsVersionInfoMgr.Ins.writeLocalIni();
					Debuger.Log("Hot update zip download success!");
					mDownloadIsRunning = 1;
				}else
				{
					Debuger.LogError(string.Format("hotupdate downfile error={0}", mDownloadIsRunning));
					Debuger.Log(string.Format("localMd5={0},serverMd5={1}",Md5_local, bsVersionInfoMgr.Ins.md5Zip));
					CleanDir(Application.persistentDataPath + "/ssm/Download/");
					StartCoroutine(downfile(getDownloadZipUrl(), pathZip));
					mDownloadIsRunning = 1;
				}
				break;
			}
		// Same checks as the cached case, for a file that was just downloaded.
		case 1000:
			{
				string Md5_local = bsVersionInfoMgr.Ins.build_Md5(pathZip);
				if(bsVersionInfoMgr.Ins.md5Zip == Md5_local)
				{
					StartCoroutine(UnZip());
					bsVersionInfoMgr.Ins.writeLocalIni();
					Debuger.Log("Hot update zip download success!");
					mDownloadIsRunning = 1;
				}else
				{
					Debuger.LogError(string.Format("hotupdate downfile error={0}", mDownloadIsRunning));
					Debuger.Log(string.Format("localMd5={0},serverMd5={1}",Md5_local, bsVersionInfoMgr.Ins.md5Zip));
					CleanDir(Application.persistentDataPath + "/ssm/Download/");
					StartCoroutine(downfile(getDownloadZipUrl(), pathZip));
					mDownloadIsRunning = 1;
				}
				break;
			}
		} 
	 
	}
	 
	/// <summary>
	/// Always leaves an existing, empty directory at path, deleting any previous contents
	/// recursively.
	/// </summary>
	private void CleanDir(string path)
	{
		if (System.IO.Directory.Exists(path))
		{
			System.IO.Directory.Delete(path, true);
			System.IO.Directory.CreateDirectory(path);
		}else
		{
			System.IO.Directory.CreateDirectory(path);
		}
	}
	/// <summary>
	/// Does nothing but log when the object has no UIProgressBar.
	/// </summary>
	private void SetProgressValue(GameObject go, float v)
	{
		UIProgressBar uipb = go.GetComponent<UIProgressBar> ();
		if (uipb == null) {
			Debuger.Log ("SetProgressValue error");
			return;
		}
		uipb.value = v;
	}
	private void SetProgress(float f)
	{
		bindingSource [0].SetActive (true);
		bindingSource [1].SetActive (true);

		SetProgressValue (bindingSource [0], f);
		// The fraction is shown as a percentage with one decimal, so 0.5 becomes 50.0%.
		SetLabel (bindingSource[1], "正在下载更新资源...", bindingSource [4], string.Format("{0:F1}%", f * 100));
	}
	private void SetProgressHide()
	{
		bindingSource [0].SetActive (false);
		bindingSource [1].SetActive (false);
	}
	private void SetProgressComplete()
	{
        bindingSource [0].SetActive (true);
		bindingSource [1].SetActive (true);    
		SetProgressValue (bindingSource [0], 1);
		SetLabel (bindingSource[1], "准备进入游戏...", null, string.Empty);
	}
	private void SetLoadGameProgress(float f)
	{
		bindingSource [0].SetActive (true);
		bindingSource [1].SetActive (true);

		SetProgressValue (bindingSource [0], f);
		SetLabel (bindingSource[1], string.Format("正在努力加载游戏数据"), bindingSource [4], string.Format("{0:F1}%", f * 100));
	}

	/// <summary>
	/// Missing label components cause a log and an early return with no text changed; a null or
	/// empty strLable clears the main label, and the second label is only set when go2 is given.
	/// </summary>
	public void SetLabel(GameObject go, string strLable, GameObject go2 = null, string PercentStr="")
	{
		UILabel uiLabel =go.GetComponent<UILabel>();
		UILabel uiLabel2 = null;
		if (go2 != null) 
		{
			uiLabel2 =go2.GetComponent<UILabel>();
		} 
		if (uiLabel == null) {
			Debuger.Log ("SetLabel error");
			return;
		} 
		if (go2 != null && uiLabel2 == null) {
			Debuger.Log ("SetLabel error");
			return;
		}
		if (string.IsNullOrEmpty(strLable)) {
			uiLabel.text =string.Empty;
		} else {
			uiLabel.text =strLable;
		}
		if (uiLabel2 != null) {
			uiLabel2.text =PercentStr;
		}
		uiLabel = null;
		uiLabel2 = null;
	}

	/// <summary>
	/// The full-version panel starts hidden and its button is wired once here to open
	/// BigVersionURL.
	/// </summary>
	void BigVersionUIInit()
	{
		bindingSource [2].SetActive (false);
		UIEventListener uil = bindingSource [3].GetComponent<UIEventListener> ();
        if (uil != null)
        {
            uil.onClick += BigVersionUIClick;
        }
	}
	 
    void BigVersionUIClick(GameObject go)
    {
        Debug.Log(string.Format("BigVersionUIClick go to url = {0}", BigVersionURL));
        Application.OpenURL(BigVersionURL);
    }
	void BigVersionUIOpen()
	{
		StartCoroutine(GetBigVersionURL()); 
	}

	/// <summary>
	/// Fetches the store link for this Android channel and shows the panel once the JSON reply
	/// yields a url field.
	/// </summary>
	IEnumerator GetBigVersionURL()
	{
		string url = bsVersionInfoMgr.Ins.strGoToDownloadUrl;
		url = url + SDKMSG.androidChannel;
		Debuger.Log (string.Format("hotupdate version url:{0}",url));
		// Ignores calls while a request is in flight or after success or giving up.
		if (flagGetBigVersionURL > 0)
		{
			yield break;
		} 
        flagGetBigVersionURL = 1;
		wwwGetBigVersion = new WWW(url); 
		yield return wwwGetBigVersion;
        if(wwwGetBigVersion.error != null)
        { 
			Debuger.Log ("Warning erro: " + url);
			Debuger.Log ("Warning erro: " + wwwGetBigVersion.error); 
			GetBigVersionURLTimes++;
			// Each failure before the fifth retries, so at most five requests are made before the
			// flag is set to -1.
			if(GetBigVersionURLTimes <5)
			{ 
				Debuger.Log ("尝试下载version.ini异常: " + url);
				flagGetBigVersionURL = 0; 
				StartCoroutine(GetBigVersionURL());
            }else
			{
				flagGetBigVersionURL = -1;
				Debuger.LogError ("GetBigVersionURL error 1");
			}
            yield break;
        }

		// The reply must be a JSON object; its url entry is converted to a string for the button.
		IDictionary objStr = (IDictionary)Json.Deserialize(wwwGetBigVersion.text);
        if (objStr != null)
        {
			BigVersionURL = Convert.ToString(objStr["url"]);
			bindingSource [2].SetActive (true);
        }else
		{
			Debuger.LogError (string.Format("GetBigVersionURL error 2 = {0}",wwwGetBigVersion.text));
		}
	}
}
