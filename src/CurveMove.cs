/*
 * Moves its object along a parabola from a start point to an end point under constant gravity. A
 * caller advances it through DoUpdate using GameDriver's delta time, not Unity's Update. One of
 * the two SetMoveParameter methods must run first: it places the object at the start and derives a
 * launch velocity that reaches the end point after the given time. DoUpdate integrates that
 * velocity each step. When the mode's end test passes, it invokes the callback once and destroys
 * this component.
 */
using System;
using UnityEngine;

/// <summary>
/// Curve move.
///  抛物线运动
///  v-(fMoveTime)->v0 + v-(fMoveTime)->v1
/// </summary>
public class CurveMove : MonoBehaviour
{
    /// <summary>
    /// 运动
    /// </summary>
    private MoveType mMoveType;

    /// <summary>
    /// 运动时间
    /// </summary>
    private float _fMoveTime;

    /// <summary>
    /// 运动后回调方法
    /// </summary>
    private Action<Transform> OnFinished;

    /// <summary>
    /// 飞行父物体是否朝向运动方向
    /// </summary>
    private bool _isLookingAtForward;

    /// <summary>
    /// 运动时间计数
    /// </summary>
    private float _time;

    /// <summary>
    /// 记录这次的位置
    /// </summary>
    public Vector3 mPreviousPosition = Vector3.zero;

    /// <summary>
    /// 开始运动位置
    /// </summary>
    private Vector3 _beginPosition = Vector3.zero;

    /// <summary>
    /// 结束运动位置
    /// </summary>
    private Vector3 _endPosition = Vector3.zero;

    /// <summary>
    /// 重力加速度
    /// </summary>
    private float _fGravity = -10;

    /// <summary>
    /// 初速度
    /// </summary>
    private Vector3 _originDirection = Vector3.zero;

    /// <summary>
    /// 重力方向
    /// </summary>
    private Vector3 _gravityDirection = Vector3.zero;

    // Use this for initialization
    void Start() 
    {
    }

    // Update is called once per frame
    public void DoUpdate()
    {
        // Saved before moving so that StopXZMove can step back to the last position.
        mPreviousPosition = this.transform.position;
        
        // The vertical velocity from gravity is gravity times the elapsed time, which accumulates
        // in _time in the same expression; gravity -10 after 0.5 s gives -5.
        _gravityDirection.y = _fGravity * (_time += GameDriver.Instance.deltaTime);
        Vector3 movement = _originDirection + _gravityDirection;
        // Moves in world space, the same space the start and end points were set in.
        this.transform.position += movement * GameDriver.Instance.deltaTime;
        if (_isLookingAtForward)
        {
            // Faces along the current velocity, so the object tips downward as it falls.
            this.transform.rotation = Quaternion.LookRotation(movement);
        }

        Vector3 direction = _endPosition - this.transform.position;
        if (mMoveType == MoveType.Vertical)                        // 如果起点和终点在同一位置的情况
        {
            // An angle over 90 degrees between straight down and the vector to the end point means
            // the end point lies above the object, so the move finishes once the object has
            // dropped below it.
            if (Vector3.Angle(Vector3.down, direction) - 90.0f > 1.0e-5f)
            {
                if (OnFinished != null)
                {
                    OnFinished(this.transform);
                    OnFinished = null;
                }
                Destroy(this);
            }
        }
        else if (this.mMoveType == MoveType.Curve)                                             // 如果起点和终点不在同一位置的情况
        {
            // An angle over 90 degrees between the vector to the end point and the velocity means
            // the object has passed the end point and is moving away from it.
            if (Vector3.Angle(direction, movement) - 90.0f > 1.0e-5f)
            {
                if (OnFinished != null)
                {
                    OnFinished(this.transform);
                    OnFinished = null;
                }
                Destroy(this);
            }
        }
        else if (this.mMoveType == MoveType.OnTime)
        {
            // Ends on elapsed time alone, wherever the object is.
            if (this._time > this._fMoveTime)
            {
                if (OnFinished != null)
                {
                    OnFinished(this.transform);
                    OnFinished = null;
                }
                Destroy(this);
            }
        }
    }

