using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using ZendaVo.Util;

/// <summary>
/// The battle's frame driver. The battle logic never runs from Unity's Update: the driver runs it
/// in logic frames of a fixed deltaTime (LOGIC_STEP), as many as the scaled Unity time allows, so
/// time scale (double speed, slow motion, pause) speeds up, slows or stops the whole battle alike.
/// Each logic frame advances time and ticks, in this order: the tollgate (scene AI, virtual roles),
/// the PVP ready-go, the monster waves, every role, the path finding, the ammo, the buffs and the
/// terrain buffs.
/// In lock-step battles (after StartLockStep) the frames are grouped in turns of FRAMES_PER_TURN
/// (one turn = the server's 80 ms). A turn starts only once GameNetManager has received it: the
/// driver then sends this client's turn package and runs the turn's actions (ProcessActions)
/// before the turn's first frame. When turns pile up the driver catches up within each Unity frame.
/// The driver runs from BuildDriver until StopDriver; StartDriver resumes it. DestroyBuilder ends
/// it for good when the player leaves the battle: the object is destroyed (Instance then compares
/// equal to null), but getQuitSpyGame still answers true for callbacks that were already queued.
/// </summary>
public class GameDriver : MonoBehaviour
{
	public const float LOGIC_STEP = 0.02f;
	public const int FRAMES_PER_TURN = 4;
	// The most logic frames one Unity frame may run, so a long hitch doesn't freeze the game.
	private const int MAX_FRAMES_PER_UPDATE = 10;
	// Received turns beyond this many are run without waiting for the clock.
	private const int MAX_BUFFERED_TURNS = 2;

	private static GameDriver _instance;
	public static GameDriver Instance
	{
		get { return _instance; }
	}

	/// <summary>Logic frames run since the driver was built, for the battle logs.</summary>
	public static int sm_iValidGameFrameCount;

	/// <summary>The battle clock, in seconds of logic frames.</summary>
	public float time;
	/// <summary>Unity frames in which the driver ran.</summary>
	public int i_GameFrameRun;
	/// <summary>The lock-step turn being run (0 before the first).</summary>
	public int LockStepTurnID;
	/// <summary>The last turn received from the server (set by GameNetManager).</summary>
	public int m_iServerTurnID;
	/// <summary>How many roles are waiting for a blocked way to clear (kept by MovableEntity).</summary>
	public int waitBlockGone;
	/// <summary>Time waited for the data of the current and the previous turn; GameNetManager stops them when it arrives.</summary>
	public Stopwatch CurrentNetSW = new Stopwatch();
	public Stopwatch PriorNetSW = new Stopwatch();

	private bool _bRunning;
	private bool _bLockStep;
	private bool _bQuitSpyGame;
	private float _accumulator;
	private int _frameInTurn;
	private readonly List<KeyValuePair<int, GameObject>> _mirrorDataList = new List<KeyValuePair<int, GameObject>>();

	/// <summary>The length of one logic frame.</summary>
	public float deltaTime
	{
		get { return LOGIC_STEP; }
	}

	/// <summary>
	/// Creates the driver for a new battle and starts it, in plain (not lock-step) frames. A driver
	/// that already exists (a battle's next scene) keeps its clock and counters and is started again.
	/// </summary>
	public static void BuildDriver()
	{
		if (_instance == null)
		{
			GameObject go = new GameObject("GameDriver");
			DontDestroyOnLoad(go);
			_instance = go.AddComponent<GameDriver>();
			sm_iValidGameFrameCount = 0;
		}
		_instance._bLockStep = false;
		_instance.StartDriver();
	}

	public void StartDriver()
	{
		_bRunning = true;
	}

	public void StopDriver()
	{
		_bRunning = false;
	}

	/// <summary>Switches to lock-step turns, from turn 1 on.</summary>
	public void StartLockStep()
	{
		_bLockStep = true;
		LockStepTurnID = 0;
		_frameInTurn = 0;
		_accumulator = 0f;
		CurrentNetSW = new Stopwatch();
		PriorNetSW = new Stopwatch();
	}

	/// <summary>Ends the driver when the player leaves the battle.</summary>
	public void DestroyBuilder()
	{
		_bRunning = false;
		_bQuitSpyGame = true;
		_mirrorDataList.Clear();
		Destroy(gameObject);
	}

