/*
 * A draggable floating button kept as a single instance across scenes. Awake picks border limits
 * by screen aspect ratio, keeps only the first instance and hooks the drag, press and click events
 * of the child "Btn". Dragging moves the object to the pointer's world position, clamped to the
 * max borders. Ending a drag snaps the button to the left or right edge with a coroutine lerp,
 * which a press halts. A click calls doUserCenter on the SDK Java object.
 */
using UnityEngine;
using System.Collections;

public class U9Btn : MonoBehaviour
{
	GameObject Btn;
	Camera uiCamera;
	/// <summary>
	/// Set by OnPress and cleared by OnDrag; _goToDest ends the snap-back when it finds this true,
	/// and clears it.
	/// </summary>
	bool bStop = false;

	public float k1 = 0.008f;

	public float xBorder_16_9 = 1.7f;
	public float xMaxBorder_16_9 = 1.8f;
	public float yBorder_16_9 = 0.9f;
	public float yMaxBorder_16_9 = 1.0f;


	public float xBorder_4_3 = 1.7f;
	public float xMaxBorder_4_3 = 1.8f;
	public float yBorder_4_3 = 0.9f;
	public float yMaxBorder_4_3 = 1.0f;

	/// <summary>
	/// Active borders, overwritten in Awake by the 16:9 or 4:3 set. xBorder and yBorder shape the
	/// snap-back target; the Max pair limits dragging.
	/// </summary>
	public float xBorder = 1.7f;
	public float xMaxBorder = 1.8f;
	public float yBorder = 0.9f;
	public float yMaxBorder = 1.0f;

	/// <summary>
	/// Snap-back speed: the lerp finishes after 1/k2 seconds, about 0.29 s at 3.5.
	/// </summary>
	public float k2 = 3.5f;

	public static U9Btn Instance
	{
		get { return _instance; }
	}
	
	static U9Btn _instance = null;

	public void Enable( bool bState = true )
	{
		gameObject.SetActive( bState );
	}

	void Awake()
	{
		float ratio = ( float )Screen.currentResolution.width / ( float )Screen.currentResolution.height;
		if( Mathf.Abs( ratio - ( 16.0f / 9.0f ) ) <= 0.01f )
		{
			xBorder = xBorder_16_9;
			xMaxBorder = xMaxBorder_16_9;
			yBorder = yBorder_16_9;
			yMaxBorder = yMaxBorder_16_9;
		}
		else if( Mathf.Abs( ratio - ( 4.0f / 3.0f ) ) <= 0.01f )
		{
			xBorder = xBorder_4_3;
			xMaxBorder = xMaxBorder_4_3;
			yBorder = yBorder_4_3;
			yMaxBorder = yMaxBorder_4_3;
		}
		else
		{
			xBorder = xBorder_16_9;
			xMaxBorder = xMaxBorder_16_9;
			yBorder = yBorder_16_9;
			yMaxBorder = yMaxBorder_16_9;
		}
		// The aspect-ratio fields are set before this check, so a duplicate overwrites its own
		// fields before it is destroyed.
		if( _instance != null && _instance != this )
		{
			Destroy( gameObject );
			return;
		}
		DontDestroyOnLoad( gameObject );
		// Only the first instance is stored and kept across scene loads; later copies are destroyed.
		if( _instance == null )
			_instance = this;

		// Resets the global time scale, which the Time.time-based snap-back depends on.
		Time.timeScale = 1.0f;

		// transform.Find returns null when there is no child named "Btn", and reading .gameObject
		// from null then throws.
		Btn = gameObject.transform.Find( "Btn" ).gameObject;

		Btn.GetComponent<UIEventListener>().onDrag += OnDrag;
		Btn.GetComponent<UIEventListener>().onDragEnd += OnDragEnd;
		Btn.GetComponent<UIEventListener>().onPress += OnPress;
		Btn.GetComponent<UIEventListener>().onClick += OnBtnClick;
	}

