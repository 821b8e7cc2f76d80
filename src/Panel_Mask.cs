/*
 * Fades this object's alpha with its TweenAlpha, 0 to 1 in FadeIn and 1 to 0 in FadeOut, with an
 * optional callback when the tween finishes. Each fade removes the other direction's stored
 * callback, so a finish runs only the callbacks of the latest direction. The tween is fetched in
 * Start, so fades need Start to have run.
 */
using UnityEngine;

public class Panel_Mask : BaseItem
{
	private static Panel_Mask _instance = null;
	public static Panel_Mask Instance
	{
		get
		{
			return _instance;
		}
	}
	
	TweenAlpha _tweenAlpha;
	
	EventDelegate _fadeInCallBack;
	EventDelegate _fadeOutCallBack;
	
	void Awake()
	{
		_instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{
		_tweenAlpha = gameObject.GetComponent<TweenAlpha>();
	}
	
	public void FadeIn(EventDelegate callBack)
	{
		if (_fadeOutCallBack != null)
		{
			_tweenAlpha.RemoveOnFinished(_fadeOutCallBack);
		}
		
		// A null callBack keeps the previously stored fade-in callback attached, so it fires again
		// when this fade finishes.
		if (callBack != null)
		{
			_fadeInCallBack = callBack;
			_tweenAlpha.AddOnFinished(_fadeInCallBack);
		}
		
		// Resetting before setting from and to restarts the tween from its start on each call,
		// even mid-fade.
		_tweenAlpha.ResetToBeginning();
		_tweenAlpha.from = 0.0f;
		_tweenAlpha.to = 1.0f;
		_tweenAlpha.PlayForward();
	}
	
	public void FadeOut(EventDelegate callBack = null)
	{
		if (_fadeInCallBack != null)
		{
			_tweenAlpha.RemoveOnFinished(_fadeInCallBack);
		}
		
		if (callBack != null)
		{
			_fadeOutCallBack = callBack;
			_tweenAlpha.AddOnFinished(_fadeOutCallBack);
		}
		
		_tweenAlpha.ResetToBeginning();
		_tweenAlpha.from = 1.0f;
		_tweenAlpha.to = 0.0f;
		_tweenAlpha.PlayForward();
	}
	
	
}