    /// <summary>
    /// 设置抛物线运动轨迹的参数（当起点和终点在同一位置要特殊处理）
    /// </summary>
    public void SetMoveParameter(float time, Vector3 begin, Vector3 end, float gravity = -10, Action<Transform> onFinished = null, bool lookingAtForward = false)
    {
        // A time of zero would divide by zero in the velocity formula, so the callback fires at
        // once and the component is removed without moving.
        if (time == 0)
        {
            if (onFinished != null)
            {
                onFinished(this.transform);
                OnFinished = null;
            }
            Destroy(this);
            return;
        }

        // When start and end match there is no horizontal direction to compare against, so the
        // Vertical test, which compares heights only, is used.
        if (begin == end)
        {
            this.mMoveType = MoveType.Vertical;
        }
        else
        {
            this.mMoveType = MoveType.Curve;
        }

        this._isLookingAtForward = lookingAtForward;
        this._fMoveTime = time;
        this._beginPosition = begin;
        this._endPosition = end;
        this._fGravity = gravity;

        this.OnFinished = onFinished;

        this.mPreviousPosition = begin;
        this.transform.position = this._beginPosition;

        // Solves end = begin + v*t + 0.5*g*t² on each axis, with gravity on Y only. For example, t
        // = 1, no height change and g = -10 gives vy = 5: the object rises, then comes back to its
        // start height.
        this._originDirection = new Vector3((this._endPosition.x - this._beginPosition.x) / this._fMoveTime,
                                           (this._endPosition.y - this._beginPosition.y) / this._fMoveTime - 0.5f * this._fGravity * this._fMoveTime,
                                           (this._endPosition.z - this._beginPosition.z) / this._fMoveTime);
        this._gravityDirection = Vector3.zero;
        
    }

    /// <summary>
    /// 设置按时间运动直至完成为止(不考虑位置)
    /// </summary>
    public void SetMoveParameterOnTime(float time, Vector3 begin, Vector3 end, float gravity = -10, Action<Transform> onFinished = null, bool lookingAtForward = false)
    {
        if (time == 0)
        {
            if (onFinished != null)
            {
                onFinished(this.transform);
                OnFinished = null;
            }
            Destroy(this);
            return;
        }

        // Uses the same launch velocity as SetMoveParameter, but the finish test ignores position.
        this.mMoveType = MoveType.OnTime;

        this._isLookingAtForward = lookingAtForward;
        this._fMoveTime = time;
        this._beginPosition = begin;
        this._endPosition = end;
        this._fGravity = gravity;

        this.OnFinished = onFinished;

        this.mPreviousPosition = begin;
        this.transform.position = this._beginPosition;

        this._originDirection = new Vector3((this._endPosition.x - this._beginPosition.x) / this._fMoveTime,
                                           (this._endPosition.y - this._beginPosition.y) / this._fMoveTime - 0.5f * this._fGravity * this._fMoveTime,
                                           (this._endPosition.z - this._beginPosition.z) / this._fMoveTime);
        this._gravityDirection = Vector3.zero;
    }

    /// <summary>
    /// 停下XZ平面上的运动
    /// </summary>
    public void StopXZMove()
    {
        // Removes the horizontal velocity and steps back to the previous position. It then
        // switches to Vertical mode so that the finish test watches height only.
        this._originDirection = new Vector3(0, this._originDirection.y, 0);
        this.transform.position = this.mPreviousPosition;

        this.mMoveType = MoveType.Vertical;

        // Exactly zero only when the vertical launch speed is also zero; then nothing would move,
        // so the move finishes at once.
        if (this._originDirection == Vector3.zero)
        {
            if (OnFinished != null)
            {
                OnFinished(this.transform);
                OnFinished = null;
            }
            Destroy(this);
        }
    }
}
