/*
 * Caches UIAtlas objects by name, creating a host GameObject for the singleton on first access. A
 * cached atlas is returned at once; otherwise AssetCacheMgr loads it and the load callback caches
 * it.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 图集管理
/// </summary>
public class AtlasManager : MonoBehaviour {
	private static AtlasManager _instance;
	public List<UIAtlas>          listAtlas = new List<UIAtlas>(); 
	public Dictionary<string,UIAtlas> dictAtlas = new Dictionary<string, UIAtlas>();
	public static AtlasManager Instance
	{
		get
		{
			if(_instance==null)
			{
				GameObject go = new GameObject("AtlasManager");
				_instance = go.AddComponent<AtlasManager>();
			}
			return _instance;
		}
	}
	public UIAtlas GetAtlas(string name)
	{
		UIAtlas ret;
		if (dictAtlas.TryGetValue(name,out ret))
		{
			return ret;
		}
		
		//加载图集
		AssetCacheMgr.AssetMgr.LoadInstance(name , (string prefabName, int guid, Object go) => {
			ret = go as UIAtlas;
			// The name may have been cached by an earlier load in the meantime.
			if (dictAtlas.ContainsKey(name))
			{
				ret = dictAtlas[name];
				return;
			}
			listAtlas.Add(ret);
			dictAtlas.Add(name,ret);
		});

		// ret holds the loaded atlas only if the callback ran before LoadInstance returned.
		// Otherwise this returns null and a later call finds the cached atlas.
		return ret;
	}
}
