using UnityEngine;
using System.Collections.Generic;
using MyScript.Util;

/// <summary>
/// Singleton hub that advances registered sprite animations and clip-event trackers once per frame.
/// </summary>
public class AniManager : MonoBehaviour {
	
	#region Singleton
	static AniManager instance;
	public static AniManager Instance{
		get{
			// The first access creates a new GameObject to host the component.
			if(instance == null)
			{
				GameObject go = new GameObject("AniManager");
				instance = go.AddComponent<AniManager>();
			}
			return instance;
		}
	}
	#endregion	
	
	public List<MySpriteAnim>			m_lisAni 		= new List<MySpriteAnim>();
	public Dictionary<string, MyAnimationEvent>	m_dicAniEvent 	= new Dictionary<string, MyAnimationEvent>();
	private bool 						_bAniEvent		= false;
	private List<string> 				_lisUsedKey 	= new List<string>();
	private ushort						_usKey			= 0;
	
	void Start()
	{
		m_lisAni.Clear();
	}
	
	void Update ()
	{
		if(m_lisAni.Count > 0)
		{
			// Each sprite animation is advanced first. Its GameObject is destroyed once it has
			// ended, if bStopToHide is set.
			for(int i = 0; i < m_lisAni.Count; i++)
			{
				m_lisAni[i].Update();
				
				if(m_lisAni[i].IsEnd() && m_lisAni[i].bStopToHide)
				{
					Destroy(m_lisAni[i].m_Go);
				}
				// A lifetime of 0 means the animation stays in the list until RemoveAnim is
				// called.
				if(m_lisAni[i].fAniLifeTime != 0)
				{
					if(Time.time - m_lisAni[i].fAniBeginTime >= m_lisAni[i].fAniLifeTime)
					{
						m_lisAni.Remove(m_lisAni[i]);
						i--;
					}
				}
			}
		}
		
		
		// Event trackers only tick between a Play or PlayReverse call and Stop.
		if(_bAniEvent && m_dicAniEvent.Count > 0)
		{
			foreach(var de in m_dicAniEvent)
			{
				de.Value.Update();
			}
		}
	}
	
	
	/// <param name='animation'>
	/// Animation.
	/// </param>
	/// <param name='aniName'>
	/// Ani name.
	/// </param>
	public void Play(Animation animation, string aniName)
	{
		_bAniEvent = true;
		foreach(var de in m_dicAniEvent)
		{	
			if(de.Value.m_Animation == animation)
			{
				de.Value.Play(aniName);			
			}
		}
	}
	
	
	public void PlayReverse(Animation animation, string aniName)
	{
		_bAniEvent = true;
		foreach(var de in m_dicAniEvent)
		{	
			if(de.Value.m_Animation == animation)
			{
				de.Value.PlayReverse(aniName);			
			}
		}
	}
	
	/// <param name='animation'>
	/// Animation.
	/// </param>
	/// <param name='aniName'>
	/// Ani name.
	/// </param>
	/// <param name='fCrossfadeTime'>
	/// Transition time.
	/// </param>
	public void Play(Animation animation, string aniName, float fCrossfadeTime)
	{
		_bAniEvent = true;
		foreach(var de in m_dicAniEvent)
		{	
			if(de.Value.m_Animation == animation)
			{
				de.Value.Play(aniName);			
			}
		}
	}
	
	/// <summary>
	/// Stop this instance.
	/// </summary>
	public void Stop()
	{
		_bAniEvent = false;
	}
	
	/// <summary>
	/// Registers the event.
	/// </summary>
	/// <param name='animation'>
	/// The Animation keep the Animation Clip.
	/// </param>
	/// <param name='aniName'>
	/// The Animation ClipName.
	/// </param>
	/// <param name='delay'>
	/// Delay time after Animation begin play.
	/// </param>
	/// <param name='handler'>
	/// The Registered listener handler.
	/// </param>
	/// <param name='param'>
	/// The param, given to the handler.
	/// </param>
	public void RegisterEvent(Animation animation, string aniName, float delay, EventHandler handler, string param)
	{
		// A null animation is ignored. Each Animation gets exactly one MyAnimationEvent, so a
		// known Animation only gains another event.
		if(animation == null)
			return;
		
		foreach(var de in m_dicAniEvent)
		{	
			if(de.Value.m_Animation == animation)
			{
				de.Value.AddEvent(aniName, delay, handler, param, false);
				return;
			}
		}
		
		string key = CreateKey();
		if(!m_dicAniEvent.ContainsKey(key))
		{
			MyAnimationEvent newEvt = new MyAnimationEvent(animation);
			m_dicAniEvent.Add(key, newEvt); 
		}
		m_dicAniEvent[key].AddEvent(aniName, delay, handler, param, false);
	}
	
	public string CreateKey()
	{	
		// The ushort wraps from 65535 to 0, and keys still listed in _lisUsedKey are skipped.
		string key = (++_usKey).ToString();
		while(_lisUsedKey.Contains(key)){
			key = (++_usKey).ToString();
		}
		_lisUsedKey.Add(key);
		return key;
	}		
	
	/// <summary>
	/// Removes the event.
	/// </summary>
	/// <param name='animation'>
	/// The Animation keep the Animation Clip.
	/// </param>
	public void RemoveEvent(Animation animation)
	{
		foreach(var de in m_dicAniEvent)
		{
			if(de.Value.m_Animation == animation)
			{
				// The break is required because removing from a dictionary invalidates the
				// enumerator that is walking it.
				m_dicAniEvent.Remove(de.Key);
				_lisUsedKey.Remove(de.Key);
				break;
			}
		}
	}
	
	/// <summary>
	/// Removes the event.
	/// </summary>
	/// <param name='animation'>
	/// The Animation keep the Animation Clip.
	/// </param>
	/// <param name='aniName'>
	/// The Animation ClipName.
	/// </param>
	/// <param name='delay'>
	/// Delay time after Animation begin play.
	/// </param>
	public void RemoveEvent(Animation animation, string aniName, float delay)
	{
		foreach(var de in m_dicAniEvent)
		{
			if(de.Value.m_Animation == animation)
			{
				de.Value.RemoveEvent(aniName, delay);
				// When the tracker's last event goes, the tracker and its key are released.
				if(de.Value.EventCount == 0)
				{
					m_dicAniEvent.Remove(de.Key);
					_lisUsedKey.Remove(de.Key);
				}
				break;
			}
		}
	}
	
	public void AddAnim(MyScript.Util.MySpriteAnim ani)
	{
		m_lisAni.Add(ani);
	}
	
	/// <summary>
	/// Adds the anim.
	/// </summary>
	/// <param name='ani'>
	/// Ani.
	/// </param>
	/// <param name='fLifeTime'>
	/// is the ani can be playing in fLifeTime seconds
	/// </param>
	public void AddAnim(MyScript.Util.MySpriteAnim ani, float fLifeTime)
	{
		m_lisAni.Add(ani);
		// The lifetime is measured from this call, for example added at 10s with fLifeTime 3 gives
		// removal at 13s.
		ani.fAniBeginTime = Time.time;
		ani.fAniLifeTime = fLifeTime;
	}
	
	public void RemoveAnim(MySpriteAnim ani)
	{
		m_lisAni.Remove(ani);
	}
}
