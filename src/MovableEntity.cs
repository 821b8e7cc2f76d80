/*
 * Moves a grid-based unit across a zone. It registers the unit as a ZoneObject with ZoneManager,
 * marks its cells in AIGridPathFind, and walks it either straight toward a target or along a
 * searched path. SetRoleWalk picks the mode by testing the straight line. UpdatePathFinding starts
 * the walk once a queued search has finished and times out waits behind blockers, UpdateMoving
 * advances the position each frame, and UpdateRotation turns the rotate object toward the latest
 * target rotation. mPlayerMoveDist.x marks whether a walk is wanted and mPlayerMoveDist.y whether
 * the moving hook has fired, so FromStopToMove and FromMoveToStop alternate; units waiting behind
 * a blocker are counted in the shared GameDriver.Instance.waitBlockGone. Awake and JoinZone must
 * run before the walking methods, and DestroySelf leaves the instance unusable.
 */
using System;
using UnityEngine;

public class MovableEntity : EntityBase
{
    /// <summary>
    /// Full scale of m_fLerpValue: a turn is finished when the value reaches 40, and UpdateRotation
    /// divides by it to get the slerp fraction.
    /// </summary>
    public static readonly float FOOTMAN_BASEROT_MAX = 40f;
    /// <summary>
    /// Turn rate in lerp units per second at a run animation speed of 1; GetRoleRotSpeed scales it
    /// by the actual run speed.
    /// </summary>
    public static readonly float FOOTMAN_BASEROT_SPEED = 120f;
    /// <summary>
    /// Seconds of standing turn before walking for a 180 degree turn; setFirstWalk scales it by the
    /// angle, so a 90 degree turn waits 0.0875 seconds.
    /// </summary>
    public static readonly float FOOTMAN_FIRSTWALK_TIME = 0.175f;
    public static readonly int FOOTMAN_MOUNT_COUNT = 8;
    public static readonly int FOOTMAN_SHOOTPOINT_COUNT = 2;
    public static readonly float FOOTMANBASESCALE_NORMAL = 1f;
    public static readonly float FOOTMANBASESCALE_TRAN = 1f;
    public bool m_bForceMoving = false;
    public bool m_bStopUpdateRotation = false;
    private GameObject mTransFootMan = null;
    protected GameObject mFootMan = null;
    protected GameObject _walkGameObject = null;
    protected GameObject _rotateGameObject = null;
    private Collider mMyCollider = null;
    private Collider mTransMyCollider = null;
    private bool mExplorerMode = false;
    public ZoneObjectType mZoneObjectType = ZoneObjectType.None;
    /// <summary>
    /// Straight-line target of the current walk, also used by UpdateMoving to detect stepping past
    /// the target.
    /// </summary>
    private Vector3 mCurDistPos;
    /// <summary>
    /// Horizontal unit direction used by free (non-path) walking steps.
    /// </summary>
    private Vector3 _walkDirection = Vector3.zero;
    /// <summary>
    /// x is 1 while a walk is wanted and 0 when stopped; y is 1 after FromStopToMove fired and 0
    /// after FromMoveToStop, which keeps the two hooks alternating.
    /// </summary>
    public Vector3 mPlayerMoveDist;
    /// <summary>
    /// Target rotation that UpdateRotation slerps toward.
    /// </summary>
    protected Quaternion mPlayerDistRot;
    private Quaternion mPlayerSrcRot;
    private float mPlayerRotSpeed;
    public float m_fWalkSpeed = 1f;
    /// <summary>
    /// Progress of the current turn from 0 up to FOOTMAN_BASEROT_MAX; any value below the maximum
    /// counts as rotating.
    /// </summary>
    public float m_fLerpValue;
    private float footManScale = 1f;
    public float transFootManScale = MovableEntity.FOOTMANBASESCALE_TRAN;
    [HideInInspector]
    public float userFootManScale = MovableEntity.FOOTMANBASESCALE_NORMAL;
    /// <summary>
    /// Entry that represents this unit in ZoneManager and in the pathfinding grid.
    /// </summary>
    private ZoneObject mSelfInZone = new ZoneObject();
    public bool forbidCursorSelect = false;
    public bool isBuildRole = false;
    [HideInInspector]
    public bool closeCheckOverLapSelf = false;
    [HideInInspector]
    public SearchApply mSearchApply = new SearchApply();
    [HideInInspector]
    public bool forbidByTestRay = false;
    [HideInInspector]
    public bool mBodyReserve = false;
    [HideInInspector]
    public bool mRecycleFlag = true;
    [HideInInspector]
    public int mInstId = -1;
    [HideInInspector]
    public string moduleName = string.Empty;
    [HideInInspector]
    public MoveEffect mMoveEffect = MoveEffect.sse_none;
    [HideInInspector]
    public Vector3[] spcParamV = new Vector3[6];
    public CurveMove mCurveMove = null;
    protected ZoneObject _giverZoneObject = null;
    protected notifyRoleSpcl _moveCallBack = null;
    [HideInInspector]
    public float mTerrainUpHigh = 0f;
    private GameObject mTerrain = null;
    private ZoneManager mZoneMgr;
    /// <summary>
    /// Set by an ignoreBlock walk; free steps then skip grid analysis until the target is reached.
    /// </summary>
    private bool _bIsForceMoving;
    /// <summary>
    /// True during the short turn before a walk starts; UpdateMoving holds the position until
    /// mFirstWalkAge passes mFirstWalkTime.
    /// </summary>
    private bool _bWaitRotate;
    /// <summary>
    /// Set while a queued path search is awaited by UpdatePathFinding.
    /// </summary>
    private bool mHaveSearchFind;
    /// <summary>
    /// True while stopped behind a blocker; every change goes through setWaitBlockGone so the
    /// shared counter stays balanced.
    /// </summary>
    private bool mWaitBlockGone;
    /// <summary>
    /// Wait timeouts counted before the walk is requested again.
    /// </summary>
    private int mWaitBlockGoneTryTimes;
    /// <summary>
    /// Shared waiting count as read just before this unit's last wait-state change; it scales the
    /// wait time in UpdatePathFinding.
    /// </summary>
    private int curWaitBlockGone;
    private float mWaitBlockGoneAge;
    private float mFirstWalkAge;
    private float mFirstWalkTime;
    /// <summary>
    /// Target of the last non-forced SetRoleWalk call, kept so timeouts and repositioning can
    /// restart the walk toward it.
    /// </summary>
    private Vector3 mTryDistPos;
    private LineRenderer _lineRenderer;
    
