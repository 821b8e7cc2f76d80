/*
 * Connects the home scene's interactive 3D objects to handlers supplied by other code. Start
 * checks every reference, then gives each interact object an fsListen whose left-click and press
 * events go to InteractObjClick and InteractObjPressed, and adds fs3DCamera to the camera. Those
 * methods forward to whichever handlers were last set, and ignore events while none is set.
 */
using UnityEngine;
using static fslSharpType;

public class HomeWorld3D : MonoBehaviour {

#region public gameobjects for calling from other scripts
	public GameObject interact_Store;
	public GameObject interact_Altar;
	public GameObject interact_BulletinBoard;
	public GameObject interact_Workshop;
	public GameObject interact_Mine;
	public GameObject interact_Guild;
	public GameObject Camera3DHome;
#endregion

	private fsVoidGameObject _interactClick;
	private fsVoidGameObjectVector3Del _interactPressed;
	// Use this for initialization
	void Start () {
		// A single missing reference aborts all wiring, so no object gets listeners.
		if (interact_Store == null || interact_Altar == null || interact_BulletinBoard == null || interact_Workshop == null || interact_Mine == null || interact_Guild == null || Camera3DHome == null)
		{
			Debuger.LogError("HomeWorld3D some ref null");
			return;
		}

		_setlistenToInteractObj(interact_Store);
		_setlistenToInteractObj(interact_Altar);
		_setlistenToInteractObj(interact_BulletinBoard);
		_setlistenToInteractObj(interact_Workshop);
		_setlistenToInteractObj(interact_Mine);
		_setlistenToInteractObj(interact_Guild);
		Camera3DHome.AddComponent<fs3DCamera>();
	}

	private void _setlistenToInteractObj(GameObject obj)
	{
		fsListen l = obj.GetComponent<fsListen>();
		// An object that already has fsListen is left as it is, so calling this again never
		// registers the handlers twice.
		if(l == null)
		{
			l = obj.AddComponent<fsListen>();
			l.AddMouseLBtnClick(InteractObjClick);
			l.AddMouseLBtnPressed(InteractObjPressed);
		}
	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Replaces any earlier click handler; passing null turns click forwarding off.
	/// </summary>
	public void SetInteractObjClick(fsVoidGameObject interactClick)
	{
		_interactClick = interactClick;
	}

	public void InteractObjClick(GameObject go)
	{
		if(_interactClick != null)
		{
			_interactClick(go);
		}
	}

	public void SetInteractObjPressed(fsVoidGameObjectVector3Del interactPressed)
	{
		_interactPressed = interactPressed;
	}

	public void InteractObjPressed(GameObject go, Vector3 delta)
	{
		if(_interactPressed != null)
		{
			_interactPressed(go, delta);
		}
	}
}
