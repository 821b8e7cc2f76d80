/*
 * Keeps the main camera's follow state: a shared instance, a follow distance clamped between
 * camToPlayerDist and camToPlayerDistMax, an orbit angle, a followed object (footman), shake
 * strength and a start-of-level preview driven by a scene path object. The inst getter finds or
 * adds the component on Camera.main, and init finds "MainCameraBack" and picks the starting
 * distance from the screen aspect. setCamToFootmanPos turns pitch, orbit angle and distance into a
 * world position above the footman. Preview runs through setPreviewMode, which finds the path and
 * then calls activePreview; with no path, previewOverFunc is called with null.
 */
using UnityEngine;

public class cameraControl : UnityEngine.MonoBehaviour {
    public enum fingerState  {
	  FS_NORMAL,  FS_BLOW_UP,  FS_REDUCE,
	};

	public delegate void funcByPreviewOver( GameObject camPath );

	public  static  readonly  float SCENECAM_VIEWSIZE_SQR = 1600.0f;
	public  static  cameraControl Inst;
	public  static  float camToPlayerDist = 7.0f;
	public  static  float camToPlayerDistMax = 13.0f;
	private  static  float lastSpace;

	public  fingerState curState ;
	public  float lastDist ;
	public  Vector3 originPosition ;
	public  Quaternion originRotation ;
	public  float camPrAngle = -45;
	public  Quaternion baseRotation ;
	public  Vector3 onTerrainPos = Vector3.zero;
	public  float shake_decay = 0.002f;
	public  float coef_shake_intensity = 0.3f;
	public  float shake_intensity;
	public  float wCycAngle;
	public  float curCamValidRange;
	/// <summary>
	/// Starting at the maximum makes curCamToPlayerDistPer equal 1 (13 / 13).
	/// </summary>
	public  float curCamToPlayerDist = camToPlayerDistMax;
	public  float curCamToPlayerDist4_3 = camToPlayerDistMax;
	public  float curCamToPlayerDistPer = 1;
	public  GameObject camPath ;
	public  GameObject backCam ;
	public  Camera backCamCam ;
	public  bool shook ;
	public  bool preview = false;
	public  bool prePreview = false;
	public  bool texieView = false;
	public  bool ignorePreview = false;
	[HideInInspector]
	public  funcByPreviewOver previewOverFunc ;
	private float camMoveAnimTime = 0.3f;
	private Vector3 camMoveStartPos = Vector3.zero;
	private Vector3 mCamToRoleVec;
	public  GameObject footman;
	private Fx mTalkFx ;

	private  bool autoWcyc;
	private  float autoWcycSpeed;
	private  float autoWcycYuanDist;
	private  float autoWcycYuanFromDist;
	private  float autoWcycYuanToDist;
	private  float autoWcycYuanDistTime;
	private  float autoWcycYuanDistAge;
	private float curSpeed = 8 * 3 * 8.5f;

	private int camMoveAnim;
	private float camMoveAnimAge;

	private float camLoopShakeOrg = 1;
	private float camLoopShake = 0;

	private bool mPutCameraNearly;

	private float jingguoWait;
	private float jingguoTime;
	private float beginTimeScale = 0.2f;
	private bool timeScaleAnim;
	private Vector3 camTexieLastPos = Vector3.zero;

	public static cameraControl inst
	{
		get {
			// Reuses the cached Inst, else takes the component already on the main camera's object
			// or adds one there, so all callers share a single component.
			if (Inst == null)
			{
				GameObject go = UnityEngine.Camera.main.gameObject;
				if (go)
				{
					cameraControl comGo = go.GetComponent<cameraControl>();
					if (comGo == null)
					{
						Inst = go.AddComponent<cameraControl> ();
					}
					else
					{
						Inst = comGo;
					}
				}
			}
			return Inst;
		}
	}

	void Awake()
	{
		baseRotation = Quaternion.AngleAxis (50f, new Vector3(1, 0, 0));
	}

