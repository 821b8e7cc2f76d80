/*
 * Plays global 2D sound through AudioSources attached to the main camera's AudioListener object.
 * The component is created lazily through Instance, and Awake loads the saved volumes. UI sounds
 * and background music each reuse one source, so a new clip replaces the old one. Each effect gets
 * its own new source, which is tracked in a list so Mute and AdjustUIVolume reach it. A coroutine
 * prunes that list every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//管理2D全局音效，3D音频需要单独管理
public class AudioMgr : MonoBehaviour, iAudioMgr
{
	/// <summary>
	/// Cached after the first lookup and searched for again only when it reads as null, for example
	/// after the camera object is destroyed.
	/// </summary>
	AudioListener _al;		//==携带声音探测器的对象找出来，与它挂载战斗目标的对象音源
							//==注意使用设计：只有用音源和声音探测器分离，才能实现从一个战斗场景切到另一个战斗场景的声音体系转换
							//==这是Unity3D引擎的坑
	
	
	//==================================================UI
	AudioSource _as2DUI;	//==UI的声音
	/// <summary>
	/// Read in Awake from PlayerPrefs, defaulting to 0.8. Effects also use this value, not a
	/// separate one.
	/// </summary>
	float _f2DUIVol;		//==UI的全局音量
	
	//==================================================BGM
	AudioSource _as2DBGM;		//==用于播放
	float _f2DBGMVol;	//==自适应BGM的音量
	
	//==================================================sound effect
	List<AudioSource> _lstAS = new List<AudioSource>();
	//==================================================
	
	const string strBGMPath = "";		//== UIBGM定义在Util类中
	const string strEffectPath = "";	//== UIEffet定义在Util类中
	
	
	
	
	/// <summary>
	/// On first access the component is added through AppInst, so Unity runs Awake and later Start
	/// on it.
	/// </summary>
	public static AudioMgr Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = AppInst.Instance.AddComponet<AudioMgr>();
			}
			return _instance;
		}
	}
	
	static AudioMgr _instance = null;
	AudioMgr()
	{
	}


    void Awake()
    {
        _f2DBGMVol = PlayerPrefs.GetFloat("bsBGMVolume", 0.8f);
        _f2DUIVol = PlayerPrefs.GetFloat("bsUIEffectVolume", 0.8f);

    }

	//------------------------------------
	//==判断_al是否已被找出，如果没有被找出来则寻找之
	bool _checkAudioListener()
	{
		// Returns false before touching _al, so no source is created while there is no main
		// camera.
		if (Camera.main == null)
		{
			Debuger.LogError("main camera not exist");
			return false;	
		}
			
		if (_al == null)
			_al = Camera.main.GetComponent<AudioListener>();
		
		// Adds a listener if the camera has none, so every play has an object to attach sources
		// to.
		if (_al == null)
			_al = Camera.main.gameObject.AddComponent<AudioListener>();
		
		// If the camera object is inactive, the call returns false and the caller plays nothing.
		if (!_al.gameObject.activeInHierarchy)
		{
			Debuger.LogError("main camera disabled");
			return false;	
		}
			
		return true;
	}
	
	/// <summary>
	/// Takes a ref so a newly created source is written back to the field. For example, _as2DUI is
	/// created by the first UI sound and reused afterwards.
	/// </summary>
	void _checkAudioSource(ref AudioSource ads)
	{
		if (ads == null)
		{
			ads = _al.gameObject.AddComponent<AudioSource>();
		}
	}

	//==无被注册静态引用的全局声音播放，要注意GC
	AudioSource _play(AudioClip clip, float vol, bool bLoop = false)
	{
		if (!_checkAudioListener())
			return null;	
		
		// A fresh source on every call lets effects overlap. The list entry is what lets the
		// cleaner, Mute and AdjustUIVolume reach it later.
		AudioSource ads = _al.gameObject.AddComponent<AudioSource>();
		
		ads.clip = clip;
		ads.loop = bLoop;
		ads.volume = vol;
		
		ads.Play();
		_lstAS.Add(ads);
		return ads;
	}
	
	void _play(ref AudioSource ads, AudioClip clip, float vol, bool bLoop = false)
	{
		if (!_checkAudioListener())
			return;	
		
		_checkAudioSource(ref ads);
		
		// Stopping the shared source first makes the new clip start from its beginning in place of
		// whatever was playing.
		ads.Stop(); //==先停止再播放
		
		ads.clip = clip;
		ads.loop = bLoop;
		ads.volume = vol;
		
		ads.Play();
	}
	
	
	public void Play2DEffect( string str)
	{
	}
	
	//===============UI
	public void d2UIPlay( string strAudioName )
	{
		if (string.IsNullOrEmpty(strAudioName))
		{
			return;
		}
			
		AudioClip ac = resourceBundleMgr.myInst.GetAudio( strAudioName );	//已经是全路径，在loadAudioGroup.sh中被保存了
		if (ac == null)
		{
			return;
		}
		// All UI sounds share _as2DUI, so a second click sound cuts off the first.
		_play(ref _as2DUI, ac, _f2DUIVol);
		
		
	}
	
	//================BGM
	public void d2BGMPlay(string strAudioName)
	{
		AudioClip ac = resourceBundleMgr.myInst.GetAudio( "" + strAudioName );
		// Background music loops until it is paused or replaced by another d2BGMPlay call.
		_play(ref _as2DBGM, ac, _f2DBGMVol, true);
	}
	
	public void d2BGMPause()
	{
		if (_as2DBGM != null)
			_as2DBGM.Pause();
	}
	
	public void d2BGMResume()
	{
		if (_as2DBGM != null)
			_as2DBGM.Play();
	}
	
	//================
	public AudioController d2EffectPlay(string strAudioName, bool bLoop = false)
	{
		if (string.IsNullOrEmpty(strAudioName))
		{
			return null;
		}
			
		AudioClip ac = resourceBundleMgr.myInst.GetAudio( "" + strAudioName );
		if (ac == null)
		{
			return null;
		}
		AudioSource ads = _play(ac, _f2DUIVol, bLoop);
		// If the listener check failed, ads is null and the returned controller's Stop does
		// nothing.
		return new AudioController(ads);
	}
	
	public void d3Play(string strAudioName, Transform pos)
	{
	}
	
	/// <summary>
	/// Affects only sources that exist at the time of the call.
	/// </summary>
	public void Mute(bool bState = true)
	{
		foreach(AudioSource ads in _lstAS)
			ads.mute = bState;
		if (_as2DBGM != null)
			_as2DBGM.mute = bState;
		if (_as2DUI != null)
			_as2DUI.mute = bState;
		
	}
	
	public void AdjustBGMVolume( float volume )
	{
        _f2DBGMVol = volume;
	    if (_as2DBGM != null)
	    {
	        _as2DBGM.volume = _f2DBGMVol;
	    }


    }
	
	public void AdjustUIVolume( float volume )
	{
		_f2DUIVol = volume;
		if (_as2DUI != null)
	        _as2DUI.volume = _f2DUIVol;

        // Tracked effects also follow the UI volume, matching the value d2EffectPlay gives them.
        foreach (AudioSource ads in _lstAS)
            ads.volume = _f2DUIVol;
	}
	
	//----------------------------------
	// Use this for initialization
	void Start ()
	{
		//每帧轮询一次音频数组，没有声音的对象，就立即删除之
		StartCoroutine(AudioSourceCleaner());
	}
	
	IEnumerator AudioSourceCleaner()
	{
		while (true)
		{
			
			// Walks backwards so RemoveAt does not skip entries. Stopped or paused effects leave
			// the list; stopped ones also have their components removed from the listener object.
			for( int i = _lstAS.Count - 1; i >= 0; i--)
			{
				AudioSource ads = _lstAS[i];
				if (ads == null)
				{
					_lstAS.RemoveAt(i);
				}	
				else if (!ads.isPlaying)
				{
					_lstAS.RemoveAt(i);
					// A stopped source has its time at 0, while a paused one keeps its position.
					// Only the stopped source is destroyed.
					if (ads.time == 0f)
						Destroy(ads);
				}
			}

			// Yielding once gives one sweep per frame for the life of the component.
			yield return 0;
			
		}
	}
}