    public delegate void notifyRoleSpcl(ZoneObject hitTarget, ZoneObject whoHitMe);

    public GameObject transFootMan
    {
        get
        {
            return mTransFootMan;
        }
    }

    public GameObject footMan
    {
        get
        {
            return mFootMan;
        }
    }

    public GameObject WalkGameObject
    {
        get
        {
            return _walkGameObject;
        }
    }

    public GameObject RotateGameObject
    {
        get
        {
            return _rotateGameObject;
        }
    }

    public Collider myCollider
    {
        get
        {
            // With a transformed body present its collider is returned, otherwise the unit's own.
            return ((!(mTransFootMan == null)) ? mTransMyCollider : mMyCollider);
        }
    }

    public bool explorerMode
    {
        get
        {
            return mExplorerMode;
        }
        set
        {
            mExplorerMode = value;
        }
    }

    public Vector3 curDistPos
    {
        get
        {
            return mCurDistPos;
        }
    }

    public float FootManScale
    {
        get
        {
            return footManScale;
        }
        set
        {
            footManScale = value;
        }
    }

    public GameObject terrain
    {
        get
        {
            return mTerrain;
        }
    }

    public ZoneObject MyZoneObject
    {
        get
        {
            return mSelfInZone;
        }
    }

    public override void Awake()
    {
        base.Awake();
        // The collider comes from this object itself, not from the parent bound below.
        mMyCollider = base.GetComponent<Transform>().GetComponent<Collider>();
        if (mMyCollider != null)
        {
            mMyCollider.enabled = true;
        }
        // Must run before the zone entry is linked to WalkGameObject, which it assigns.
        BindMoveObject();
        mSelfInZone.mGameObject = WalkGameObject;
        mSelfInZone.mRole = this;
        spcParamV = new Vector3[6];
        curWaitBlockGone = 0;
    }

