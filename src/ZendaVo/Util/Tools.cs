/*
 * Static helpers for finding transforms by name or by path, instantiating Resources prefabs as
 * children, attaching panel scripts whose class names match UIPanel object names, and adding timed
 * destroy or deactivate components. Several methods just forward to NGUITools.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BaseUI;

namespace ZendaVo.Util
{
	public class Tools
	{
		public static Transform FindChild(string name, GameObject obj)
		{
			return FindChild(name, obj.transform);
		}

		public static Transform FindChild(string name, Transform parent)
		{
			if (parent == null || string.IsNullOrEmpty(name))
			{
				return null;
			}
			foreach (Transform child in parent)
			{
				// A child matches on its exact name, or on its name with every run of digits
				// removed, so "Item12" and "Item3" both match "Item".
				if (child.name == name || Regex.Replace(child.name, @"\d+", string.Empty) == name)
				{
					return child;
				}
			}
			// Only when no direct child matches does the search recurse, one whole subtree at a
			// time. As a result, a deep match under an earlier child wins over a match under a
			// later sibling.
			foreach (Transform child in parent)
			{
				Transform trans = FindChild(name, child);
				if (trans != null)
				{
					return trans;
				}
			}
			return null;
		}

		/// <summary>
		/// The first segment goes through GameObject.Find, which returns only active objects. Each
		/// later segment uses FindChild, so that segment may sit at any depth below the previous
		/// one. A missing segment makes the method return null.
		/// </summary>
		public static Transform FindChild(string hierarchyPath)//路径是以\进行分割
		{
			string[] strArrNameList = hierarchyPath.Split(new char[] { '\\' });
			if (strArrNameList.Length == 0)
			{
				return null;
			}

			GameObject goRoot = GameObject.Find(strArrNameList[0]);
			if (goRoot == null)
			{
				return null;
			}
			Transform objTBNGRoot = goRoot.transform;
			for (int i = 1; i < strArrNameList.Length; ++i)
			{
				objTBNGRoot = FindChild(strArrNameList[i], objTBNGRoot);
				if (objTBNGRoot == null)
				{
					break;
				}
			}
			return objTBNGRoot;
		}

		/// <summary>
		/// The path is relative to a Resources folder. When no prefab is found, the error is logged
		/// and null is returned, and nothing is instantiated.
		/// </summary>
		public static GameObject AddChild(GameObject parent, string path)
		{
			GameObject prefab = Resources.Load(path) as GameObject;
			if (prefab == null)
			{
				Debuger.LogError("Resources Error at path: " + path);
				return null;
			}
			return NGUITools.AddChild(parent, prefab);
		}

		/// <summary>
		/// For each active UIPanel, the type name is strNameSpace followed by the panel's object
		/// name, so strNameSpace must end with its separator. Only types whose direct base is
		/// BasePanel are added or reused and returned; types whose direct base is BaseItem are
		/// attached but not returned. Type.GetType with a plain name finds types only in the
		/// calling assembly or mscorlib.
		/// </summary>
		public static List<BasePanel> BindPanel(GameObject UI, string strNameSpace)
		{
			List<BasePanel> liRet = new List<BasePanel>();

			UIPanel[] cpsArray = UI.GetComponentsInChildren<UIPanel>();
			for (int i = 0; i < cpsArray.Length; ++i)
			{
				System.Type type = System.Type.GetType(strNameSpace + cpsArray[i].name);
				if (type != null)
				{
					if (type.BaseType == typeof(BasePanel))
					{
						if (cpsArray[i].gameObject.GetComponent (type) == null) 
						{
							liRet.Add (cpsArray [i].gameObject.AddComponent (type) as BasePanel);
						} 
						else
						{
							liRet.Add (cpsArray [i].gameObject.GetComponent (type) as BasePanel);
						}
					}
					else if (type.BaseType == typeof(BaseItem))
					{
						if (cpsArray[i].gameObject.GetComponent (type) == null) 
						{
							cpsArray [i].gameObject.AddComponent (type);
						} 
					}
				}
			}
			for (int i = 0; i < cpsArray.Length; ++i)
			{
				System.Type type = System.Type.GetType(strNameSpace + cpsArray[i].name);
				if (type != null)
				{
					if (type.BaseType == typeof(BaseItem))
					{
						if (cpsArray[i].gameObject.GetComponent (type) == null) 
						{
							cpsArray [i].gameObject.AddComponent (type);
						} 
					}
				}
			}
			return liRet;
		}

		public static void AutoDestroy (GameObject go, float lifeTime)
		{
			// Each call adds another AutoDestroy component.
			AutoDestroy ad = go.AddComponent<AutoDestroy> ();
			ad.fLifeTime = lifeTime;
		}

		public static void AutoDeactive (GameObject go, float showTime)
		{
			// Reuses an existing AutoDeactive component when one is present, so repeated calls
			// only update the show time.
			AutoDeactive ad = null;
			if ((ad = go.GetComponent<AutoDeactive> ()) == null) 
			{
				ad = go.AddComponent<AutoDeactive> ();
			}
			ad.fShowTime = showTime;
		}

		public static void SetLayer(GameObject go, int layer)
		{
			NGUITools.SetLayer (go, layer);
		}

		public static GameObject GetRoot(GameObject go)
		{
			return NGUITools.GetRoot (go);
		}

		public static int RandomRange(int min, int max)
		{
			return NGUITools.RandomRange (min, max);
		}

		public static T FindInParents<T>(GameObject go) where T : Component
		{
			return NGUITools.FindInParents<T> (go);
		}

		public static string GetHierarchy (GameObject obj)
		{
			return NGUITools.GetHierarchy (obj);
		}
	}
}
