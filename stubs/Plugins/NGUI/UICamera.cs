// Stand-in for NGUI: UICamera, the UI input camera; Notify is how the host delivers an event to an object.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	static List<UICamera> mList = new List<UICamera>();

	// The widget under the pointer: set by Notify on "OnHover"/"OnPress" true, cleared when they end; the host may also set it.
	public static GameObject hoveredObject;

	// The camera of the first enabled UICamera.
	public static Camera mainCamera
	{
		get { return mList.Count > 0 ? mList[0].GetComponent<Camera>() : null; }
	}

	void OnEnable()
	{
		mList.Add(this);
	}

	void OnDisable()
	{
		mList.Remove(this);
	}

	// Sends an NGUI event (e.g. "OnClick", "OnPress" with true/false, "OnDrag" with a Vector2) to every
	// component of an active object, which includes its UIEventListener.
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		if ((funcName == "OnHover" || funcName == "OnPress") && obj is bool)
		{
			if ((bool)obj) hoveredObject = go;
			else if (hoveredObject == go) hoveredObject = null;
		}
		go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}
}