    /// <summary>
    /// Binds the body, walking and rotating roles all to the parent object; subclasses can override
    /// to use separate objects.
    /// </summary>
    protected virtual void BindMoveObject()
    {
        mFootMan = base.GetComponent<Transform>().parent.gameObject;
        _walkGameObject = base.GetComponent<Transform>().parent.gameObject;
        _rotateGameObject = base.GetComponent<Transform>().parent.gameObject;
    }

    public virtual void DestroySelf()
    {
        // Units in explorer mode are not removed from the zone's list here.
        if (!explorerMode)
        {
            ZoneManager.Instance.removeZoneOjbectFromRcList(mSelfInZone);
        }
        UnityEngine.Object.Destroy(footMan);
        mTerrain = null;
        mZoneMgr = null;
        mSelfInZone.Destroy();
        mSearchApply.OnDestroy();
        // After these nulls, members that read MyZoneObject or mSearchApply meet null, so the
        // instance must not be used again.
        mSelfInZone = null;
        mSearchApply = null;
        _giverZoneObject = null;
        mTransFootMan = null;
        mFootMan = null;
        mMyCollider = null;
        mTransMyCollider = null;
    }

    public virtual void Start()
    {
    }

    public virtual void JoinZone(string weaponName, int bodySize)
    {
        mZoneMgr = ZoneManager.Instance;
        mTerrain = mZoneMgr.TerrainObject;
        float y = mTerrain.transform.position.y;
        mSelfInZone.mGameObject = WalkGameObject;
        // bodySize is taken directly as the ZoneObjectType value and drives the footprint below.
        mSelfInZone.mType = (ZoneObjectType)bodySize;
        // The footprint is 2 * bodySize + 1 cells across and the radius is half its diagonal:
        // bodySize 1 gives halfWidth 3 * HALFGRIDSIZE and a radius of about 4.24 * HALFGRIDSIZE.
        float halfWidth = (float)((int)mSelfInZone.mType * 2 + 1) * AIGridPathFind.HALFGRIDSIZE;
        mSelfInZone.m_fRadius = Mathf.Sqrt(halfWidth * halfWidth * 2f);
        mCurDistPos = WalkGameObject.transform.position;
        _walkDirection = Vector3.forward;
        // Starting the lerp at its maximum means no turn is pending after joining.
        m_fLerpValue = MovableEntity.FOOTMAN_BASEROT_MAX;
        mSelfInZone.mGameObject = WalkGameObject;
        mSelfInZone.mRole = this;
        mSelfInZone.m_bIsAlive = true;
        ZoneManager.Instance.AddZoneObjToZone(mSelfInZone, true);
        // The unit is placed at the height given by setFootManPos after it has been added to the
        // zone.
        WalkGameObject.transform.position = setFootManPos(WalkGameObject.transform.position);
    }

    public void SetBlockInfo(bool isLiveLive)
    {
        // The grid marking is withdrawn with -1, -1 and false before the creature flag changes,
        // and set again at the current cell afterwards.
        AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(mSelfInZone, -1, -1, false);
        MyZoneObject.m_bIsCreature = isLiveLive;
        Vector2 vector = AIGridPathFind.Instance.TransWorldPositionToGridIndex(WalkGameObject.transform.position);
        AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(mSelfInZone, (int)vector.x, (int)vector.y, true);
    }

    public bool isRealBuild()
    {
        // Counts as a real building only when it is neither a creature nor flagged as a build
        // role.
        return !MyZoneObject.m_bIsCreature && !isBuildRole;
    }

    public bool IsWithInDistance(Vector3 targetPostion, float length)
    {
        // Measures from this component's transform, not WalkGameObject, and the bound is strict: a
        // distance equal to length gives false.
        return (targetPostion - base.transform.position).magnitude < length;
    }

    public bool IsWithInDistance(ZoneObject tgZo, ZoneObject mySelf, float attackView)
    {
        // A unit is always within range of itself; otherwise mySelf must be alive, and the limit
        // is both radii plus attackView grid cells, so radii 1 and 1 with attackView 2 allow 2 + 2
        // * GRIDSIZE.
        return tgZo == mySelf || (mySelf != null && mySelf.m_bIsAlive && AIGridPathFind.Instance.IsWithInDistance(tgZo, mySelf, tgZo.m_fRadius + mySelf.m_fRadius + attackView * AIGridPathFind.GRIDSIZE));
    }