	/// <summary>True once the player has left the battle (DestroyBuilder): results are no longer sent.</summary>
	public bool getQuitSpyGame()
	{
		return _bQuitSpyGame;
	}

	/// <summary>
	/// Where a position shows for this player: in a PVP battle seen mirrored (the player who doesn't
	/// own the room, PVPManager.mOpenMirror2Flag) x is reflected about PVPManager.MIRROR_CENTER.
	/// </summary>
	public Vector3 mirrorPositionDirect(Vector3 position)
	{
		if (PVPManager.Instance.mOpenMirror2Flag)
		{
			return Utils.mirrorVectorX(PVPManager.MIRROR_CENTER, position);
		}
		return position;
	}

	/// <summary>Records an object created for the mirrored view (id: a MIRROR_NTF_ID); nothing is kept when the view is not mirrored.</summary>
	public void createMirrorData(int id, GameObject obj)
	{
		if (obj != null && PVPManager.Instance.mOpenMirror2Flag)
		{
			_mirrorDataList.Add(new KeyValuePair<int, GameObject>(id, obj));
		}
	}

	void OnDestroy()
	{
		_bRunning = false;
	}

	void Update()
	{
		if (!_bRunning || Utils._bIsPause)
		{
			return;
		}
		i_GameFrameRun++;
		_accumulator += Time.deltaTime;
		for (int n = 0; n < MAX_FRAMES_PER_UPDATE && _bRunning; n++)
		{
			bool due = _accumulator >= LOGIC_STEP;
			bool behind = _bLockStep && TurnsBuffered() > MAX_BUFFERED_TURNS;
			if (!due && !behind)
			{
				break;
			}
			if (_bLockStep && _frameInTurn == 0 && !BeginTurn())
			{
				// Waiting for the server: time spent waiting is not made up afterwards.
				_accumulator = Mathf.Min(_accumulator, LOGIC_STEP);
				return;
			}
			if (due)
			{
				_accumulator -= LOGIC_STEP;
			}
			LogicFrame();
			if (_bLockStep)
			{
				_frameInTurn = (_frameInTurn + 1) % FRAMES_PER_TURN;
			}
		}
		// Offline, what a long hitch left over is dropped rather than run in a burst later.
		if (!_bLockStep && _accumulator > LOGIC_STEP)
		{
			_accumulator = LOGIC_STEP;
		}
	}

	// Turns received but not run yet. Turn ids are numbered 1, 2, 3... as they arrive.
	private int TurnsBuffered()
	{
		return GameNetManager.Instance.ReceivedTurnIDList.Count - LockStepTurnID;
	}

	private bool BeginTurn()
	{
		if (TurnsBuffered() <= 0)
		{
			return false;
		}
		PriorNetSW = CurrentNetSW;
		CurrentNetSW = Stopwatch.StartNew();
		LockStepTurnID++;
		GameNetManager.Instance.SendTurnPackageToServer();
		GameNetManager.Instance.ProcessActions();
		return true;
	}

	private void LogicFrame()
	{
		time += LOGIC_STEP;
		sm_iValidGameFrameCount++;

		TollgateAI tollgate = TollgateAI.Instance;
		if (tollgate != null)
		{
			tollgate.DoUpdate();
			PVPManager.Instance.DoUpdate();
		}
		if (MonsterWaveCreator.Instance != null)
		{
			MonsterWaveCreator.Instance.DoUpdate();
		}
		GameWorld.Instance.DoUpdate();
		AIGridPathFind pathFind = AIGridPathFind.Instance;
		if (pathFind != null)
		{
			pathFind.DoUpdate();
		}
		AmmoManager ammo = AmmoManager.Instance;
		if (ammo != null)
		{
			ammo.DoUpdate();
		}
		RoleBuffManager buffs = RoleBuffManager.Instance;
		if (buffs != null)
		{
			buffs.DoUpdate();
		}
		TerrainBufferMgr terrainBuffs = TerrainBufferMgr.Instance;
		if (terrainBuffs != null)
		{
			terrainBuffs.DoUpdate();
		}
	}
}
