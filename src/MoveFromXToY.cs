/*
 * Moves this object from From's position to To's over ElapsedTime seconds in a coroutine, either
 * linearly or by spherical interpolation. Afterwards it optionally destroys itself and runs a
 * one-shot end callback.
 */
using UnityEngine;
using System.Collections;
using static fslSharpType;

public class MoveFromXToY : MonoBehaviour {

	public enum MoveMethod{
		line = 1,
		Radius = 2,
	};

	public Transform From;

	public Transform To;

	public float ElapsedTime;

	public MoveMethod MM = MoveMethod.line;

	
	void Start () {
	
	}
	
	void Update () {
	
	}

	public void GO(bool bSelfDestroyEnd = false)
	{
		if(From == null || To == null)
		{
			Debuger.LogError("From | To is null");
			return;
		}
		// Restarting cancels a running move, so only one move runs at a time.
		StopAllCoroutines();
		StartCoroutine(_move(bSelfDestroyEnd));
	}



	private fsVoidDel _endToDo = null;
	public void SetEndToDo(fsVoidDel endToDo)
	{
		_endToDo = endToDo;
	}

	IEnumerator _move(bool bSelfDestroyEnd)
	{
		if(From == null || To == null)
		{
			yield break;
		}
		float o_time  = Time.time;
		
		while(true)
		{
			float deltaTime = Time.time - o_time;
			
			// k is the elapsed fraction: with ElapsedTime 2, one second in gives k = 0.5. The loop
			// exits at k >= 1 without a final placement, so the last set position is from the
			// previous frame.
			float k = deltaTime / ElapsedTime;
			
			if( k >= 1.0f)
			{
				break;
			}

			if(From == null || To == null)
			{
				Debuger.LogError("From | To is null during moving");
				break;
			}

			if(MM == MoveMethod.line)
			{
					gameObject.transform.position = Vector3.Lerp(From.position, To.position, k);
			}

			if(MM == MoveMethod.Radius)
			{
					gameObject.transform.position = Vector3.Slerp(From.position, To.position, k);
			}
			yield return 0;
		}

		if(bSelfDestroyEnd)
		{
			Destroy(gameObject);
		}

		if(_endToDo != null)
		{
			// This still runs after a self-destroy, and it is cleared so it fires once.
			_endToDo();
			_endToDo = null;
		}
	}
}