    private Vector3 setFootManPos(Vector3 prevPos)
    {
        // Keeps x and z and replaces the height with getFootManBestHigh2 plus mTerrainUpHigh.
        float height = MovableEntity.getFootManBestHigh2(prevPos) + mTerrainUpHigh;
        return new Vector3(prevPos.x, height, prevPos.z);
    }

    public void SetRolePosition(Vector3 prevPos)
    {
        // Teleports the unit using the same withdraw, move and re-mark order as SetBlockInfo, with
        // the zone entry refreshed in between.
        AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(mSelfInZone, -1, -1, false);
        WalkGameObject.transform.position = setFootManPos(prevPos);
        ZoneManager.Instance.AddZoneObjToZone(mSelfInZone, false);
        Vector2 vector = AIGridPathFind.Instance.TransWorldPositionToGridIndex(WalkGameObject.transform.position);
        AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(mSelfInZone, (int)vector.x, (int)vector.y, true);
    }

    public virtual void SetRoleFace(Vector3 direction)
    {
        // Only the horizontal part counts; a near-zero direction keeps the current target, and the
        // turn runs at twice GetRoleRotSpeed.
        direction.y = 0f;
        if (direction.normalized.magnitude < 0.001f)
        {
            return;
        }
        mPlayerDistRot = Quaternion.LookRotation(direction);
        m_fLerpValue = 0f;
        mPlayerRotSpeed = GetRoleRotSpeed() * 2f;
    }

    public void SetRoleFaceDirectly(Vector3 normalFace)
    {
        // Sets the target and applies it at once; m_fLerpValue is untouched, so an unfinished turn
        // keeps slerping toward this rotation.
        mPlayerDistRot = Quaternion.LookRotation(normalFace);
        RotateGameObject.transform.rotation = mPlayerDistRot;
    }

    public void SetRoleRotate(Vector3 rotate)
    {
        mPlayerDistRot = Quaternion.Euler(rotate);
        RotateGameObject.transform.rotation = mPlayerDistRot;
    }

    public void SearchPath(Vector3 e, bool justNow)
    {
        // Converts the target to grid indices and queues mSearchApply; UpdatePathFinding acts on
        // the result once it leaves the search list.
        Vector2 vector = AIGridPathFind.Instance.TransWorldPositionToGridIndex(e);
        mSearchApply.m_iTargetGrid_X = (int)vector.x;
        mSearchApply.m_iTargetGrid_Y = (int)vector.y;
        mSearchApply.mTargetPosition = e;
        mSearchApply.mZoneObject = mSelfInZone;
        AIGridPathFind.Instance.ApplySearchRoad(mSearchApply, justNow);
    }

    public bool IsRoleWalking()
    {
        // Walking if a search is queued, a walk is flagged, or a path still has length left to
        // walk.
        return mSearchApply.m_bInSearchList || mPlayerMoveDist.x > 0f || (mSearchApply.m_fWalkedLength < mSearchApply.m_fTotalLength && mSearchApply.m_fTotalLength > 0f);
    }

    public bool IsRoleRotating()
    {
        return m_fLerpValue < MovableEntity.FOOTMAN_BASEROT_MAX;
    }

    public void setRoleWalkSpeed(float walkSpeed)
    {
        m_fWalkSpeed = walkSpeed;
    }

    public void SetStopWalk(bool playRoot, bool stopResearch = true)
    {
        // Clears the walk flag, fires FromMoveToStop only if the moving hook had fired, and
        // cancels any queued search; stopResearch is not read.
        mPlayerMoveDist.x = 0f;
        if (playRoot && mPlayerMoveDist.y == 1f)
        {
            FromMoveToStop();
            mPlayerMoveDist.y = 0f;
        }
        mHaveSearchFind = false;
        AIGridPathFind.Instance.CancelSearchRoad(mSearchApply);
    }

