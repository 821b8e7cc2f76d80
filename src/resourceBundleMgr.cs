/*
 * Supplies UI textures, materials, atlases, fonts, audio clips, prefabs and hot-patch text, either
 * from Resources or from .assetbundle files under Application.persistentDataPath, depending on
 * bUseResource. In Resources mode the Get methods store loaded assets in per-type dictionaries. In
 * bundle mode the create...FromAssetBundle helpers keep each opened bundle in bundleList, and the
 * Get methods fall back to Resources when the file or asset is absent. A prefab loaded from a
 * bundle is then rebound by bindAssetAndTxt, which reads a text file naming an atlas, font,
 * texture and material per UI component and resolves each name through GetAtlas, GetFont,
 * GetTexture and GetMaterial. All of this state lives on the one instance returned by myInst, and
 * clearBundle unloads every bundle opened so far.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ZendaVo.Util;
using UnityEngine;
using System.Text;
using System.Linq;

public class resourceBundleMgr
{
    private static resourceBundleMgr inst = null;

    /// <summary>
    /// When true, assets come from Resources and are kept in the dic* dictionaries; when false (the
    /// default), they come from bundle files, with Resources as the fallback.
    /// </summary>
    public bool bUseResource;
    public string pathTexture = string.Empty;
    /// <summary>
    /// Points at the same UI/Atlas folder as pathAtlas, so material and atlas bundles share one
    /// directory.
    /// </summary>
    public string pathMaterial = string.Empty;
    public string pathFont = string.Empty;
    public string pathDll = string.Empty;
    public string pathAudio = string.Empty;
    public string pathAtlas = string.Empty;
    /// <summary>
    /// The bundle root itself, because prefab names passed to GetPrefab carry their own subfolders.
    /// </summary>
    public string pathPrefab = string.Empty;
    public string pathPrefabTxt = string.Empty;

    /// <summary>
    /// These type caches are filled only in Resources mode. A failed load is stored as a null
    /// value, so later calls for that name return null from the cache without trying again.
    /// </summary>
    public Dictionary<string, Material> dicMaterials = new Dictionary<string, Material>();
    public Dictionary<string, Texture> dicTextures = new Dictionary<string, Texture>();
    public Dictionary<string, UIAtlas> dicAtlases = new Dictionary<string, UIAtlas>();
    public Dictionary<string, UIFont> dicUIFonts = new Dictionary<string, UIFont>();
    public Dictionary<string, AudioClip> dicAudio = new Dictionary<string, AudioClip>();
    public Dictionary<string, GameObject> dicPerfabs = new Dictionary<string, GameObject>();
    /// <summary>
    /// Keyed by the full .txt path rather than the prefab name, and filled in both modes by
    /// bindAssetAndTxt.
    /// </summary>
    public Dictionary<string, string> dicPerfabsTxt = new Dictionary<string, string>();

    /// <summary>
    /// Creates the shared instance on first access and builds every path from persistentDataPath at
    /// that moment; the path fields are public and can be reassigned afterwards.
    /// </summary>
    public static resourceBundleMgr myInst
    {
        get
        {
            if (inst == null)
            {
                inst = new resourceBundleMgr();

                inst.pathTexture = Application.persistentDataPath +
                                   "/ssm/ResourcesBundles/UI/Textures";
                inst.pathMaterial = Application.persistentDataPath +
                                   "/ssm/ResourcesBundles/UI/Atlas";
                inst.pathFont = Application.persistentDataPath +
                                   "/ssm/ResourcesBundles/UI/Font";
                inst.pathAudio = Application.persistentDataPath +
                                   "/ssm/ResourcesBundles/UI/AudioClip";
                inst.pathAtlas = Application.persistentDataPath +
                                   "/ssm/ResourcesBundles/UI/Atlas";
                inst.pathPrefab = Application.persistentDataPath +
                                   "/ssm/ResourcesBundles";
                inst.pathPrefabTxt = Application.persistentDataPath +
                                   "/ssm/ResourcesBundles/UI/PrefabTxt";
                inst.pathDll = Application.persistentDataPath +
                                   "/ssm/ResourcesBundles/HotPatch";
            }
            return inst;
        }
    }

    /// <summary>
    /// Loads the map only once, and uses a non-empty dictionary as the sign that this is done. If
    /// the resourceInfo asset is missing or has no children, the load is tried again on every call.
    /// </summary>
    private void initXmlResourceFileInfo()
    {
        if (m_resXmlFilesDic.Count > 0)
        { 	
		    return;
        }
        TextAsset ta = Resources.Load("resourceInfo") as TextAsset;

        if (ta != null)
        {
            SecurityElement xmland = XMLParser.LoadXML(ta.text);

            // Children are read two at a time, key first, then value: children A, B, C, D give
            // A.Text→B.Text and C.Text→D.Text. Dictionary.Add throws if a key appears twice.
            for (int i = 0; i < xmland.Children.Count; i += 2)
            {
                SecurityElement se = xmland.Children[i] as SecurityElement;
                SecurityElement se2 = xmland.Children[i+1] as SecurityElement;
                m_resXmlFilesDic.Add(se.Text,se2.Text);
            }
        }
    }

    /// <summary>
    /// Reports only whether the name is a key in the resourceInfo map; it does not look at bundle
    /// files or Resources.
    /// </summary>
    public bool isTextureExist(string strName)
    {
        initXmlResourceFileInfo();
        string mappathstr = string.Empty;
        bool isInMap = m_resXmlFilesDic.TryGetValue(strName, out mappathstr);
        return isInMap ;
    }

    /// <summary>
    /// For "icon" in bundle mode it tries ".../UI/Textures/icon.assetbundle", then Resources
    /// "UI/Textures/icon". In Resources mode the bare name is loaded directly, so callers in that
    /// mode must pass the full Resources path.
    /// </summary>
    public Texture GetTexture(string strName)
    {
        Texture resTex = null;
        if (bUseResource)
        {
            if (dicTextures.TryGetValue(strName, out resTex))
                return resTex;

            resTex = Resources.Load<Texture>(strName);
            dicTextures.Add(strName, resTex);
        }
        else
        {
            string strPath = string.Format("{0}/{1}.assetbundle", pathTexture, strName);
            resTex = createTextureFromAssetBundle(strPath, strName);
            if (resTex == null)
            {
                resTex = Resources.Load<Texture>(string.Format("UI/Textures/{0}", strName));
            }
        }
        return resTex;
    }

    /// <summary>
    /// Ignores bUseResource and the bundle folder, and caches nothing; every call loads
    /// "Charactor/Photo/{name}" from Resources.
    /// </summary>
    public Texture GetSprite(string strName)
    {
        Texture resTex = null;
        string strPath = string.Format("{0}/{1}.assetbundle", pathTexture, strName);
        resTex = null;
        if (resTex == null)
        {
            resTex = Resources.Load<Texture>(string.Format("Charactor/Photo/{0}", strName));
        }
        return resTex;
    }
    /// <summary>
    /// Unlike the other types, the bundle-mode fallback loads the bare name from Resources, with no
    /// folder prefix.
    /// </summary>
    public Material GetMaterial(string strName)
    {
        Material resMat = null;
        if (bUseResource)
        {
            if (dicMaterials.TryGetValue(strName, out resMat))
                return resMat;

            resMat = Resources.Load<Material>(strName);
            dicMaterials.Add(strName, resMat);
        }
        else
        {
            string strPath = string.Format("{0}/{1}.assetbundle", pathMaterial, strName);
            resMat = createMaterialFromAssetBundle(strPath, strName);
            if (resMat == null)
            {
                resMat = Resources.Load<Material>(strName);
            }
        }
        return resMat;
    }

    /// <summary>
    /// Same pattern as GetTexture, with the fallback under Resources "UI/Atlas/". This is what
    /// bindAssetAndTxt calls for each sprite.
    /// </summary>
    public UIAtlas GetAtlas(string strName)
    {
        UIAtlas atlas = null;
        if (bUseResource)
        {
            if (dicAtlases.TryGetValue(strName, out atlas))
                return atlas;

            atlas = Resources.Load<UIAtlas>(strName);
            dicAtlases.Add(strName, atlas);
        }
        else
        {
            string strPath = string.Format("{0}/{1}.assetbundle", pathAtlas, strName);
            atlas = createAtlasFromAssetBundle(strPath, strName);
            if (atlas == null)
            {
                atlas = Resources.Load<UIAtlas>(string.Format("UI/Atlas/{0}", strName));
            }
        }
        return atlas;
    }

    /// <summary>
    /// Same pattern, falling back to Resources "UI/Font/".
    /// </summary>
    public UIFont GetFont(string strName)
    {
        UIFont res = null;
        if (bUseResource)
        {
            if (dicUIFonts.TryGetValue(strName, out res))
                return res;

            res = Resources.Load<UIFont>(strName);
            dicUIFonts.Add(strName, res);
        }
        else
        {
            string strPath = string.Format("{0}/{1}.assetbundle", pathFont, strName);
            res = createFontFromAssetBundle(strPath, strName);
            if (res == null)
            {
                res = Resources.Load<UIFont>(string.Format("UI/Font/{0}", strName));
            }
        }

        return res;
    }

    /// <summary>
    /// Same pattern, falling back to Resources "UI/AudioClip/".
    /// </summary>
    public AudioClip GetAudio(string strName)
    {
        AudioClip resClip = null;
        if (bUseResource)
        {
            if (dicAudio.TryGetValue(strName, out resClip))
                return resClip;

            resClip = Resources.Load<AudioClip>(strName);
            dicAudio.Add(strName, resClip);
        }
        else
        {
            string strPath = string.Format("{0}/{1}.assetbundle", pathAudio, strName);
            resClip = createAudioClipFromAssetBundle(strPath, strName);
            if (resClip == null)
            {
                resClip = Resources.Load<AudioClip>(string.Format("UI/AudioClip/{0}", strName));
            }
        }
        return resClip;
    }

    /// <summary>
    /// Every successful call returns a new instance; only the template is cached. For
    /// "UI/Panel/Login" in bundle mode, the bundle is
    /// ".../ResourcesBundles/UI/Panel/Login.assetbundle" and the binding text is
    /// ".../UI/PrefabTxt/Login.txt".
    /// </summary>
    public GameObject GetPrefab(string strName)
    {
        GameObject prefab = null;
        if (bUseResource)
        {
            GameObject t_prefab = null;

            if (dicPerfabs.ContainsKey(strName))
            {
                t_prefab = dicPerfabs[strName];
            }
            else
            {
                t_prefab = Resources.Load<GameObject>(strName);
                dicPerfabs.Add(strName, t_prefab);
            }

            // A name that failed once stays cached as null, so this error is logged again on every
            // later request.
            if (t_prefab == null)
            {
                Debug.LogError("GetPrefab_null" + strName);
                return null;
            }
            prefab = GameObject.Instantiate(t_prefab) as GameObject;
        }
        else
        {
            string[] donsPrefabPathStrs = strName.Split('/');
            string donsPrefabName = string.Empty;
            // Split always returns at least one element, so this test always passes; a name
            // without '/' is used whole.
            if (donsPrefabPathStrs.Length > 0)
                donsPrefabName = donsPrefabPathStrs[donsPrefabPathStrs.Length - 1];
            string strPath = string.Format("{0}/{1}.assetbundle", pathPrefab, strName);
            
            prefab = createGameObjectFromAssetBundle(strPath, strName);
           
			// Binding runs before the null check. If the bundle gave nothing, the text file may
			// still be read and cached before bindAssetAndTxt returns. An instance from the
			// Resources fallback below is never rebound.
			bindAssetAndTxt(prefab, donsPrefabName);
            if (prefab == null)
            {
                GameObject t_prefab = Resources.Load<GameObject>(strName);

                if (t_prefab == null)
                {
                    Debug.LogError("GetPrefab_null" + strName);
                    return null;
                }
                prefab = GameObject.Instantiate(t_prefab) as GameObject;
            }
        }

        return prefab;
    }

    /// <summary>
    /// Returns the loaded prefab asset itself, not a clone, and caches nothing.
    /// </summary>
    public GameObject GetPrefabModel(string strName)
    {
        GameObject tempModel = Resources.Load<GameObject>(strName);
        return tempModel;
    }

    /// <summary>
    /// Resources mode loads from "HotPatch/{name}" on every call without caching. Bundle mode tries
    /// the bundle first, then the same Resources path.
    /// </summary>
    public TextAsset GetDll(string strName)
    {
        TextAsset resTextAsset = null;

        if (bUseResource)
        {
            resTextAsset = Resources.Load<TextAsset>(string.Format("HotPatch/{0}", strName));
        }
        else
        {
            string strPath = string.Format("{0}/{1}.assetbundle", pathDll, strName);
            resTextAsset = createTextAssetFromAssetBundle(strPath, strName);

            if (resTextAsset == null)
            {
                resTextAsset = Resources.Load<TextAsset>(string.Format("HotPatch/{0}", strName));
            }
        }

        return resTextAsset;
    }

    /// <summary>
    /// One opened bundle. Its name is the asset name that was requested, and that name is the only
    /// key used to find the bundle again.
    /// </summary>
    private class resAsset
    {
        public AssetBundle bd;
        /// <summary>
        /// Set to null wherever an entry is created.
        /// </summary>
        public UnityEngine.Object inse;
        /// <summary>
        /// Filled only by the texture and material helpers.
        /// </summary>
        public string path;
        public string name;
        public ObjType objectTyp = ObjType.eGameObject;
        /// <summary>
        /// Starts at 1 when the bundle is opened and rises on each cache hit (GameObject hits
        /// excepted); clearBundle resets it to 0.
        /// </summary>
        public int useCount;
    }

    /// <summary>
    /// Searched linearly by name on every bundle-mode request.
    /// </summary>
    List<resAsset> bundleList = new List<resAsset>();

    public enum ObjType
    {
        eGameObject = 0,
        eUIAtlas,
        eTexture,
        eMaterial,
        eAudioClip,
        eFont
    }

    /// <summary>
    /// Maps each key from the resourceInfo XML to its paired value; filled lazily by
    /// initXmlResourceFileInfo.
    /// </summary>
    public Dictionary<string, string> m_resXmlFilesDic = new Dictionary<string, string>();
   
    /// <summary>
    /// Searches bundleList before touching disk. If the bundle opens but has no Texture with that
    /// name, it is still recorded and null is returned, so GetTexture falls back to Resources.
    /// </summary>
    Texture createTextureFromAssetBundle(string path, string name)
    {
        // 先查找缓存里面是否含有当前图片资源
        for (int i = 0; i < bundleList.Count; ++i)
        {
            resAsset ra = bundleList[i];
            if (ra.name == name)
            {
                // Entries match by name only, so an entry with the same name but another asset
                // type is scanned and skipped by the type test.
                foreach (UnityEngine.Object o in ra.bd.LoadAllAssets(typeof(UnityEngine.Object)))
                {
                    if (o.name == name && o is Texture)
                    {
                        ra.useCount++;
                        return o as Texture;
                    }
                }
            }
        }

        // A missing file returns null without adding anything to bundleList.
        if (!File.Exists(path))
        {
            return null;
        }
        Texture _texture = null;
        AssetBundle _bundle = AssetBundle.LoadFromFile(path);
        if (_bundle != null)
        {
            foreach (UnityEngine.Object o in _bundle.LoadAllAssets(typeof(UnityEngine.Object)))
            {
                if (o.name == name && o is Texture)
                {
                    _texture = o as Texture;
                    break;
                }
            }

            resAsset ra = new resAsset();
            ra.bd = _bundle;
            ra.inse = null;
            ra.path = path;
            ra.name = name;
            ra.useCount = 1;
            ra.objectTyp = ObjType.eTexture;
            bundleList.Add(ra);
        }
        return _texture;
    }
    /// <summary>
    /// Same flow as createTextureFromAssetBundle, but the match requires a Material.
    /// </summary>
    Material createMaterialFromAssetBundle(string path, string name)
    {
        for (int i = 0; i < bundleList.Count; ++i)
        {
            resAsset ra = bundleList[i];
            if (ra.name == name)
            {
                foreach (UnityEngine.Object o in ra.bd.LoadAllAssets(typeof(UnityEngine.Object)))
                {
                    if (o.name == name && o is Material)
                    {
                        ra.useCount++;
                        return o as Material;
                    }
                }
            }
        }

        if (!File.Exists(path))
        {
            return null;
        }
        Material _Material = null;
        AssetBundle _bundle = AssetBundle.LoadFromFile(path);
        if (_bundle != null)
        {
            foreach (UnityEngine.Object o in _bundle.LoadAllAssets(typeof(UnityEngine.Object)))
            {
                if (o.name == name && o is Material)
                {
                   _Material = o as Material;
                    break;
                }
            }

            resAsset ra = new resAsset();
            ra.bd = _bundle;
            ra.inse = null;
            ra.path = path;
            ra.name = name;
            ra.useCount = 1;
            ra.objectTyp = ObjType.eMaterial;
            bundleList.Add(ra);
        }
        return _Material;
    }
    /// <summary>
    /// Loads only assets of type UIAtlas, so no type test is needed. Unlike the texture and
    /// material helpers, it does not record path.
    /// </summary>
    UIAtlas createAtlasFromAssetBundle(string path, string name)
    {
        for (int i = 0; i < bundleList.Count; ++i)
        {
            resAsset ra = bundleList[i];
            if (ra.name == name)
            {
                foreach (UIAtlas o in ra.bd.LoadAllAssets(typeof(UIAtlas)))
                {
                    if (o.name == name)
                    {
                        ra.useCount++;
                        return o as UIAtlas;
                    }
                }
            }
        }

        if (!File.Exists(path))
        {
            return null;
        }
        UIAtlas _atlas = null;
        AssetBundle _bundle = AssetBundle.LoadFromFile(path);
        if (_bundle != null)
        {
            foreach (UIAtlas o in _bundle.LoadAllAssets(typeof(UIAtlas)))
            {
                if (o.name == name)
                {
                    _atlas = o as UIAtlas;
                    break;
                }
            }

            resAsset ra = new resAsset();
            ra.bd = _bundle;
            ra.inse = null;
            ra.name = name;
            ra.useCount = 1;
            ra.objectTyp = ObjType.eUIAtlas;
            bundleList.Add(ra);
        }
        return _atlas;
    }
    /// <summary>
    /// Same as the atlas helper, for UIFont assets and the eFont kind.
    /// </summary>
    UIFont createFontFromAssetBundle(string path, string name)
    {
        for (int i = 0; i < bundleList.Count; ++i)
        {
            resAsset ra = bundleList[i];
            if (ra.name == name)
            {
                foreach (UIFont o in ra.bd.LoadAllAssets(typeof(UIFont)))
                {
                    if (o.name == name)
                    {
                        ra.useCount++;
                        return o as UIFont;
                    }
                }
            }
        }

        if (!File.Exists(path))
        {
            return null;
        }
        UIFont _atlas = null;
        AssetBundle _bundle = AssetBundle.LoadFromFile(path);
        if (_bundle != null)
        {
            foreach (UIFont o in _bundle.LoadAllAssets(typeof(UIFont)))
            {
                if (o.name == name)
                {
                    _atlas = o as UIFont;
                    break;
                }
            }

            resAsset ra = new resAsset();
            ra.bd = _bundle;
            ra.inse = null;
            ra.name = name;
            ra.useCount = 1;
            ra.objectTyp = ObjType.eFont;
            bundleList.Add(ra);
        }
        return _atlas;
    }
    /// <summary>
    /// Same as the atlas helper, for AudioClip assets and the eAudioClip kind.
    /// </summary>
    AudioClip createAudioClipFromAssetBundle(string path, string name)
    {
        for (int i = 0; i < bundleList.Count; ++i)
        {
            resAsset ra = bundleList[i];
            if (ra.name == name)
            {
                foreach (AudioClip o in ra.bd.LoadAllAssets(typeof(AudioClip)))
                {
                    if (o.name == name)
                    {
                        ra.useCount++;
                        return o as AudioClip;
                    }
                }
            }
        }

        if (!File.Exists(path))
        {
            return null;
        }
        AudioClip _atlas = null;
        AssetBundle _bundle = AssetBundle.LoadFromFile(path);
        if (_bundle != null)
        {
            foreach (AudioClip o in _bundle.LoadAllAssets(typeof(AudioClip)))
            {
                if (o.name == name)
                {
                    _atlas = o as AudioClip;
                    break;
                }
            }

            resAsset ra = new resAsset();
            ra.bd = _bundle;
            ra.inse = null;
            ra.name = name;
            ra.useCount = 1;
            ra.objectTyp = ObjType.eAudioClip;
            bundleList.Add(ra);
        }
        return _atlas;
    }
    /// <summary>
    /// Patch text is not cached, so each call opens its file again with LoadFromFile. The bundle is
    /// not added to bundleList; it is unloaded here once the text is taken, and the text stays.
    /// </summary>
    TextAsset createTextAssetFromAssetBundle(string path, string name)
    {
        if (!File.Exists(path))
        {
            return null;
        }
        TextAsset _atlas = null;
        AssetBundle _bundle = AssetBundle.LoadFromFile(path);
        if (_bundle != null)
        {
            foreach (TextAsset o in _bundle.LoadAllAssets(typeof(TextAsset)))
            {
                if (o.name == name)
                {
                    _atlas = o as TextAsset;
                    break;
                }
            }
            _bundle.Unload(false);
        }
        return _atlas;
    }
    /// <summary>
    /// Returns a fresh Instantiate clone, not the bundle's asset. An asset matches when the
    /// requested name contains its name: "UI/Panel/Login" matches an asset named "Login", and the
    /// first such asset wins.
    /// </summary>
    GameObject createGameObjectFromAssetBundle(string path, string name)
    {
        for (int i = 0; i < bundleList.Count; ++i)
        {
            resAsset ra = bundleList[i];
            if (ra.name == name)
            {
                foreach (UnityEngine.Object o in ra.bd.LoadAllAssets(typeof(GameObject)))
                {
                    if (name.Contains(o.name))
                    {
                        GameObject _go2 = GameObject.Instantiate(o as GameObject);
                        return _go2;
                    }
                }
            }
        }

        if (!File.Exists(path))
        {
            return null;
        }
        GameObject _go = null;
        AssetBundle _bundle = AssetBundle.LoadFromFile(path);
        if (_bundle != null)
        {
            foreach (UnityEngine.Object o in _bundle.LoadAllAssets(typeof(GameObject)))
            {
                if (name.Contains(o.name))
                {
                    _go = GameObject.Instantiate(o as GameObject);

                    break;
                }
            }

            resAsset ra = new resAsset();
            ra.bd = _bundle;
            ra.inse = null;
            ra.name = name;
            ra.useCount = 1;
            ra.objectTyp = ObjType.eGameObject;
            bundleList.Add(ra);
        }
        return _go;
    }

    /// <summary>
    /// Does nothing in Resources mode. Otherwise, after this call the next bundle-mode request
    /// reopens files from disk.
    /// </summary>
    public void clearBundle()
    {
        if (bUseResource)
            return;

        resAsset ra = null;
        for (int i = 0; i < bundleList.Count; ++i)
        {
            ra = bundleList[i];
            ra.useCount = 0;
            // Unload(true) also destroys every asset already loaded from the bundle, so textures,
            // atlases, fonts and clips handed out earlier become invalid.
            ra.bd.Unload(true);
        }
        bundleList.Clear();
    }

    // 绑定资源和组件
    public void bindAssetAndTxt(GameObject go, string name)
    {
		// Looks for "{pathPrefabTxt}/{name}.txt", where name is the last segment of the prefab
		// path. Without the file it returns with no change, even when dicPerfabsTxt already holds
		// text for that path.
		string strPath = pathPrefabTxt + "/" + name + ".txt";
		
        byte[] buffer = null;
        string t_str = string.Empty;

        if (File.Exists(strPath))
        {
			if(dicPerfabsTxt.ContainsKey(strPath))
			{
				t_str = dicPerfabsTxt[strPath];
			}
			else
			{
	            FileStream file;
	            file = new FileInfo(strPath).Open(FileMode.Open);
	            buffer = new byte[file.Length];
	            file.Read(buffer, 0, (int)file.Length);
	            // Encoding.Default uses the platform's default code page, so the text must be
	            // saved in a matching encoding.
	            t_str = System.Text.Encoding.Default.GetString(buffer);
				
				dicPerfabsTxt.Add(strPath,t_str);

	            file.Close();
			}
        }
        else
        {
            return;
        }

        // This check comes after reading, so the text is cached even when there is no object to
        // bind.
        if (go == null) { return ;}

        // The true argument includes inactive children. The j-th component of each kind receives
        // the j-th name of the matching marker, so marker lines must follow the hierarchy order.
        UISprite[] allUISprites = go.gameObject.GetComponentsInChildren<UISprite>(true);
        UITexture[] allUITextures = go.gameObject.GetComponentsInChildren<UITexture>(true);
        UILabel[] allUILabels = go.gameObject.GetComponentsInChildren<UILabel>(true);
        
        // Uses "\r\n" when the text contains it, otherwise "\n", so files with either line ending
        // split into the same lines.
        string tSplit = "\r\n";
        if (!t_str.Contains(tSplit))
        {
            tSplit = "\n";
        }

        string[] strT = t_str.Split(new string[] { tSplit }, StringSplitOptions.None);
        List<string> allNodeSa = new List<string>();
        List<string> allNodeLa = new List<string>();
        List<string> allImageIa = new List<string>();
        List<string> allMaterialIa = new List<string>();
        // A line may carry several markers. "Bg##bgTex##bgMat" splits into ["Bg","bgTex","bgMat"],
        // adding texture "bgTex" and material "bgMat". "X@@Common" adds atlas "Common", and
        // "Y$$Title" adds font "Title".
        for (int i = 0; i < strT.Length; i++)
        {
            if (strT[i].Contains("@@"))
            {
                string[] spStringArray = strT[i].Split(new string[] { "@@" }, StringSplitOptions.None);
				allNodeSa.Add(spStringArray[1]);
            }
			
            if (strT[i].Contains("$$"))
            {
                string[] spStringArray = strT[i].Split(new string[] { "$$" }, StringSplitOptions.None);
                allNodeLa.Add(spStringArray[1]);
			}
				
            if (strT[i].Contains("##"))
            {
                string[] spStringArray = strT[i].Split(new string[] { "##" }, StringSplitOptions.None);
                allImageIa.Add(spStringArray[1]);
                allMaterialIa.Add(spStringArray[2]);
            }
        }

        // Having more components than names of a marker throws ArgumentOutOfRangeException; extra
        // names are ignored.
        for (int j = 0; j < allUISprites.Length; j++)
        {
            UISprite sprite = allUISprites[j];
            sprite.atlas = GetAtlas(allNodeSa[j]);
        }
        for (int j = 0; j < allUILabels.Length; j++)
        {
            UILabel label = allUILabels[j];
            label.bitmapFont = GetFont(allNodeLa[j]);
        }
        for (int j = 0; j < allUITextures.Length; j++)
        {
            UITexture tex = allUITextures[j];
            // These Get calls follow the current bUseResource mode, so in bundle mode they open
            // further bundles and add them to bundleList.
            tex.mainTexture = GetTexture(allImageIa[j]);
            tex.material = GetMaterial(allMaterialIa[j]);
        }  
    }
}
