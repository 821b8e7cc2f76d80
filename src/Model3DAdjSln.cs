/*
 * On Awake, picks an x position by matching the screen aspect ratio against 16:9 and 4:3. It then
 * writes that x into Dest's local position, keeping y and z, and exposes the chosen value through
 * CurPosx.
 */
using UnityEngine;

public class Model3DAdjSln : MonoBehaviour
{
	private const float RightAndLeft16_9 = (16.0f / 9.0f);
	private const float RightAndLeft4_3 = (4.0f / 3.0f);
	private const float RightAndLeft800_480 = (800.0f / 480.0f);

	private float _curPosx = 0.0f;

	public float posx_16_9 = 0.0f;
	public float posx_4_3 = 0.0f;
	public Transform Dest;

	public float CurPosx
	{
		get { return _curPosx; }
	}

	void Initialize()
	{
		// Reads the display's current resolution, not the window size; for example 1920x1080 gives
		// about 1.778, which is within 0.01 of 16:9.
		float ratio = ( float )Screen.currentResolution.width / ( float )Screen.currentResolution.height;
		// Any ratio outside both tolerances, such as 800x480 at about 1.667, falls back to the
		// 16:9 value.
		if( Mathf.Abs( ratio - RightAndLeft16_9 ) <= 0.01f )
			_curPosx = posx_16_9;
		else if( Mathf.Abs( ratio - RightAndLeft4_3 ) <= 0.01f )
			_curPosx = posx_4_3;
		else
			_curPosx = posx_16_9;
	}

	void Awake()
	{
		Initialize();
		// Initialize has already run, so CurPosx is set even when Dest is missing.
		if( Dest == null )
		{
			Debuger.LogError( "Model3DAdjSln:" + gameObject.name + ",dest==null" );
			return;
		}
		Vector3 p = Dest.transform.localPosition;
		Dest.transform.localPosition = new Vector3( _curPosx,p.y,p.z );
	}
}
