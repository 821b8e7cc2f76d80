/*
 * Schedules delayed callbacks on the clips of one Unity Animation and fires them from Update,
 * which the owner calls each frame. AddEvent stores one callback per clip and delay. Play, its
 * crossfade form and PlayReverse set the current clip and re-arm that clip's events with a start
 * time. Update then fires each armed event once its delay has passed. While Time.timeScale is
 * zero, timing comes from RealTime instead of Time, so callbacks still run when paused. Looping
 * clips re-arm their events and rewind at each end.
 */
using UnityEngine;
using System.Collections.Generic;
using MyScript.Util;
using System;

namespace MyScript.Util{
	public class MyAnimationEvent  {

		public bool		m_bWaitRemove = false;
		public Animation	m_Animation;
		public string		m_strCurAniName = string.Empty;
		/// <summary>
		/// Keyed by clip name followed by the delay, so "Attack" with delay 1 gives "Attack1"; a
		/// replaced event keeps its older key.
		/// </summary>
		private Dictionary<string, MyEvent>  _dicEvent = new Dictionary<string, MyEvent>();
		
		public MyAnimationEvent(Animation animation)
		{
			m_Animation = animation;
		}
		
		public int EventCount
		{
			get{
				return _dicEvent.Count;
			}
		}
		
		/// <summary>
		/// Only events of the current clip are checked; bCallBack stops an event from firing twice
		/// in one play, and the added frame time makes it fire one frame after its delay.
		/// </summary>
		public void Update()
		{	
			bool bRewind = false;
			foreach(var de in _dicEvent)
			{
				if(m_strCurAniName == string.Empty)
					continue;
				if(de.Value.strAniName != m_strCurAniName)
					continue;
				
				if(Time.timeScale == 0)
				{
					// Paused game: elapsed RealTime since the clip was played is compared, so
					// callbacks still fire with timeScale at zero.
					if(RealTime.time - de.Value.fBeginTime >= (de.Value.fDelay + RealTime.deltaTime) && !de.Value.bCallBack)
					{
						de.Value.fBeginTime = 0;
						de.Value.bCallBack = true;
						if(de.Value.handler != null)
							de.Value.handler(de.Value.handlerParam);
					}
				
					// Within one frame of the clip's end, a looping event fires if it was missed
					// and re-arms; the clip is then rewound to its start.
					if(ReachedClipEnd(RealTime.deltaTime)
						&& de.Value.bLoop)
					{
						if(!de.Value.bCallBack && de.Value.handler != null)
							de.Value.handler(de.Value.handlerParam);
						de.Value.bCallBack = false;
						de.Value.fBeginTime = RealTime.time;
						bRewind = true;
					}
				}
				else{
					if((Time.time - de.Value.fBeginTime >= de.Value.fDelay + Time.deltaTime) 
						&& !de.Value.bCallBack)
					{
						de.Value.fBeginTime = 0;
						de.Value.bCallBack = true;
						if(de.Value.handler != null)
							de.Value.handler(de.Value.handlerParam);
					}
					
					// Same end-of-clip handling as the paused branch, measured with the scaled
					// frame time.
					if(ReachedClipEnd(Time.deltaTime)
						&& de.Value.bLoop)
					{
						if(!de.Value.bCallBack && de.Value.handler != null)
							de.Value.handler(de.Value.handlerParam);
						de.Value.bCallBack = false;
						de.Value.fBeginTime = Time.time;
						bRewind = true;
					}
				}
			}
			// Rewinding once after the loop lets every event of the clip see the same end state;
			// reverse play restarts at the clip length, forward play at zero.
			if(bRewind)
				m_Animation[m_strCurAniName].time = m_Animation[m_strCurAniName].speed < 0 ? m_Animation[m_strCurAniName].length : 0;
		}
		
		/// <summary>
		/// A clip counts as finished within one frame of its end: with length 2 and a delta of 0.02
		/// in forward play, that is time 1.98 or more; reverse play ends near zero.
		/// </summary>
		private bool ReachedClipEnd(float fDeltaTime)
		{
			AnimationState state = m_Animation[m_strCurAniName];
			if(state.speed < 0)
				return state.time <= fDeltaTime;
			return state.time >= state.length - fDeltaTime;
		}
		
		public void Play(string name)
		{	
			m_strCurAniName = name;
			m_Animation[m_strCurAniName].time = 0;
			// Taking the absolute speed undoes the speed of -1 left behind by PlayReverse.
			m_Animation[m_strCurAniName].speed = Mathf.Abs(m_Animation[m_strCurAniName].speed);
			m_Animation.Play(m_strCurAniName);
			
			foreach(var de in _dicEvent)
			{
				if(de.Value.strAniName == name)
				{	
					de.Value.bCallBack = false;
					if(Time.timeScale == 0)
					{
						// Start time comes from the same clock that Update reads for the current
						// timeScale.
						de.Value.fBeginTime = RealTime.time;
					}
					else{
						de.Value.fBeginTime = Time.time;					
					}
					
				}
				
			}
		}
		