	// Use this for initialization
	void Start () {
		myStart ();
	    
	}

	public void myStart()
	{
		init ();
		// Needs init to have found backCamCam first, which is why init runs on the line before.
		backCamCam.transform.position = this.transform.position;
	}

	void Destroy()
	{
		destroySelf ();
	}

	public void destroySelf()
	{
		// Clearing the static lets the next inst call find or add a fresh component.
		Inst = null;
		backCam = null;
		Destroy (this);
	}

	void init()
	{
		// Only values strictly between 0 and 0.2 are reset to 1; a timeScale of 0, as set by
		// setTimeScaleAnim, stays paused.
		if (Time.timeScale > 0 && Time.timeScale < beginTimeScale)
			Time.timeScale = 1;

		backCam = GameObject.Find ("MainCameraBack");
		backCamCam = backCam.GetComponent<Camera> ();

		// A 4:3 screen has aspect 1.333, so it falls in this range and uses curCamToPlayerDist4_3,
		// which defaults to 13.
		if (UnityEngine.Camera.main.aspect > 1.30f && UnityEngine.Camera.main.aspect < 1.49f)
		{
			curCamToPlayerDist = curCamToPlayerDist4_3;
		}

		shake_intensity = 0;
		curCamToPlayerDistPer = curCamToPlayerDist / camToPlayerDistMax;
	}

	void initCamPath()
	{
		Transform preCams;
		// Tries "StartCameraPath" first, then "StartCameraPath_point". Only an object active in
		// the hierarchy is taken, and with ignorePreview set it is deactivated and camPath stays
		// null.
		preCams = GameObject.Find("mainMap").transform;
		Transform CamPath = null;
		CamPath = preCams.Find("StartCameraPath");
		if(!CamPath)
		{
			CamPath = preCams.Find("StartCameraPath_point");
		}
		if(CamPath != null && CamPath.gameObject.activeInHierarchy)
		{
			if(ignorePreview)
			{
				CamPath.gameObject.SetActive(false);
				return;
			}
			camPath =CamPath.gameObject;
		}
	}

	public void addCamDist(float addDist)
	{
		// Example: at distance 8, adding -3 gives 5, which is clamped up to 7, so the fraction
		// becomes 7 / 13 ≈ 0.54.
		curCamToPlayerDist += addDist;
		if (curCamToPlayerDist > camToPlayerDistMax) {
			curCamToPlayerDist = camToPlayerDistMax;
		}
		if (curCamToPlayerDist < camToPlayerDist) {
			curCamToPlayerDist = camToPlayerDist;
		}
		curCamToPlayerDistPer = curCamToPlayerDist / camToPlayerDistMax;
		adjustSrOutLineWidthWithCamera ();
	}

	public void adjustSrOutLineWidthWithCamera()
	{
		if (RoleLogic.sm_CurrentControlledRole)
		{
			RoleLogic roleTarget = RoleLogic.sm_CurrentControlledRole.mSelectQuanTarget;
			if (roleTarget) {
				// This is the inverse of the distance fraction, floored at 0.3: at distance 13 it
				// is 0, which is raised to 0.3.
				float useLocalPercent = 1 - curCamToPlayerDistPer;
				if (useLocalPercent <= 0.3f) {
					useLocalPercent = 0.3f;
				}
			}
		}
	}

	public void addWCycAngle(float addAngle)
	{
		// Wraps once per call: 350 + 20 gives 10, and 0 - 30 gives 330.
		wCycAngle += addAngle;
		if (wCycAngle > 360) {
			wCycAngle -= 360;
		}
		if (wCycAngle < 0) {
			wCycAngle = 360 + wCycAngle;
		}
	}

