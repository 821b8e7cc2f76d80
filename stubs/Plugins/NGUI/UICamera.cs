// Stand-in for NGUI: UICamera, the UI input camera; Notify is how the host delivers an event to an object.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// Sends an NGUI event (e.g. "OnClick", "OnPress" with true/false, "OnDrag" with a Vector2) to every
	// component of an active object, which includes its UIEventListener.
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}
}
