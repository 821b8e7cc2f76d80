/*
 * Turns left-mouse input into down, held and up events once per frame. Each event goes to the
 * registered listeners, then to every fsListen component hit by a ray from this camera through the
 * mouse position. Watch(false) suppresses down and held events until the next up, which is always
 * sent and turns watching back on.
 */
using UnityEngine;
using System.Collections.Generic;

public class fs3DCamera : MonoBehaviour 
{
	List<fsListen> _lstDirectListener = new List<fsListen>();
	public enum EventType
	{
			BtnDown = 0x01,
			BtnUp = 0x02,
			BtnPressed = 0x03
	}
	
	EventType _curEvent = EventType.BtnUp;
	bool _watch = true;
	int _lastFrame = -1;

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
	
	public void AddDirectListener( fsListen listen )
	{
		_lstDirectListener.Add( listen );
	}
	
	public void RemoveDirectListener( fsListen listen )
	{
		_lstDirectListener.Remove( listen );
	}

	/// <summary>
	/// OnGUI can run several times per frame; only its first call in a frame reports. The down
	/// frame reports BtnDown; the later held frames report BtnPressed.
	/// </summary>
	void OnGUI()
	{
			if( Time.frameCount == _lastFrame ) return;
			_lastFrame = Time.frameCount;
			if( Input.GetKeyDown( KeyCode.Mouse0 ) ) {
					_handlInputEvent( EventType.BtnDown );
			}
			else if( Input.GetKey( KeyCode.Mouse0 ) ) {
					_handlInputEvent( EventType.BtnPressed );
			}
			else if( Input.GetKeyUp( KeyCode.Mouse0 ) ) {
					_handlInputEvent( EventType.BtnUp );
			}
	}

	void _handlInputEvent( EventType eType )
	{
		_curEvent = eType;
		if( _curEvent == EventType.BtnUp )
			_watch = true;
		else if( !_watch )
			return;

		// Iterates the list directly, so adding or removing a listener from inside Fire makes the
		// foreach throw.
		foreach( fsListen listen in _lstDirectListener )
		{
			listen.Fire( eType );
		}

		_handleCollisionDetection( eType );
	}

	void _handleCollisionDetection( EventType eType )
	{
		// RaycastAll returns hits in no sorted order, and every hit object with an fsListen fires,
		// including objects behind others.
		RaycastHit[] hits = Physics.RaycastAll( GetComponent<Camera>().ScreenPointToRay( Input.mousePosition ) );
		foreach( RaycastHit hit in hits ) 
		{
			fsListen listen = hit.transform.GetComponent<fsListen>();
			
			if( listen != null ) {
				listen.Fire( eType );
			}
		}
	}
	
	/// <summary>
	/// 是否watch，当watch==false,handleInputEvent只有BtnUp生效
	/// </summary>
	public void Watch( bool bState = true )
	{
		// Re-enabling is ignored while the button is down or held, so watching resumes only at
		// BtnUp.
		if( bState && _curEvent != EventType.BtnUp ) 
			return;
		
		_watch = bState;
	}
}