    public virtual void SetRoleWalk(Vector3 position, bool ignoreBlock)
    {
        // Units that are not creatures never start a walk.
        if (!MyZoneObject.m_bIsCreature)
        {
            return;
        }
        if (ignoreBlock)
        {
            _bIsForceMoving = true;
        }
        if (ignoreBlock)
        {
            mCurDistPos = position;
            _walkDirection = mCurDistPos - WalkGameObject.transform.position;
            _walkDirection.y = 0f;
            // A target at the current spot leaves the unit standing with no first-walk delay.
            if (_walkDirection.normalized.magnitude < 0.01f)
            {
                mPlayerMoveDist.x = 0f;
                mFirstWalkTime = 0f;
                return;
            }
            mPlayerMoveDist.x = 1f;
            _walkDirection.Normalize();
            mPlayerDistRot = Quaternion.LookRotation(_walkDirection);
            m_fLerpValue = 0f;
            mPlayerRotSpeed = GetRoleRotSpeed();
        }
        else
        {
            mTryDistPos = position;
            mCurDistPos = position;
            _bWaitRotate = false;
            bool blocked = false;
            // With the final argument true, blocked reports whether the straight line to the target
            // is blocked. When it is clear the unit walks straight; otherwise a path search is
            // queued, and UpdatePathFinding starts the walk once that search leaves the search
            // list.
            mSearchApply.AnalyseThroughGrid(mSelfInZone, WalkGameObject.transform.position, mCurDistPos, out blocked, true);
            if (!blocked)
            {
                // Read before SetStopWalk clears mPlayerMoveDist.x, so only a walk that starts
                // from standstill gets the turn delay.
                bool wasStanding = mPlayerMoveDist.x < 1f;
                // Cancels any earlier queued search before walking straight.
                SetStopWalk(false, false);
                Vector2 vector = AIGridPathFind.Instance.TransWorldPositionToGridIndex(mTryDistPos);
                _walkDirection = mCurDistPos - WalkGameObject.transform.position;
                _walkDirection.y = 0f;
                if (_walkDirection.normalized.magnitude < 0.01f)
                {
                    mPlayerMoveDist.x = 0f;
                    mFirstWalkTime = 0f;
                }
                else
                {
                    if (wasStanding)
                    {
                        setFirstWalk(_walkDirection.normalized);
                    }
                    mPlayerMoveDist.x = 1f;
                    _walkDirection.Normalize();
                    mPlayerDistRot = Quaternion.LookRotation(_walkDirection);
                    m_fLerpValue = 0f;
                    mPlayerRotSpeed = GetRoleRotSpeed();
                }
            }
            else
            {
                SearchPath(mCurDistPos, false);
                mHaveSearchFind = true;
            }
        }
    }

    private void setFirstWalk(Vector3 org)
    {
        // The delay scales with the angle between the current forward and the new direction; age
        // starts at one frame's deltaTime, so if one frame already covers the delay there is no
        // wait.
        _bWaitRotate = true;
        mFirstWalkAge = GameDriver.Instance.deltaTime;
        mFirstWalkTime = Vector3.Angle(WalkGameObject.transform.forward, org) / 180f * MovableEntity.FOOTMAN_FIRSTWALK_TIME;
        if (mFirstWalkAge > mFirstWalkTime)
        {
            _bWaitRotate = false;
        }
    }

    private void setWaitBlockGone(bool fg)
    {
        // Acts only on a change, so repeated calls with the same value leave the shared count
        // alone; the count is clamped at zero.
        if (mWaitBlockGone != fg)
        {
            mWaitBlockGone = fg;
            if (mWaitBlockGone)
            {
                mWaitBlockGoneAge = 0f;
            }
            curWaitBlockGone = GameDriver.Instance.waitBlockGone;
            GameDriver.Instance.waitBlockGone += ((!fg) ? -1 : 1);
            GameDriver.Instance.waitBlockGone = Mathf.Max(GameDriver.Instance.waitBlockGone, 0);
        }
    }

    public bool isWaitBlockGone()
    {
        return mWaitBlockGone;
    }

    public void ClearWaitBlockGone()
    {
        // Leaves the wait and resets both the wait age and the retry count.
        setWaitBlockGone(false);
        mWaitBlockGoneAge = 0f;
        mWaitBlockGoneTryTimes = 0;
    }

