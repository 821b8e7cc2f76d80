/*
 * Runs a list of timed callbacks in order from one coroutine. Each step waits until its delay has
 * passed since the previous step fired, calls its delegate, then yields a frame before the next
 * wait. EachStep pairs that delay with the delegate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SequenceStep : MonoBehaviour
{
	public const int STEP_COUNT = 5;
	public float[] TimeSincePreStepBegin = new float[STEP_COUNT];
	public float[] ElapsedTimeEachStep = new float[STEP_COUNT];
	
	void Start()
	{

	}
	
	void Update()
	{
		
	}
	
	public void GO( List<EachStep> lstSteps )
	{
		StartCoroutine( _go( lstSteps ) );
	}

	IEnumerator _go( List<EachStep> lstSteps )
	{
		// The first step's delay counts from the moment GO is called.
		float o_time = Time.time;
		foreach( EachStep es in lstSteps )
		{
			while( true )
			{
				// Uses scaled Time.time, so a timeScale of 0 stalls the sequence.
				if ( Time.time - o_time >= es.TimeSincePreStepBegin ) {
					break;
				}
				yield return 0;
			}
			// The clock resets when each step fires, so delays chain: steps with delays 1 and 2
			// fire about 1 s and 3 s after the start.
			o_time = Time.time;	/// used to record the time pre-step finished. note that.
			es.Step();
			yield return 0;
		}
	}
	
	public class EachStep
	{
		float _timeSincePreStepBegin;
		fslSharpType.fsVoidDel _step;
		
		public EachStep( float t,fslSharpType.fsVoidDel s )
		{
			_timeSincePreStepBegin = t;
			_step = s;
		}
		
		public float TimeSincePreStepBegin
		{
			set{ _timeSincePreStepBegin = value; }
			get{ return _timeSincePreStepBegin; }
		}
		
		public fslSharpType.fsVoidDel Step
		{
			get{ return _step; }
		}
	}
}
