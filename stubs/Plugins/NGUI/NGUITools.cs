// Stand-in for NGUI: NGUITools, helpers on the object tree (add child, destroy, layers, lookups).
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	// Instantiates the prefab under the parent, at the parent's origin and on its layer.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	// Destroys the object; a GameObject is first taken out of its parent.
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}

	// Sets the layer of the object and all its descendants.
	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; ++i)
			SetLayer(t.GetChild(i).gameObject, layer);
	}

	public static GameObject GetRoot(GameObject go)
	{
		Transform t = go.transform;
		while (t.parent != null) t = t.parent;
		return t.gameObject;
	}

	// Random integer from min to max, both included.
	public static int RandomRange(int min, int max)
	{
		if (min >= max) return min;
		return Random.Range(min, max + 1);
	}

	// The first T on the object or one of its ancestors.
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	// The path of names from the root down to the object, e.g. "UI Root/Panel/Button".
	public static string GetHierarchy(GameObject obj)
	{
		if (obj == null) return "";
		List<string> names = new List<string>();
		for (Transform t = obj.transform; t != null; t = t.parent) names.Insert(0, t.name);
		return string.Join("/", names);
	}
}
