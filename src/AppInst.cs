/*
 * Application-wide object kept across scene loads. The first instance to start copies two bundled
 * database files into persistent storage when they are missing, and stops if the data-template
 * pool reports a link error. It then creates and initializes the script-side HotPatchMain instance
 * and adds a chat component. Other code uses it to fade a full-screen mask around a callback and
 * to call methods on that hot-patch instance.
 */
using UnityEngine;
using System.Collections;
using static fslSharpType;

public class AppInst : MonoBehaviour {

	public static AppInst Instance;

	public GameObject mask;
	public GameObject NewbieGuideBlocker;
	private object _hotPatchObj;

	public int UIState;

	public static bool bDebug = true;

	public void fadingWith(fsVoidDel something, float time, float rTime = 0.3f)
	{
		StartCoroutine(_fading(something, time, rTime));
	}
	/// <summary>
	/// Fades the mask from 0 to 1 over time seconds, runs the callback at full opacity, then fades
	/// back to 0 over rTime. With time 0.5 and rTime 0.3, the callback runs at 0.5 s and the fade
	/// ends near 0.8 s. The mask stays active afterwards.
	/// </summary>
	IEnumerator _fading(fsVoidDel something, float time, float rTime)
	{
		mask.SetActive (true);
		TweenAlpha ta = mask.GetComponent<TweenAlpha> ();
		ta.from = 0;
		ta.to = 1;
		ta.duration = time;
		ta.ResetToBeginning();
		ta.PlayForward();
		yield return new WaitForSeconds(time);
		something();
		ta.from = 1;
		ta.to = 0;
		ta.ResetToBeginning();
		ta.duration = rTime;
		ta.PlayForward();
		yield return new WaitForSeconds(rTime);
		Debug.Log("fading out here");
	}

	/// <summary>
	/// No callback runs here. 0.1 seconds after the fade-in ends, the same 0-to-1 tween is played
	/// in reverse over rvrsTime.
	/// </summary>
	public void Fadin(float elpasedTime, float rvrsTime = 0.3f)
	{
		mask.SetActive (true);
		TweenAlpha ta = mask.GetComponent<TweenAlpha> ();
		ta.from = 0;
		ta.to = 1;
		ta.duration = elpasedTime;
		ta.ResetToBeginning ();
		ta.PlayForward ();
		uiUtils.DoWhenTimeUp (() => {
			ta.from = 0;
			ta.to = 1;
			ta.duration = rvrsTime;
			ta.ResetToBeginning ();
			ta.PlayReverse ();
		}, elpasedTime + 0.1f);
	}

	/// <summary>
	/// Until Start has created _hotPatchObj, calls pass a null instance.
	/// </summary>
	public void CallHotPatch(string methodName, object[] param)
	{
		LSharpScriptMgr.Instance.callFunc(_hotPatchObj, methodName, param);
	}

	/// <summary>
	/// Children named mask and NewbieGuideBlocker replace the inspector values when present, and
	/// the blocker starts hidden.
	/// </summary>
	void Awake () 
	{
		var maskobj = (gameObject.transform.Find( "mask"));
		if (maskobj != null) 
		{
			mask = maskobj.gameObject;
		}
		var newbieGuideBlocker = (gameObject.transform.Find( "NewbieGuideBlocker"));
		if (newbieGuideBlocker != null) 
		{
			NewbieGuideBlocker = newbieGuideBlocker.gameObject;
			NewbieGuideBlocker.SetActive(false);
		}

	} 

	/// <summary>
	/// Returns the existing T, adding one only when none exists, so repeated calls never stack
	/// duplicates.
	/// </summary>
	public T AddComponet<T>()where T: Component
	{
		var comp = gameObject.GetComponent<T>();
		if (comp == null) {
			comp = gameObject.AddComponent<T>();
		}

		return comp;
	}

	public void DestroyDontDestroyObj()
	{
		Destroy(gameObject);
	}

	IEnumerator Start () 
	{
		if (Instance == null) 
		{
			Instance = this;
			DontDestroyOnLoad(this.transform.gameObject);
			AddComponet<netWorkFrame>(); // pumps bsWebRequestManager and TcpManager every frame
			// Pass 0 copies BanWords.db and pass 1 copies bsBaseGameData.db, both from the Android
			// package assets path.
			for (int pathIndex = 0; pathIndex < 2; ++pathIndex)
			{
				string downPath = "jar:file://"+Application.dataPath + "!/assets/";
				string dbName = string.Empty;


				if (pathIndex == 0) {
					dbName = "BanWords.db";
				} else {
					dbName = "bsBaseGameData.db";
				}
				downPath += dbName;
				Debug.Log("downPath=="+downPath);
				string localPath = Application.persistentDataPath + "/" + dbName;
				// A file already in persistentDataPath is never overwritten.
				if (!System.IO.File.Exists (localPath))
				{
					WWW FromWwwUrl = new WWW (downPath);
					Debug.Log("localPath=="+localPath);
					yield return FromWwwUrl;
					
					while (!FromWwwUrl.isDone)
					{
						yield return new WaitForSeconds(0);
					}
					System.IO.File.WriteAllBytes (localPath,FromWwwUrl.bytes);
				}
			}
			
			bsDataTempletPool btp_ = bsDataTempletPool.Inst;
			
			// A positive linkDbError ends startup before any hot-patch instance is created.
			if (btp_.linkDbError > 0)
			{
				Debuger.LogError("数据连接错误");
				yield break;
			}

			string className = "HotPatchMain";
			_hotPatchObj = LSharpScriptMgr.Instance.createInst(className, null);
			if (_hotPatchObj == null) 
			{
				Debuger.LogError("HotPatch_Main is null");
				yield break;
			}
			LSharpScriptMgr.Instance.callFunc(_hotPatchObj, "Init", new object[2]{this, true});

			if(gameObject.GetComponent<bsChatIntfMgr>() == null)
				gameObject.AddComponent<bsChatIntfMgr>();
		}
	}

	public void SDKLoginStart(string acc)
	{
		LSharpScriptMgr.Instance.callFunc(_hotPatchObj, "SdkLoginStart", new object[]{acc});
	}


	void Update () 
	{

	}

	void OnApplicationQuit()
	{
		NewData.Instance.Close();
		
		if (DbReaderMgr.Inst.theDB != null) {
			DbReaderMgr.Inst.theDB.CloseSqlConnection();
		}
		
		if (DbReaderMgr.Inst.banwords != null) {
			DbReaderMgr.Inst.banwords.CloseSqlConnection();
		}
	}
}