		/// <summary>
		/// Same as Play, but blends into the clip over fCrossfadeTime seconds and logs the clip
		/// name.
		/// </summary>
		public void Play(string name, float fCrossfadeTime)
		{	
			Debug.Log("Play Animation: " + name);
			m_strCurAniName = name;
			m_Animation[m_strCurAniName].time = 0;
			m_Animation[m_strCurAniName].speed = Mathf.Abs(m_Animation[m_strCurAniName].speed);
			m_Animation.CrossFade(m_strCurAniName, fCrossfadeTime);
			
			foreach(var de in _dicEvent)
			{
				if(de.Value.strAniName == name)
				{	
					de.Value.bCallBack = false;
					if(Time.timeScale == 0)
					{
						de.Value.fBeginTime = RealTime.time;
					}
					else{
						de.Value.fBeginTime = Time.time;					
					}
					
				}
				
			}
		}
		
		public void  PlayReverse(string name)
		{
			m_strCurAniName = name;
			// Speed -1 with time set to the clip length plays the clip backward from its end.
			m_Animation[m_strCurAniName].speed = -1;
			m_Animation[m_strCurAniName].time = m_Animation[m_strCurAniName].length;
			m_Animation.Play(m_strCurAniName);
			
			foreach(var de in _dicEvent)
			{
				if(de.Value.strAniName == name)
				{	
					de.Value.bCallBack = false;
					if(Time.timeScale == 0)
					{
						de.Value.fBeginTime = RealTime.time;
					}
					else{
						de.Value.fBeginTime = Time.time;					
					}
					
				}
			}
		}
		
		
		public void AddEvent(string aniName, float delay, EventHandler handler, string param, bool bInterrupt)
		{
			MyEvent evt = new MyEvent();
			evt.strAniName = aniName;
			// Delay is scaled by 1/speed to turn clip time into seconds: delay 0.5 at speed 2
			// gives 0.25. Past the clip length, only the clip length is scaled: delay 3, length 2,
			// speed 2 gives 3 - 2 + 1 = 2.
			if(delay > m_Animation[aniName].length)
			{
				evt.fDelay = delay - m_Animation[aniName].length + 1.0f / m_Animation[aniName].speed * m_Animation[aniName].length;
			}
			else{
				evt.fDelay = 1.0f / m_Animation[aniName].speed * delay;
			}
			evt.handler = handler;
			evt.handlerParam = param;
			evt.fBeginTime = 0;
			evt.bInterrupt = bInterrupt;

			// Only events that fall within a looping clip fire again on each loop.
			if(m_Animation[aniName].wrapMode == WrapMode.Loop && delay <= m_Animation[aniName].length)
			{
				evt.bLoop = true;
				Debuger.Log("Loop Mode");
			}
			else
				evt.bLoop = false;
			
			// An event with the same clip and param is replaced under its old key; otherwise the
			// new event goes under clip name plus delay, overwriting any event with that key.
			string oldKey = null;
			foreach(var de in _dicEvent)
			{
				if(de.Value.strAniName == aniName && param == de.Value.handlerParam)
				{
					oldKey = de.Key;
				}
			}
			if(string.IsNullOrEmpty(oldKey))
				_dicEvent[aniName + delay] = evt;
			else
				_dicEvent[oldKey] = evt;
		}
		
		/// <summary>
		/// Matches only the key built from clip name and delay as in AddEvent; the break stops the
		/// enumeration right after the removal.
		/// </summary>
		public void RemoveEvent(string aniName, float delay)
		{
			foreach(var de in _dicEvent)
			{
				if(de.Key == aniName + delay)
				{
					_dicEvent.Remove(de.Key);
					break;
				}
			}
		}
		
		/// <summary>
		/// Per-callback state: fBeginTime is set when its clip plays, and bCallBack marks that it
		/// has fired.
		/// </summary>
		public class MyEvent
		{
			public MyEvent()
			{
				bInterrupt		= false;
				strAniName 		= string.Empty;
				fDelay			= 0.0f;
				fBeginTime		= 0.0f;
				bLoop			= false;
				bCallBack		= false;
				handler			= null;
				handlerParam	= string.Empty;
			}
			public bool		bInterrupt;
			public string 	strAniName;
			public float	fDelay;
			public float	fBeginTime;
			public bool		bLoop;
			public bool 	bCallBack;
			public EventHandler handler;
			public string 	handlerParam;
		}
	}
}