	public void camAutoWcycOpen(bool open, float speed, float lajinDist, float fromDist, float distTime)
	{
		// Opening saves the current distance in autoWcycYuanDist. Closing restores whatever
		// distance the last open saved.
		autoWcyc = open;
		if (open) {
			wCycAngle = 0;
			autoWcycYuanDistAge = 0;
			autoWcycYuanDist = curCamToPlayerDist;
			curCamToPlayerDist = fromDist;
			autoWcycSpeed = speed; 
			autoWcycYuanToDist = lajinDist;
			autoWcycYuanFromDist = fromDist;
			autoWcycYuanDistTime = distTime;
		} else {
			curCamToPlayerDist = autoWcycYuanDist;
		}
	}

	public void setAnimFootman( GameObject _footman, float moveTime )
	{
		// Passing the same object again or null does nothing, so a running move animation is not
		// restarted.
		if (footman == _footman || !_footman) {
			return;
		}

		footman = _footman;

		if (moveTime < 0.00001f)
		{
			setFootman (_footman);
			return;
		}
		
		if (footman && !backCam)
		{
			backCam = GameObject.Find ("MainCameraBack");
			backCamCam = backCam.GetComponent<Camera> ();
		}
		// The move starts from backCam's current local position and runs for moveTime seconds.
		camMoveAnim = 1;
		camMoveAnimAge = 0;
		camMoveAnimTime = moveTime;
		camMoveStartPos = backCam.transform.localPosition;
	}
	
	public void setFootman( GameObject _footman)
	{
		if (footman == _footman || !_footman) {
			return;
		}

		footman = _footman;
		
		if (footman && !backCam)
		{
			backCam = GameObject.Find ("MainCameraBack");
			backCamCam = backCam.GetComponent<Camera> ();
		}
	}

	public void activePutCameraNearly()
	{
		// Relies on RoleLogic.sm_MainRole being set.
		setFootman( RoleLogic.sm_MainRole.footMan );
		mPutCameraNearly = true;
	}

	public bool activePreview()
	{
		// When setPreviewMode succeeds, it calls back into this method with prePreview true, so
		// the path check below runs in both calls.
		if(prePreview == false)
			setPreviewMode();

		if(camPath == null)
		{
			if (previewOverFunc != null)
				previewOverFunc (camPath);
			return false;
		}

		preview = true;
		prePreview = false;
		return true;
	}

	public void setPreviewMode()
	{
		// This guard, together with prePreview being set before activePreview is called, stops the
		// two methods from calling each other again.
		if (prePreview || preview)
		{
			return;
		}

		if (backCam == null)
			init();

		if(camPath == null)
			initCamPath();

		if(camPath == null)
			return;


		prePreview = true;

		activePreview ();
	}

	public Vector3 setCamToFootmanPos()
	{
		Vector3 pos = Vector3.zero;
		if (footman) {
			Vector3 YLine = new Vector3(0, 1, 0);
			Vector3 XLine = new Vector3(1, 0, 0);
			
			// Example: a pitch of -45 turns (0,1,0) into (0,0.707,-0.707). At distance 13 this
			// puts the camera about 9.19 above y = 10 and 9.19 behind the footman on z, then the
			// whole offset is turned by wCycAngle when auto orbit is on.
			Quaternion rototor = Quaternion.AngleAxis (camPrAngle, XLine);
			Vector3 dir = rototor * YLine;
			dir = Quaternion.AngleAxis( autoWcyc ? wCycAngle : 0, YLine ) * dir;
			Vector3 pPos = footman.transform.position;
			// The height is fixed at 10 whatever the footman's own y is.
			pPos.y = 10;
			pos = pPos + dir * curCamToPlayerDist;
		}

		return pos;
	}

	public void setTimeScaleAnim()
	{
		Time.timeScale = 0;
		jingguoTime = 0;
		jingguoWait = 0;
		timeScaleAnim = true;
	}



	void LateUpdate()
	{
	}


	public void Shake()
	{
		// Each call sets the strength back to coef_shake_intensity (0.3 by default) instead of
		// adding to it.
		shake_intensity = coef_shake_intensity;
		shook = true;
	}

	void Update () {
	}
}