    public void ForceAdjustPosition()
    {
        if (closeCheckOverLapSelf)
        {
            return;
        }
        ZoneObject zoneObject;
        // When the unit's cells overlap another object, or cannot hold it at all, the unit is
        // teleported to the nearest free area. Blockers under a forced move effect are left alone.
        // When the unit was walking, its walk is restarted from the new spot toward the original
        // target.
        if (!AIGridPathFind.Instance.IsGridCanPutZoneObject(null, MyZoneObject, out zoneObject))
        {
            if (zoneObject == null || (zoneObject != null && (zoneObject.mRole != null && (zoneObject.mRole.mMoveEffect == MoveEffect.sse_none || zoneObject.mRole.mMoveEffect == MoveEffect.userFree)) || (zoneObject != null && zoneObject.mRole == null)))
            {
                ZoneObject zoneObject2 = null;
                // Without an identified blocker the nearest-area search is centred on the unit
                // itself.
                if (zoneObject == null)
                {
                    zoneObject2 = MyZoneObject;
                }
                else
                {
                    zoneObject2 = zoneObject;
                }
                Grid grid = AIGridPathFind.Instance.SearchNearestArea(zoneObject2, MyZoneObject);
                if (grid != null)
                {
                    Vector3 mWorldCenterPosition = grid.mWorldCenterPosition;
                    // The height is set to 10, matching what getFootManBestHigh2 returns.
                    mWorldCenterPosition.y = 10f;
                    WalkGameObject.transform.position = mWorldCenterPosition;
                    AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(MyZoneObject, grid.m_iXIndex, grid.m_iYIndex, true);
                    ZoneManager.Instance.AddZoneObjToZone(mSelfInZone, false);
                    // Zeroing x first makes SetRoleWalk treat the unit as standing, so a fresh
                    // first-walk delay applies from the new spot.
                    if (mPlayerMoveDist.x > 0f)
                    {
                        ClearWaitBlockGone();
                        mPlayerMoveDist.x = 0f;
                        SetRoleWalk(mTryDistPos, false);
                    }
                }
            }
        }
    }

    private float GetRoleRotSpeed()
    {
        // Returns 100 without an Animation or a "run" clip; otherwise 120 times the run speed,
        // floored at 80, so run speed 0.5 gives 80 and 1.5 gives 180.
        GameObject gameObject = (!(mTransFootMan != null)) ? mFootMan : mTransFootMan;
        if (gameObject.GetComponent<Animation>() == null || gameObject.GetComponent<Animation>()["run"] == null)
        {
            return 100f;
        }
        float rotSpeed = MovableEntity.FOOTMAN_BASEROT_SPEED * gameObject.GetComponent<Animation>()["run"].speed;
        if (rotSpeed < 80f)
        {
            rotSpeed = 80f;
        }
        return rotSpeed;
    }

    public virtual void Update()
    {
    }

    public void UpdatePathFinding()
    {
        // Does nothing during a forced move.
        if (m_bForceMoving)
        {
            return;
        }
        if (mWaitBlockGone)
        {
            mWaitBlockGoneAge += GameDriver.Instance.deltaTime;
            // Wait time is 0.3 * (1 - angle / 180) * curWaitBlockGone: a live creature blocker
            // facing the same way with curWaitBlockGone 2 gives 0.6 seconds, one facing the
            // opposite way gives 0, and a dead, non-creature or unknown blocker ends the wait at
            // once.
            float waitTime = 0f;
            if (mSearchApply.collidZoObject != null)
            {
                ZoneObject collidZoObject = mSearchApply.collidZoObject;
                MovableEntity role = collidZoObject.mRole;
                if (!collidZoObject.m_bIsCreature || !collidZoObject.m_bIsAlive)
                {
                    waitTime = 0f;
                }
                else
                {
                    float headingAlignment = Vector3.Angle(role.footMan.transform.forward, footMan.transform.forward);
                    headingAlignment = 1f - headingAlignment / 180f;
                    waitTime = 0.3f * headingAlignment * (float)curWaitBlockGone;
                }
            }
            if (mWaitBlockGoneAge > waitTime)
            {
                setWaitBlockGone(false);
                // The first timeout only counts; the second restarts the walk toward mTryDistPos
                // unless a search is already awaited.
                if (mWaitBlockGoneTryTimes < 1)
                {
                    mWaitBlockGoneTryTimes++;
                }
                else if (!mHaveSearchFind)
                {
                    mWaitBlockGoneTryTimes = 0;
                    SetRoleWalk(mTryDistPos, false);
                }
            }
        }
        // A finished search starts walking along a path with length, or else stops the unit and
        // turns it toward the target.
        if (mHaveSearchFind && !mSearchApply.m_bInSearchList)
        {
            _walkDirection = mCurDistPos - WalkGameObject.transform.position;
            _walkDirection.y = 0f;
            if (mSearchApply.m_fTotalLength > 0f)
            {
                if (mPlayerMoveDist.x < 1f)
                {
                    setFirstWalk(_walkDirection.normalized);
                }
                mPlayerMoveDist.x = 1f;
                mPlayerDistRot = Quaternion.LookRotation(_walkDirection.normalized);
                m_fLerpValue = 0f;
                mPlayerRotSpeed = GetRoleRotSpeed();
            }
            else
            {
                SetStopWalk(true, false);
                SetRoleFace(_walkDirection);
            }
            mHaveSearchFind = false;
        }
    }