	void Start()
	{
		Initialize();
	}
	void Update()
	{

	}

	public void Initialize()
	{
		// Passing null snaps the button to its border position at startup.
		OnDragEnd( null );
		// Keeps the first camera found that carries a UICamera component.
		Camera[] cs = UnityEngine.Object.FindObjectsOfType<Camera>();
		foreach( Camera c in cs )
		{
			if( c.gameObject.GetComponent<UICamera>() != null )
			{
				uiCamera = c;
				break;
			}
		}

		if( uiCamera == null )
		{
			Debuger.LogError( "uicamera not found" );
		}
	}

	void OnDrag( GameObject go, Vector2 delta )
	{
		Vector3 pos = Input.mousePosition;
		
		if( uiCamera == null )
		{
			Debuger.LogError( "uicamera null" );
			return;
		}
		// Converts the pointer's screen position into UI world space; z is dropped and set to 0
		// below.
		Vector3 vPos = uiCamera.ScreenToWorldPoint( pos );
		Vector2 p = new Vector2( vPos.x,vPos.y );
		_checkMaxBorder( ref p );
		gameObject.transform.position = new Vector3( p.x,p.y,0.0f );

		bStop = false;
	}

	/// <summary>
	/// Clamps each axis symmetrically to ±xMaxBorder and ±yMaxBorder; with xMaxBorder 1.8, x = 2.3
	/// becomes 1.8 while x = -0.5 stays.
	/// </summary>
	void _checkMaxBorder( ref Vector2 pos )
	{
		if( pos.x >= 0.0f )
				pos.x = ( ( pos.x >= xMaxBorder ) ? ( xMaxBorder ) : pos.x );
		else
				pos.x = ( ( pos.x <= -xMaxBorder ) ? ( -xMaxBorder ) : pos.x );

		if( pos.y >= 0.0f )
				pos.y = ( ( pos.y >= yMaxBorder ) ? ( yMaxBorder ) : pos.y );
		else
				pos.y = ( ( pos.y <= -yMaxBorder ) ? ( -yMaxBorder ) : pos.y );
	}

	void OnDragEnd( GameObject go )
	{
		// x always goes to the full edge on the button's side, with x = 0 counting as the left
		// side. y is only clamped, so y = 1.2 with yBorder 0.9 becomes 0.9, and y = 0.4 stays.
		float x = xBorder;
		if( gameObject.transform.localPosition.x <= 0 )
			x = -x;

		float y;
		if( gameObject.transform.localPosition.y <= 0 )
		{
			y = ( gameObject.transform.localPosition.y <= -yBorder ) ? -yBorder : gameObject.transform.localPosition.y;
		}
		else
		{
			y = ( gameObject.transform.localPosition.y >= yBorder ) ? yBorder : gameObject.transform.localPosition.y;
		}
		StartCoroutine( _goToDest( new Vector3( x,y,gameObject.transform.localPosition.z ) ) );
	}

	void OnPress( GameObject go,bool bState )
	{
		// A press sets bStop so that a running snap-back halts where it is; a release sets it
		// false again.
		bStop = bState;
	}

	IEnumerator _goToDest( Vector3 vDest )
	{
		Vector3 orgin = transform.gameObject.transform.localPosition;
		float o_time = Time.time;
		while( true )
		{
			float now = Time.time - o_time;
			// The lerp factor grows from 0; Vector3.Lerp clamps factors above 1, so the last frame
			// lands exactly on vDest.
			transform.gameObject.transform.localPosition = Vector3.Lerp( orgin,vDest,k2 * now );

			if( k2 * now >= 1.0f ) 
				break;

			// This is checked after the move, so a stop keeps this frame's position.
			if( bStop )
			{
				bStop = false;
				break;
			}
			yield return 0;
		}
	}

	void OnBtnClick( GameObject go )
	{
		/// show center
		SDKMSG.Instance.javaO.Call( "doUserCenter" );
	}
}
