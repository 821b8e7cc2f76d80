/*
 * Drives one role's idle or wandering behaviour through coroutines hosted on AppInst.Instance,
 * since this class is not a MonoBehaviour and cannot run them itself. In Standby mode a single
 * loop alternates idle and show animations. In Run mode, _autoMove starts a pool coroutine that
 * keeps _lstNextAction topped up. Each new action comes from _getNextAction, which collects nearby
 * points, sorts them by angle against the current heading and picks a weighted direction. Whenever
 * no leg is running, _autoMove pops the front action and starts a leg coroutine, which either
 * idles or rotates and lerps the transform. The bPossessed flags on fsPos objects shared through
 * fsAIs let roles avoid each other's points. Initialize must run before GO, and Run mode needs a
 * point list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

class fsAI
{
	#region public enum
	public enum Direction
	{
		Default = 0,
		Forward,
		Backward,
		TurnLeft,
		TurnRight,
	}

	public enum GOMethod
	{
		Default = 0,
		Run,
		Standby
	}
	#endregion

	#region public variety

	/// <summary>
	/// Inclusive integer range [left, right]. _getDirection gives each direction one of these and
	/// picks the direction whose range holds a random draw.
	/// </summary>
	public struct Border
	{
		public Border(int l, int r)
		{
			left = l;
			right = r;
		}

		public int left;
		public int right;
	}

	/// <summary>
	/// One planned step: the point to reach and the facing to hold there. The next leg uses the
	/// previous action's direction as its starting rotation.
	/// </summary>
	public class Action
	{
		public Action(fsPos pos, Vector3 d)
		{
			point = pos;
			direction = d;
		}

		public fsPos point;
		public Vector3 direction;
	}
	#endregion

	#region private variety
	/// <summary>
	/// _bMoving is true while a leg coroutine runs, and _autoMove only pops a new action while it
	/// is false.
	/// </summary>
	fsAnimationControler _ac = null; bool _bMoving = false;

	/// <summary>
	/// _bStop is set by StopAllMoveElegantly and checked every frame of a leg's motion loop. Each
	/// leg clears it before moving.
	/// </summary>
	List<fsPos> _lstPoints = null; bool _bStop = false;

	/// <summary>
	/// Candidate points grouped by direction. They are cleared and refilled on every
	/// _getNextAction, and the keys exist only after a Run-mode Initialize.
	/// </summary>
	Dictionary<Direction, List<fsPos>> _dicNear = new Dictionary<Direction, List<fsPos>>();
	List<Vector3> _lstOriginPos = new List<Vector3>();
	List<fsPos> _lstNear = new List<fsPos>();
	/// <summary>
	/// FIFO queue of planned actions. GetNextDestination takes from the front, and _getNextAction
	/// plans from the last entry and appends to the back.
	/// </summary>
	List<Action> _lstNextAction = new List<Action>();
	/// <summary>
	/// Used as the point before the last planned action when fewer than two actions are queued, to
	/// derive the heading.
	/// </summary>
	Vector3 _prePos = Vector3.zero;
	GameObject gameObject;

	fsPos _fsPosOrigin = null;
	fsAIs _ais = null;
	/// <summary>
	/// Step for the neighbour search radius, which grows in multiples of this value.
	/// </summary>
	const float MAX_DISTANCE = 10;

	GOMethod _method = GOMethod.Default;

	System.Collections.IEnumerator _cur_autoStandby = null;

	float _walk_Speed = 0f;
	float _run_Speed = 0f;
	System.Collections.IEnumerator _cur_autoMove = null;

	Action _preAction = null;
	System.Collections.IEnumerator _cur_checkNextActionPool = null;

	/// <summary>
	/// Base direction weights, set in Initialize to Forward 0.5, Backward 0.1, TurnLeft 0.2 and
	/// TurnRight 0.2.
	/// </summary>
	Dictionary<Direction, float> _dicProb = new Dictionary<Direction, float>();

	/// <summary>
	/// True while a _getNextAction search is in progress, so the pool coroutine does not start a
	/// second one.
	/// </summary>
	bool _bGetting = false;

	/// <summary>
	/// Number of radius expansions; with MAX_DISTANCE 10 the search tries 10, 20 and then 30.
	/// </summary>
	const int MAX_SCALE_DISTANCE = 3;

	/// <summary>
	/// Percentage threshold below which a planned step repeats the current point, so the role stays
	/// put.
	/// </summary>
	const int STAND_BY_PROBABILTY = 50;

	System.Collections.IEnumerator _cur_getNextAction = null;

	/// <summary>
	/// Refill threshold for the action pool, and also the integer scale that _getDirection uses to
	/// turn weights into ranges.
	/// </summary>
	const int RANDOM_MAX = 10;

	const int RANDOM_MIN = 1;

	/// <summary>
	/// Upper bound in seconds for turning toward a new leg's direction.
	/// </summary>
	const float MAX_ROTATE_TIME = 0.2f;

	/// <summary>
	/// Tracks whether the run animation is already playing, so back-to-back legs do not restart it.
	/// </summary>
	bool _bRuning = false;

	/// <summary>
	/// Time of the last show animation, compared against SHOW_CD to rate-limit shows.
	/// </summary>
	float _preShowTime = 0f;

	const float SHOW_CD = 10f;

	/// <summary>
	/// Idle pauses are drawn uniformly between this value and MAX_STADNBY_TIME seconds.
	/// </summary>
	const float MIN_STANDBY_TIME = 5;

	const float MAX_STADNBY_TIME = 15f;

	const int SHOW_PROB = 4;

	System.Collections.IEnumerator _cur_moveToNextPointWithUniformSpeed = null;

	bool _bDebug = false;
	#endregion


	#region constructor
	public fsAI(GameObject role, float walkSpeed, float runSpeed)
	{
		_ac = new fsAnimationControler(role);
		gameObject = role;
		_walk_Speed = walkSpeed;
		_run_Speed = runSpeed;
	}
	#endregion


	#region public method
	/// <summary>
	/// In Run mode this adds fixed keys to two dictionaries, so it can be called only once per
	/// instance; a second Add of the same key throws. The role is placed at origin immediately.
	/// </summary>
	public void Initialize(fsAIs ais, GOMethod m, fsPos origin, List<fsPos> lstPoints = null)
	{
		_ais = ais;
		_method = m; 
		_fsPosOrigin = origin;
		gameObject.transform.localPosition = origin.pos;
		_lstPoints = lstPoints;

		if (m == GOMethod.Run)
		{
			_dicNear.Add(Direction.Forward, new List<fsPos>());
			_dicNear.Add(Direction.Backward, new List<fsPos>());
			_dicNear.Add(Direction.TurnLeft, new List<fsPos>());
			_dicNear.Add(Direction.TurnRight, new List<fsPos>());
			_dicProb.Add(Direction.Forward, 0.5f);
			_dicProb.Add(Direction.Backward, 0.1f);
			_dicProb.Add(Direction.TurnLeft, 0.2f);
			_dicProb.Add(Direction.TurnRight, 0.2f);
		}
	}

	public void GO()
	{
		if (_method == GOMethod.Default)
		{
			_warning("GOMethod:Default");
			return;
		}

		if (_method == GOMethod.Run)
		{
			gameObject.transform.Rotate(Vector3.up, 180);
			// The handle is kept so StopAllMoveRudely can stop this coroutine later.
			_cur_autoMove = _autoMove(gameObject.transform, MAX_DISTANCE);
			AppInst.Instance.StartCoroutine(_cur_autoMove);
		}
		else if (_method == GOMethod.Standby)
		{
			_cur_autoStandby = _autoStandby();
			AppInst.Instance.StartCoroutine(_cur_autoStandby);
		}
	}
	#endregion

	#region auto private method
	/// <summary>
	/// Loops forever. Random.Range(0, 9) yields 0 to 8, so 6 of 9 rounds play standby for 1 to 5
	/// seconds; the other rounds wait for however long _ac.Show reports.
	/// </summary>
	System.Collections.IEnumerator _autoStandby()
	{
		gameObject.transform.Rotate(Vector3.up, 180);
		while (true)
		{
			int nGod = UnityEngine.Random.Range(0, 9);
			if (nGod < 6)
			{
				float fGod = UnityEngine.Random.Range(1f, 5f);
				_ac.StandBy();
				yield return new WaitForSeconds(fGod);
			}
			else
			{
				float fGod = UnityEngine.Random.Range(1f, 5f);
				yield return new WaitForSeconds( _ac.Show());
			}

			yield return 0;
		}
	}

	/// <summary>
	/// Seeds _preAction with the origin point and the current facing, so the first leg starts from
	/// where Initialize placed the role.
	/// </summary>
	IEnumerator _autoMove(Transform t, float maxDistance)
	{
		_preAction = new Action(_fsPosOrigin, t.forward);
		_cur_checkNextActionPool = _checkNextActionPool(maxDistance);
		AppInst.Instance.StartCoroutine(_cur_checkNextActionPool);

		while (true)
		{
			// Checked once per frame. An empty queue only logs, and the check runs again on the
			// next frame until the pool refills.
			if (!_bMoving)
			{

				Action a = GetNextDestination();
				if (a != null)
				{
					float newSpeed = 0;
					// Walk speed is used when the animation controller allows walking; otherwise
					// the run speed is used.
					if (_ac.CanWalk())
					{
						newSpeed = _walk_Speed;
					}
					else
					{
						newSpeed = _run_Speed;
					}
					MoveToNextPointWithUniformSpeed(a, newSpeed);
				}
				else
				{
					_warning("GetNextDestination null");
				}
			}

			yield return 0;
		}
	}

	/// <summary>
	/// Pops the oldest queued action. Returns null when the queue is empty.
	/// </summary>
	public Action GetNextDestination()
	{
		Action d = null;
		if (_lstNextAction.Count > 0)
		{
			d = _lstNextAction[0];
			_lstNextAction.RemoveAt(0);
		}
		
		return d;
	}

	IEnumerator _checkNextActionPool(float fMaxDistance)
	{
		while (true)
		{
			// At most one search is started per frame. A new one starts while the queue holds 10
			// or fewer actions and no search is running.
			if (_lstNextAction.Count <= RANDOM_MAX && !_bGetting)
			{
				_cur_getNextAction = _getNextAction(_preAction, fMaxDistance);
				AppInst.Instance.StartCoroutine(_cur_getNextAction);
			}

			yield return 0;
		}
	}

	/// <summary>
	/// Yields after each point it examines, spreading the search over many frames. It plans from
	/// the last queued action, or from curAction when the queue is empty.
	/// </summary>
	IEnumerator _getNextAction(Action curAction, float fMaxDistance)
	{
		_bGetting = true;

		Action aCur = curAction;
		if (_lstNextAction.Count > 0)
		{
			aCur = _lstNextAction[_lstNextAction.Count - 1];
		}
		_lstNear.Clear();

		float fDistance = 0f;
		// The radius widens by fMaxDistance on each pass and stops at the first pass that finds
		// anything. For example, if the nearest point is 15 away, pass one (radius 10) finds
		// nothing and pass two (radius 20) adds it. The 0.01 lower bound drops the current point
		// itself.
		for (int nCircle = 0; nCircle < MAX_SCALE_DISTANCE; nCircle++)
		{
			fDistance += fMaxDistance;
			foreach (fsPos p in _lstPoints)
			{
				float fDis = Vector3.Distance(aCur.point.pos, p.pos);
				if (fDis <= fDistance && fDis > 0.01f)
				{
					_lstNear.Add(p);
				}

				yield return 0;
			}

			//lst有point才跳出循环
			if (_lstNear.Count > 0)
			{
				break;
			}

			yield return 0;
		}

		
		// Nothing lies within the largest radius. Clearing _bGetting lets the pool coroutine retry
		// on the next frame.
		if (_lstNear.Count <= 0)
		{
			_warning("fs@#_getNextPoint_0");
			_bGetting = false;
			yield break;
		}

		//取到forward
		Vector3 v3Pre = _prePos;
		if (_lstNextAction.Count >= 2)
		{
			v3Pre = _lstNextAction[_lstNextAction.Count - 2].point.pos;
		}
		
		// The heading runs from the point before the last planned one to the last planned one.
		Vector3 v3Forward = aCur.point.pos - v3Pre;

		_dicNear[Direction.Forward].Clear();
		_dicNear[Direction.Backward].Clear();
		_dicNear[Direction.TurnLeft].Clear();
		_dicNear[Direction.TurnRight].Clear();


		foreach (fsPos p in _lstNear)
		{
			Vector3 v3Direction = p.pos - aCur.point.pos;
			// Vector3.Angle is unsigned, from 0 to 180 degrees. A point straight ahead gives 0 and
			// goes to Forward; one directly behind gives 180 and goes to Backward.
			float fAngle = Vector3.Angle(v3Forward, v3Direction);
			if (fAngle > -45 && fAngle <= 45)
			{
				_dicNear[Direction.Forward].Add(p);
			}
			else if (fAngle > 45 && fAngle <= 135)
			{
				_dicNear[Direction.TurnLeft].Add(p);
			}
			else if ((fAngle > 135 && fAngle <= 180) || (fAngle > -180 && fAngle <= -135))
			{
				_dicNear[Direction.Backward].Add(p);
			}
			else if (fAngle > -135 && fAngle <= -45)
			{
				_dicNear[Direction.TurnRight].Add(p);
			}

			yield return 0;
		}
		


		List<Direction> lstExclude = new List<Direction>();
		List<fsPos> curDirectionLst = new List<fsPos>();
		// Draws weighted directions, excluding each one whose bucket is empty, until it finds a
		// bucket with points. Default means no direction is left.
		while (true)
		{
			Direction dir = _getDirection(lstExclude);
			  //所有方向的lst都为0
			if (dir == Direction.Default)
			{
				yield break;
			}
			curDirectionLst = _dicNear[dir];
			if (curDirectionLst.Count > 0)
			{
				break;
			}
			else
			{
				lstExclude.Add(dir);
			}

			yield return 0;
		}

		{
			// Random.Range(1, 100) yields 1 to 99, so 50 of 99 draws queue the current action
			// again, which is later handled as an idle step.
			int god = UnityEngine.Random.Range(1, 100);
			if (god <= STAND_BY_PROBABILTY)
			{
				//原地不动概率50%
				_lstNextAction.Add(aCur);
				if (aCur.direction == Vector3.zero)
				{
					_warning("@fs#_getNextAction_zero@a@");
				}
			}
			else
			{
				god = UnityEngine.Random.Range(0, curDirectionLst.Count);
				fsPos p = curDirectionLst[god];
				// The new action faces from the current point toward the chosen one, and the next
				// leg's rotation starts from that facing.
				_lstNextAction.Add(new Action(p, p.pos - aCur.point.pos));
			}
		}

		_bGetting = false;
	}

	/// <summary>
	/// Rescales the weights of the directions not excluded so they sum to 1, turns them into
	/// consecutive integer ranges, and returns the direction whose range holds the draw.
	/// </summary>
	Direction _getDirection(List<Direction> lstExclude)
	{
		Direction rt = Direction.Default;
		// All four directions are excluded, so Default tells the caller to give up.
		if (lstExclude.Count >= 4)
		{
			_warning("@fs#_getDirection_0");
			return rt;
		}

		List<Direction> lstCur = new List<Direction>()
		{
			Direction.Forward,
			Direction.Backward,
			Direction.TurnLeft,
			Direction.TurnRight
		};

		foreach (Direction d in lstExclude)
		{
			lstCur.Remove(d);
		}

		float curProts = 0;
		foreach (Direction item in lstCur)
		{
			curProts += _dicProb[item];
		}

		Dictionary<Direction, float> dicWeight = new Dictionary<Direction, float>();
		foreach (Direction item in lstCur)
		{
			dicWeight.Add(item, _dicProb[item] / curProts);
		}


		int nStart = 0;
		Dictionary<Direction, Border> dicBorder = new Dictionary<Direction, Border>();
		foreach (KeyValuePair<Direction, float> kp in dicWeight)
		{
			nStart = nStart + 1;
			// This works out to nStart + (int)(10 * weight) - 1. With all four directions, in list
			// order, it gives Forward [1,5], Backward [6,6], TurnLeft [7,8] and TurnRight [9,10].
			int nEnd = nStart + (int)(RANDOM_MAX * kp.Value) + RANDOM_MIN - 1 - RANDOM_MIN;
			dicBorder.Add(kp.Key, new Border(nStart, nEnd));
			nStart = nEnd;
		}

		// The integer overload excludes the upper bound, so the draw is 1 to 9. With the ranges
		// above, that gives Forward 5, Backward 1, TurnLeft 2 and TurnRight 1 chance in 9.
		int god = UnityEngine.Random.Range(1, 10);
		foreach (KeyValuePair<Direction, Border> kp in dicBorder)
		{
			if (kp.Value.left <= god && kp.Value.right >= god)
			{
				rt = kp.Key;
				break;
			}
		}

		return rt;
	}
	#endregion
	
	#region stopAutoMove
	/// <summary>
	/// Only makes the current leg snap to its destination and finish. The looping coroutines keep
	/// running and will start further legs.
	/// </summary>
	public void StopAllMoveElegantly()
	{
		_bStop = true;
	}

	/// <summary>
	/// Stops only the most recently started coroutine of each kind, since only one handle per kind
	/// is kept.
	/// </summary>
	public void StopAllMoveRudely()
	{
		_stopCorotine(_cur_autoMove);
		_stopCorotine(_cur_autoStandby);
		_stopCorotine(_cur_checkNextActionPool);
		_stopCorotine(_cur_getNextAction);
		_stopCorotine(_cur_moveToNextPointWithUniformSpeed);
	}

	void _stopCorotine(System.Collections.IEnumerator co)
	{
		if (co != null)
		{
			AppInst.Instance.StopCoroutine(co);
		}
	}
	#endregion

	#region MoveWithPosV3

	public void MoveToNextPointWithUniformSpeed(Action destPos, float speed = 1)
	{
		_cur_moveToNextPointWithUniformSpeed = _moveToNextPointWithUniformSpeed(destPos, speed);
		AppInst.Instance.StartCoroutine(_cur_moveToNextPointWithUniformSpeed);
	}

	void _log(string str)
	{
		if (_bDebug)
		{
			Debuger.Log(str);
		}
	}

	void _warning(string str)
	{
		if (_bDebug)
		{
			Debuger.LogWarning(str);
		}
	}

	/// <summary>
	/// Each leg either idles (when the point is unchanged, taken, or blocked) or turns and moves at
	/// constant speed. Every path clears _bMoving at the end so _autoMove can pop the next action.
	/// </summary>
	IEnumerator _moveToNextPointWithUniformSpeed(Action destPos, float speed)
	{
		_bMoving = true;
		float beginTime = Time.time;
		Vector3 startPos = _preAction.point.pos;
		Vector3 endPos = destPos.point.pos;
		float distance = Vector3.Distance(startPos, endPos);
		// if are at same pos
		if (distance <= 0.01f)
		{
			_log("distance <= 0.01f");
			int god = UnityEngine.Random.Range(0, 9);
			if (god >= 6 && Time.time - _preShowTime > SHOW_CD)
			{
				_preShowTime = Time.time;
				yield return new WaitForSeconds(_ac.Show());
			}
			else
			{
				float fGod = UnityEngine.Random.Range(MIN_STANDBY_TIME, MAX_STADNBY_TIME);
				_ac.StandBy();
				yield return new WaitForSeconds(fGod);
			}
			_bRuning = false;
			_bMoving = false;
			destPos.point.bPossessed = true;
			_preAction = destPos;
			yield break;
		}

		// if target is bPossessed
		if (destPos.point.bPossessed)
		{
			_log("destPos.point.bPossessed");
			int god = UnityEngine.Random.Range(0, 9);
			if (god >= 6 && Time.time - _preShowTime > SHOW_CD)
			{
				_preShowTime = Time.time;
				yield return new WaitForSeconds(_ac.Show());
			}
			else
			{
				float fGod = UnityEngine.Random.Range(MIN_STANDBY_TIME, MAX_STADNBY_TIME);
				_ac.StandBy();
				yield return new WaitForSeconds(fGod);
			}
			_bRuning = false;
			_bMoving = false;
			_preAction.point.bPossessed = true;
			yield break;
		}

		// if is in my way
		bool bInMyWay = false;
		// Only claimed run points are tested against the segment from the current point to the
		// target, and each non-blocking one costs a frame.
		foreach (fsPos standbyPos in _ais.lstFSRunPos)
		{
			if (!standbyPos.bPossessed)
			{
				continue;
			}

			if (uiUtils.IsInMyWay(_preAction.point.pos, destPos.point.pos, standbyPos.pos))
			{
				_warning("is in my way");
				bInMyWay = true;
				break;
			}
			yield return 0;
		}

		if (bInMyWay)
		{
			_log("destPos.point.bPossessed");
			int god = UnityEngine.Random.Range(0, 9);
			if (god >= 6 && Time.time - _preShowTime > SHOW_CD)
			{
				_preShowTime = Time.time;
				yield return new WaitForSeconds(_ac.Show());
			}
			else
			{
				float fGod = UnityEngine.Random.Range(MIN_STANDBY_TIME, MAX_STADNBY_TIME);
				_ac.StandBy();
				yield return new WaitForSeconds(fGod);
			}
			_bRuning = false;
			_bMoving = false;
			_preAction.point.bPossessed = true;
			yield break;
		}

		// The old point is released and the new one claimed before moving, so other roles see the
		// target as taken for the whole trip.
		_preAction.point.bPossessed = false;
		destPos.point.bPossessed = true;
		if (!_bRuning)
		{
			_ac.Run();
			_bRuning = true;
		}

		// For example, distance 6 at speed 2 gives a 3-second trip, so k = 1/3 per second. The
		// turn takes min(1, 0.2) = 0.2 seconds, so kr = 5.
		float elapsedTime = distance / speed;
		float k = 1f / elapsedTime;

		float rotateTime = Mathf.Min(elapsedTime / 3, MAX_ROTATE_TIME);
		float kr = 1f / rotateTime;
		
		_bStop = false;

		Quaternion q0 = Quaternion.LookRotation(_preAction.direction);
		Quaternion q1 = Quaternion.LookRotation(destPos.point.pos - _preAction.point.pos);
		bool bRotate = true;
		float fScale = 0f;

		// The timer restarts here so that frames spent in the blocking check above do not count as
		// travel time.
		beginTime = Time.time;

		while (true)
		{
			if (_bStop)
			{
				gameObject.transform.localPosition = destPos.point.pos;
				break;
			}

			float deltaTime = Time.time - beginTime;
			if (bRotate)
			{
				// Slerp clamps its factor, so the final turning frame lands exactly on q1.
				fScale = deltaTime * kr;
				Quaternion q = Quaternion.Slerp(q0, q1, fScale);
				gameObject.transform.rotation = q;
				if (fScale >= 1f)
				{
					bRotate = false;
				}
			}

			fScale = deltaTime * k;
			if (fScale >= 1f)
			{
				break;
			}

			// Each axis is interpolated separately between the previous point and the target, then
			// written as the local position.
			float x = Mathf.Lerp(_preAction.point.pos.x, destPos.point.pos.x, fScale);
			float y = Mathf.Lerp(_preAction.point.pos.y, destPos.point.pos.y, fScale);
			float z = Mathf.Lerp(_preAction.point.pos.z, destPos.point.pos.z, fScale);
			Vector3 position = new Vector3(x, y, z);

			gameObject.transform.localPosition = position;

			yield return 0;
		}

		// The reached action becomes the start and the facing for the next leg.
		_preAction = destPos;
		_bMoving = false;
		_ac.StandBy();
		_bRuning = false;
	}

	#endregion
}
