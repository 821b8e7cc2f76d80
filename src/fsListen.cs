/*
 * Turns left-button events, delivered from outside through Fire, into callbacks that receive this
 * component's GameObject. Press events report the mouse movement since the previous press event.
 * An up event notifies up listeners, and it also notifies click listeners when a down event came
 * after the last up. Setting bDeaf drops every event.
 */
using System.Collections.Generic;
using CLRSharp;
using UnityEngine;

public class fsListen : MonoBehaviour
{
	// Fields
	List<fslSharpType.fsVoidGameObjectVector3Del> _lstMouseLBtnPressed = new List<fslSharpType.fsVoidGameObjectVector3Del>();
	List<fslSharpType.fsVoidGameObject> _lstMouseLBtnUp = new List<fslSharpType.fsVoidGameObject>();
	List<fslSharpType.fsVoidGameObject> _lstMouseLBtnClick = new List<fslSharpType.fsVoidGameObject>();		// lst mouse l btn click

	/// <summary>
	/// Set by BtnDown and cleared after a click is dispatched, which pairs each down with the next
	/// up.
	/// </summary>
	bool _bDown = false;		// b down

	public bool bDeaf = false;	// 是否处于忽视状态

	/// <summary>
	/// While true, the next press records the current mouse position first, so the first delta of a
	/// drag is zero.
	/// </summary>
	bool _bFirstLBtnPressed = true;		// b first l btn pressed
	Vector3 _preMousePos = Vector3.zero;		// Vector3 .zero

	 void Start()
	{
		
	}
    void Update()
    {
    }

	public void  AddMouseLBtnPressed(fslSharpType.fsVoidGameObjectVector3Del pressed)
	{
		this._lstMouseLBtnPressed.Add(pressed);
	}

	public void  RemoveMouseLBtnPressed(fslSharpType.fsVoidGameObjectVector3Del pressed)
	{
		this._lstMouseLBtnPressed.Remove(pressed);
	}

	public void  AddMouseLBtnUp(fslSharpType.fsVoidGameObject up)
	{
		this._lstMouseLBtnUp.Add(up);
	}

	public void  RemoveMouseLBtnUp(fslSharpType.fsVoidGameObject up)
	{
		this._lstMouseLBtnUp.Remove(up);
	}

	public void  AddMouseLBtnClick(fslSharpType.fsVoidGameObject click)
	{
		this._lstMouseLBtnClick.Add(click);
	}

	public void  RemoveMouseLBtnClick(fslSharpType.fsVoidGameObject click)
	{
		this._lstMouseLBtnClick.Remove(click);
	}

	/// <summary>
	/// Events other than BtnPressed, BtnUp and BtnDown are ignored.
	/// </summary>
	public void  Fire(fs3DCamera.EventType eType)
	{
		if (this.bDeaf)
		{
			return;
		}
		if (eType == fs3DCamera.EventType.BtnPressed)
		{
			this._handlePressed();
		}
		else if (eType == fs3DCamera.EventType.BtnUp)
		{
			this._handleBtnUp();
		}
		else if (eType == fs3DCamera.EventType.BtnDown)
		{
			this._handleBtnDown();
		}
	}

	 /// <summary>
	 /// The delta is the current mouse position minus the previous one. For example, moving from
	 /// (100, 50) to (110, 45) reports (10, -5, 0).
	 /// </summary>
	 void  _handlePressed()
	{
		if (this._bFirstLBtnPressed)
		{
			this._preMousePos = Input.mousePosition;
			this._bFirstLBtnPressed = false;
		}
		
		// Callbacks must not add or remove pressed listeners during dispatch, because changing a
		// List while iterating it with foreach throws.
		foreach (fslSharpType.fsVoidGameObjectVector3Del item in _lstMouseLBtnPressed)
		{
            if (item != null)
            {
				item((gameObject), (Input.mousePosition - _preMousePos));	
            }
		}
        _preMousePos = Input.mousePosition;
	}

	void  _handleBtnUp()
	{
		// Reset first, so the next drag starts again from a zero delta.
		this._bFirstLBtnPressed = true;
		
		foreach (fslSharpType.fsVoidGameObject item in _lstMouseLBtnUp)
		{
            if (item != null)
            {
                item(gameObject);
            }
		}
		
		// Up listeners run before click listeners, and a click fires only once per down event.
		if (this._bDown)
		{
			foreach (fslSharpType.fsVoidGameObject item in _lstMouseLBtnClick)
			{
                if(item != null)
                {
                    item(gameObject);
                }
			}
			_bDown = false;
		}
	}

	void  _handleBtnDown()
	{
		this._bDown = true;
	}
}