    public bool IsMoveCompleted()
    {
        return !IsRoleWalking() && !IsRoleRotating();
    }

    public void UpdateMoving()
    {
        // Speed zero or below freezes movement entirely, including first-walk timing and overlap
        // correction.
        if (m_fWalkSpeed <= 0f)
        {
            return;
        }
        if (_bWaitRotate)
        {
            mFirstWalkAge += GameDriver.Instance.deltaTime;
            if (mFirstWalkAge > mFirstWalkTime)
            {
                _bWaitRotate = false;
            }
        }
        if (!m_bForceMoving)
        {
            // A unit that overlaps another is moved out before it takes its step.
            ForceAdjustPosition();
        }
        // No step is taken while turning before a walk or while waiting behind a blocker.
        if (mPlayerMoveDist.x > 0f && !_bWaitRotate && !mWaitBlockGone)
        {
            Vector3 vector = WalkGameObject.transform.position;
            Vector3 vector2;
            if (mSearchApply.m_fTotalLength > 0f && !m_bForceMoving)
            {
                // GoAheadOnPath advances by speed times deltaTime; a result of -1 keeps the old
                // position, 0 stops the unit behind a blocker, and any other value continues the
                // walk.
                int stepResult = mSearchApply.GoAheadOnPath(MyZoneObject, m_fWalkSpeed * GameDriver.Instance.deltaTime, out vector2, vector);
                // Walked length equal to total length ends the walk.
                if (mSearchApply.m_fTotalLength == mSearchApply.m_fWalkedLength)
                {
                    mPlayerMoveDist.x = 0f;
                    if (mPlayerMoveDist.y == 1f)
                    {
                        FromMoveToStop();
                        mPlayerMoveDist.y = 0f;
                    }
                    setWaitBlockGone(false);
                }
                if (stepResult != -1)
                {
                    vector2.y = MovableEntity.getFootManBestHigh2(vector2);
                    if (mPlayerMoveDist.x > 0f && mPlayerMoveDist.y == 0f)
                    {
                        FromStopToMove();
                        mPlayerMoveDist.y = 1f;
                    }
                    WalkGameObject.transform.position = vector2;
                    PathSegment pathSegment = mSearchApply.mPathSegmentList[mSearchApply.m_iCurrentSegmentIndex];
                    // The cell of the current path segment is marked as occupied by this unit.
                    AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(mSelfInZone, pathSegment.mGrid.m_iXIndex, pathSegment.mGrid.m_iYIndex, true);
                    Vector3 direction = vector2 - vector;
                    SetRoleFace(direction);
                    if (mPlayerMoveDist.x > 0f)
                    {
                        if (stepResult == 0)
                        {
                            if (mPlayerMoveDist.y == 1f)
                            {
                                FromMoveToStop();
                                mPlayerMoveDist.y = 0f;
                            }
                            setWaitBlockGone(true);
                        }
                        else
                        {
                            if (mWaitBlockGone)
                            {
                                setWaitBlockGone(false);
                            }
                            if (mPlayerMoveDist.y == 0f)
                            {
                                FromStopToMove();
                                mPlayerMoveDist.y = 1f;
                            }
                            mWaitBlockGoneTryTimes = 0;
                        }
                    }
                }
                else
                {
                    vector2 = vector;
                }
            }
            else
            {
                // Free walk: a straight step of speed times deltaTime along _walkDirection.
                vector2 = vector + _walkDirection * m_fWalkSpeed * GameDriver.Instance.deltaTime;
                bool blocked = false;
                Vector3 a = Vector3.zero;
                if (_bIsForceMoving)
                {
                    a = vector2;
                }
                else
                {
                    // With ignoreBlock set, the free-walk step skips grid analysis. Otherwise
                    // AnalyseThroughGrid may shorten the step and sets blocked when it was stopped.
                    a = mSearchApply.AnalyseThroughGrid(MyZoneObject, vector, vector2, out blocked, false);
                }
                // Overshoot test on horizontal directions to the target before and after the step:
                // for a target 1 unit ahead and a 1.5 step, it ends 0.5 behind, the angle is 180,
                // so the unit snaps onto the target and stops.
                Vector3 lhs = mCurDistPos - vector;
                lhs.y = 0f;
                vector2 = mCurDistPos - a;
                vector2.y = 0f;
                float overshootAngle = Vector3.Angle(lhs.normalized, vector2.normalized);
                if (overshootAngle >= 90f)
                {
                    a = mCurDistPos;
                    _bIsForceMoving = false;
                    mPlayerMoveDist.x = 0f;
                    if (mPlayerMoveDist.y == 1f)
                    {
                        FromMoveToStop();
                        mPlayerMoveDist.y = 0f;
                    }
                    setWaitBlockGone(false);
                }
                a.y = MovableEntity.getFootManBestHigh2(a);
                if (mPlayerMoveDist.x > 0f && mPlayerMoveDist.y == 0f)
                {
                    FromStopToMove();
                    mPlayerMoveDist.y = 1f;
                }
                WalkGameObject.transform.position = a;
                Vector2 gridIndex = AIGridPathFind.Instance.TransWorldPositionToGridIndex(a);
                int gridX = (int)gridIndex.x;
                int gridY = (int)gridIndex.y;
                // The cell under the new position is marked as occupied by this unit.
                AIGridPathFind.Instance.SetGridBlockedByAliveZoneObj(mSelfInZone, gridX, gridY, true);
                if (mPlayerMoveDist.x > 0f)
                {
                    if (blocked)
                    {
                        setWaitBlockGone(true);
                        if (mPlayerMoveDist.y == 1f)
                        {
                            FromMoveToStop();
                            mPlayerMoveDist.y = 0f;
                        }
                        // vector2 now holds the horizontal vector from the stopping point to the
                        // target, which becomes the new walk direction and facing.
                        _walkDirection = vector2;
                        _walkDirection.Normalize();
                        SetRoleFace(_walkDirection);
                    }
                    else
                    {
                        if (mWaitBlockGone)
                        {
                            setWaitBlockGone(false);
                        }
                        if (mPlayerMoveDist.y == 0f)
                        {
                            FromStopToMove();
                            mPlayerMoveDist.y = 1f;
                        }
                        mWaitBlockGoneTryTimes = 0;
                    }
                }
            }
            // While waiting behind a blocker the zone entry is not refreshed.
            if (!mWaitBlockGone)
            {
                ZoneManager.Instance.AddZoneObjToZone(mSelfInZone, false);
            }
        }
    }

