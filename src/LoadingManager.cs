/*
 * Loading screen. Awake collects the consecutively numbered loading backgrounds that exist and
 * creates the LoadingManager_HotPatch script instance. Start shows a random one of them on texUI,
 * then forwards Start to the script.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadingManager : MonoBehaviour {
	
	public UITexture texUI = null;
	private object _obj;
	List<string> loadTexNameList = new List<string>(0);
	
	void Awake()
	{
		loadTexNameList.Clear();
		// Names run from BG_Loading1 to BG_Loading49 and stop at the first missing file. With
		// BG_Loading1 to 3 present and BG_Loading4 absent, the list holds three names.
		for(int i=1;i<50;++i)
		{
			var str = "BG_Loading"+(i);
			
			if(!resourceBundleMgr.myInst.isTextureExist(str+".png"))
				break;
			
			loadTexNameList.Add(str);
		}
		
		var className = "LoadingManager_HotPatch";
		_obj = LSharpScriptMgr.Instance.createInst(className, null);
		if (_obj == null)
		{
			Debuger.LogError("HotPatch_Obj is null");
			return;
		}
		LSharpScriptMgr.Instance.callFunc(_obj, "Awake", new object[1]{this});	
	}
	
	// Use this for initialization
	void Start () {
		
		if(loadTexNameList.Count > 0)
		{
			int randomIndex = Random.Range(0, loadTexNameList.Count); // 随机获取贴图数组中的索引
			var texName = loadTexNameList[randomIndex]; // 得到随机贴图的名字
			var tex = resourceBundleMgr.myInst.GetTexture(texName); // 根据贴图的名字取得贴图
			if(tex != null)
				texUI.mainTexture = tex; // 将返回的贴图赋值给提示的背景贴图
		}
		if (_obj == null)
		{
			Debuger.LogError("HotPatch_Obj is null");
			return;
		}
		LSharpScriptMgr.Instance.callFunc(_obj, "Start", new object[1]{this});
		
	}
	
	void OnGUI()
	{
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