    public void UpdateRotation()
    {
        // Each frame adds mPlayerRotSpeed times deltaTime, capped at 40, and slerps from the
        // current rotation by lerp / 40; at speed 120 and deltaTime 0.1 the fractions run 0.3,
        // 0.6, 0.9, then 1, ending exactly on the target.
        if (m_fLerpValue < MovableEntity.FOOTMAN_BASEROT_MAX && !m_bStopUpdateRotation)
        {
            m_fLerpValue = Mathf.Min(m_fLerpValue + mPlayerRotSpeed * GameDriver.Instance.deltaTime, MovableEntity.FOOTMAN_BASEROT_MAX);
            float t = m_fLerpValue / MovableEntity.FOOTMAN_BASEROT_MAX;
            RotateGameObject.transform.rotation = Quaternion.Slerp(RotateGameObject.transform.rotation, mPlayerDistRot, t);
        }
    }

    /// <summary>
    /// Hook for subclasses, called when movement starts; empty here.
    /// </summary>
    protected virtual void FromStopToMove()
    {
    }

    /// <summary>
    /// Hook for subclasses, called when movement stops; empty here.
    /// </summary>
    protected virtual void FromMoveToStop()
    {
    }

    /// <summary>
    /// Returns a fixed height of 10 for any position.
    /// </summary>
    public static float getFootManBestHigh2(Vector3 pos)
    {
        return 10f;
    }
}
