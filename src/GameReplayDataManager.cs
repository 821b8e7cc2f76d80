/*
 * Records player and AI actions against a fixed-frame counter and plays them back later, keeping
 * recordings as JSON rows in a local SQLite table. GameReplayDataManager loads every stored
 * recording on Awake. EnterRecordMode or EnterReplayMode then picks the current GameReplayData,
 * seeds GameWorld's random generator and restarts the frame timer. While recording, Record stamps
 * each ActionInfo with the timer's count before storing it; while replaying, FixedUpdate passes
 * that count to GameReplayData.Execute, which rebuilds the actions recorded for that frame.
 * Recordings made this session wait in a pending list until WriteToDB inserts them, which
 * OnDestroy also does.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.IO;
using ZendaVo.Util;
using BehaviorTree;

/// <summary>
/// One recording: its ID, the random seed it began with, and its actions in the order they were
/// recorded; LitJson reads and writes these public fields as the stored JSON.
/// </summary>
public class GameReplayData
{
    public List<ActionInfo> mActionInfoList = new List<ActionInfo>();
    public int m_iID;
    public int m_iSeed;

    public GameReplayData()
    { }

    public void Record(ActionInfo actionInfo)
    {
        mActionInfoList.Add(actionInfo);
    }

    /// <summary>
    /// Replays every action whose m_iFrame equals frame, in recording order, and returns at once
    /// for a frame with none. The acting role is looked up by m_iBattleID before the switch, so
    /// role is null for CreateRole and for any ID not in GameWorld.Roles.
    /// </summary>
    public void Execute(int frame)
    {
        if (frame == 368)
        {
            Debuger.LogError("进入调试断点");
        }

        //查找满足条件的行为
        List<ActionInfo> findresult = mActionInfoList.FindAll(delegate(ActionInfo data)
        {
            return data.m_iFrame == frame;
        });

        if (findresult.Count == 0)
        {
            return;
        }

        //执行查找到的行为
        for (int i = 0; i < findresult.Count; i++)
        {
            ActionInfo findAction = findresult[i];

            RoleLogic role = null;
            GameWorld.Instance.Roles.TryGetValue(findAction.m_iBattleID, out role);

            switch (findAction.mType)
            {
                case ActionType.CreateRole:
                    {
                        RoleLogic newrole = null;
                        // mBoolList[1] chooses the side: true builds a partner-camp role facing
                        // right, false an enemy-camp role facing left. mIntList[0..2] are passed
                        // to CreateRole unchanged and mVector3List[0] is the spawn position.
                        if (findAction.mBoolList[1])
                        {
                            newrole = RoleCreator.Instance.CreateRole(findAction.mIntList[0],
                                findAction.mIntList[1],
                                findAction.mIntList[2],
                                TollgateAI.Instance.mPartnerCamp, true);
                            float hp = newrole.mPropIO.GetBaseProp(RolePropID.rpHealth);
                            newrole.mPropIO.SetAgeProp(RolePropID.rpHealth, hp);
                            newrole.SetRolePosition(findAction.mVector3List[0]);
                            newrole.SetRoleFaceDirectly(Vector3.right);

                            // Roles is keyed by m_iBattleID, so the role is removed under the ID
                            // it was registered with and added again under the recorded ID; later
                            // actions in the recording name it by that ID.
                            GameWorld.Instance.RemoveRole(newrole);
                            newrole.m_iBattleID = findAction.m_iBattleID;
                            GameWorld.Instance.AddRole(newrole);
                        }
                        else
                        {
                            newrole = RoleCreator.Instance.CreateRole(findAction.mIntList[0],
                                findAction.mIntList[1],
                                findAction.mIntList[2],
                                TollgateAI.Instance.mEnemyCamp, false);
                            float hp = newrole.mPropIO.GetBaseProp(RolePropID.rpHealth);
                            newrole.mPropIO.SetAgeProp(RolePropID.rpHealth, hp);
                            newrole.SetRolePosition(findAction.mVector3List[0]);
                            newrole.SetRoleFaceDirectly(Vector3.left);

                            GameWorld.Instance.RemoveRole(newrole);
                            newrole.m_iBattleID = findAction.m_iBattleID;
                            GameWorld.Instance.AddRole(newrole);
                        }
                        //Player or AI
                        if (findAction.mIntList[3] == 1)
                        {
                            newrole.m_AI = new BT_Manual();
                        }
                        else if (findAction.mIntList[3] == 2)
                        {
                            newrole.m_AI = new BT_Auto();
                        }
                        else if (findAction.mIntList[3] == 3)
                        {
                            newrole.m_AI = new BT_Auto2();
                        }

                        newrole.CloseAI();
                        
                        EventDispatcher.TriggerEvent(Events.RoleEvents.RoleCreated, newrole);
                        if (findAction.mBoolList[0])
                        {
                            newrole.SetAsMainRole();
                            newrole.SetAsControlledRole();
                        }

                        newrole.DivideIntoCamp();

                        // The battle-area test uses the grid at the minimum X and Z indices of the
                        // zone object's blocked-grid range.
                        Grid grid = AIGridPathFind.Instance.grids[newrole.MyZoneObject.m_iBlockedGridsXIndexMin,
                                    newrole.MyZoneObject.m_iBlockedGridsZIndexMin];

                        if (AIGridPathFind.Instance.IsGridInBattleArea(grid, newrole.MyZoneObject))
                        {
                            newrole.m_bIsInBattleArea = true;
                            EventDispatcher.TriggerEvent(Events.RoleEvents.EnterBattleField, newrole);
                            Debuger.Log("进入战斗区域");
                        }

                        //如果是玩家控制的主角,确保获取技能图标
                        if (newrole.IsFriend(RoleLogic.sm_CurrentControlledRole))
                        {
                            EventDispatcher.TriggerEvent(Events.SkillEvents.SkillLoaded, newrole.mActiveSkill);
                        }
                    }
                    break;

                // Clears the chosen and followed targets, then sends PlayerMove with the recorded
                // destination in mVector3List[0].
                case ActionType.Move:
                    {
                        //设置最近的目标
                        role.ChooseTarget(null);

                        //清理跟踪目标
                        role.SetFollowedTarget(null);

                        
                        EventDispatcher.TriggerEvent(Events.RoleAIEvents.PlayerMove, Events.RoleAIEvents.PlayerMove, 
                            role, new object[] { findAction.mVector3List[0] });
                    }
                    break;

                case ActionType.Attack:
                    {
                        role.ReceiveAttackActionInfo(findAction);
                    }
                    break;

                // mIntList[0] is the target's battle ID; the Roles indexer throws
                // KeyNotFoundException if no role is registered under it.
                case ActionType.ChaseTarget:
                    {
                        RoleLogic targetrole = GameWorld.Instance.Roles[findAction.mIntList[0]];

                        EventDispatcher.TriggerEvent(Events.RoleAIEvents.ChaseTarget, Events.RoleAIEvents.ChaseTarget,
                            role, new object[] { targetrole });

                    }
                    break;
                case ActionType.UseActiveSkill:
                    {
                        // Selects the active skill whose id_od equals mIntList[1]. If several
                        // match, the last one wins; if none match, the current skill stays as it
                        // was.
                        for (int j = 0; j < role.mActiveSkillList.Count; j++)
                        {
                            if (role.mActiveSkillList[j].mSkillRunData.id_od == findAction.mIntList[1])
                            {
                                role.SetCurrentSkill(role.mActiveSkillList[j]);
                            }
                        }

                        // Single-target skill types aim at the role whose battle ID is in
                        // mIntList[0] and also make it the chosen and followed target; every other
                        // type aims at the point in mVector3List[0].
                        if (role.mActiveSkill.TargetType == SkillTargetType.FriendTarget || role.mActiveSkill.TargetType == SkillTargetType.EnemyTarget
                            || role.mActiveSkill.TargetType == SkillTargetType.DIYSingleTarget)
                        {
                            RoleLogic targetrole = GameWorld.Instance.Roles[findAction.mIntList[0]];
                            role.ChooseTarget(targetrole.mRootGameObject);
                            role.SetFollowedTarget(targetrole);

                            role.CurrentSkill.SetSkillTarget(targetrole);
                        }
                        else
                        {
                            role.CurrentSkill.SetSkillTarget(findAction.mVector3List[0]);
                        }
                        EventDispatcher.TriggerEvent(Events.RoleAIEvents.PlayerUseSkill, Events.RoleAIEvents.PlayerUseSkill, role, new object[0]);
                    }
                    break;

                default:
                    break;
            }
        }


    }
}

/// <summary>
/// One row of the Replay table: id, seed, and the recording serialized as JSON text.
/// </summary>
public class ReplayDBData
{
    public int id;
    public int seed;
    public string data;
}

public class GameReplayDataManager : MonoBehaviour
{
    /// <summary>
    /// Holds every recording, both loaded and new; mNewGameReplayDataList holds only those created
    /// since the last WriteToDB, and the two lists share the same objects.
    /// </summary>
    public List<GameReplayData> mGameReplayDataList = new List<GameReplayData>();

    public List<GameReplayData> mNewGameReplayDataList = new List<GameReplayData>();

    //是否回放,默认是记录模式
    public static int sm_iRecordOrReplay = 0; //0是记录模式；1是回放模式;

    private static GameReplayDataManager _instance;
    /// <summary>
    /// Both mode-entry methods reset and start this timer. Its CurrentCount is the frame number
    /// stamped on recorded actions and matched during replay.
    /// </summary>
    private FrameTimer _frameTimer;
    private GameReplayData _currentReplayData;

    private DbAccess theLocalDB;
	
	public List<ReplayDBData> replayDataList = new List<ReplayDBData>(0);

    public GameMode mMode;

    public static GameReplayDataManager Instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
        _frameTimer = base.gameObject.AddComponent<FrameTimer>();

        // Copies the bundled database into persistent storage, overwriting any file there, only
        // while the PlayerPrefs flag is 0. Setting the flag stops later launches from replacing
        // recordings saved since.
        if (PlayerPrefs.GetInt("IsLocalDBExist", 0) == 0)
        {
            File.Copy(Application.streamingAssetsPath + "/LocalConfig.db",
                Application.persistentDataPath + "/LocalConfig.db", true);
            PlayerPrefs.SetInt("IsLocalDBExist", 1);
        }

        if (theLocalDB == null)
        {
            theLocalDB = new DbAccess("URI=file:" + Application.persistentDataPath + "/LocalConfig.db");
        }

        ImportAndParseDBData();
    }

    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        //如果不是回放模式，直接退出
        if (!GameWorld.Instance.m_bIsReplayMode)
        {
            return;
        }

        Execute();
    }

    /// <summary>
    /// Pending recordings are written before the connection closes, because WriteToDB uses
    /// theLocalDB.
    /// </summary>
    void OnDestroy()
    {
        WriteToDB();

        theLocalDB.CloseSqlConnection();

        _instance = null;
    }

    /// <summary>
    /// Steps run in this order: find the recording, clean the world, reseed the generator with the
    /// recorded seed, set the replay flag, then restart the timer. That way random draws and frame
    /// numbers follow the recorded run. If no recording has this ID, an error is logged and the
    /// world is left as it was.
    /// </summary>
    public void EnterReplayMode(int replayDataID)
    {
        SetCurrentReplayData(replayDataID);
        if (_currentReplayData == null)
        {
            Debuger.LogError("没有找到回放数据，回放失败！");
            return;
        }

        GameWorld.Instance.CleanData();
        GameWorld.Instance.InitRandom(_currentReplayData.m_iSeed);
        GameWorld.Instance.m_bIsReplayMode = true;
        mMode = GameMode.Replay;

        _frameTimer.Reset();
        _frameTimer.Begin();
        
    }

    public void EnterRecordMode()
    {
        GameReplayData data = CreateNewGameReplayData();

        // The seed is the number of whole seconds since the Unix epoch in UTC, rounded by
        // Convert.ToInt32. It is stored with the recording so replay can seed the generator with
        // the same value.
        TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        int seed = Convert.ToInt32(ts.TotalSeconds);
        data.m_iSeed = seed;
        GameWorld.Instance.InitRandom(data.m_iSeed);

        SetCurrentReplayData(data.m_iID);
        GameWorld.Instance.m_bIsReplayMode = false;
        mMode = GameMode.Record;

        _frameTimer.Reset();
        _frameTimer.Begin();
    }


    public void Record(ActionInfo actionInfo)
    {
        if (mMode != GameMode.Record)
        {
            return;
        }
        // Replaces any frame the caller set with the timer's current count. Outside Record mode
        // the action is dropped.
        actionInfo.m_iFrame = _frameTimer.CurrentCount;
        _currentReplayData.Record(actionInfo);
    }


    void Read_Replay_Table()
    {
        replayDataList.Clear();
        // Reads every row through the id, seed and data columns, and closes the reader after the
        // loop.
        Mono.Data.Sqlite.SqliteDataReader reader = theLocalDB.ReadFullTable("Replay");
        while (reader.Read())
        {
            ReplayDBData row = new ReplayDBData();
            row.id = reader.GetInt32(reader.GetOrdinal("id"));
            row.seed = reader.GetInt32(reader.GetOrdinal("seed"));
            row.data = reader.GetString(reader.GetOrdinal("data"));
            replayDataList.Add(row);
        }
        reader.Close();
    }

    void ImportAndParseDBData()
    {
        Read_Replay_Table();

        //这里将JSON数据按照格式解析
        for (int i = 0; i < replayDataList.Count; i++)
        {
            // Each row's JSON becomes one GameReplayData. Its ID and seed come from the JSON, not
            // from the row's id and seed columns.
            mGameReplayDataList.Add(LitJson.JsonMapper.ToObject <GameReplayData>(replayDataList[i].data));
        }
    }

    void SetCurrentReplayData(int id)
    {
        _currentReplayData = mGameReplayDataList.Find(delegate(GameReplayData data)
        {
            return data.m_iID == id;
        });
    }


    GameReplayData CreateNewGameReplayData()
    {
        GameReplayData data = new GameReplayData();
        // The ID is the list size before adding: with recordings 0, 1 and 2 loaded, the new one
        // gets 3.
        data.m_iID = mGameReplayDataList.Count;
        mGameReplayDataList.Add(data);

        mNewGameReplayDataList.Add(data);
        return data;
    }
    /// <summary>
    /// Inserts each pending recording as id, seed and quoted JSON, doubling every single quote so
    /// the JSON stays inside one SQL string literal. The pending list is then cleared, so a later
    /// call does not insert these rows again, and actions added to a recording after it was written
    /// are not saved by a later call.
    /// </summary>
    public void WriteToDB()
    {
        if (theLocalDB == null)
        {
            theLocalDB = new DbAccess("URI=file:" + Application.persistentDataPath + "/LocalConfig.db");
        }

        for (int i = 0; i < mNewGameReplayDataList.Count; i++)
        {
            string data = LitJson.JsonMapper.ToJson(mNewGameReplayDataList[i]);
            theLocalDB.InsertInto("Replay", new string[] { 
                        mNewGameReplayDataList[i].m_iID.ToString(),
                        mNewGameReplayDataList[i].m_iSeed.ToString(),
                        "'" + data.Replace("'", "''") + "'"
            });
        }
        mNewGameReplayDataList.Clear();
    }

    /// <summary>
    /// Does nothing without a current recording or while the timer is paused.
    /// </summary>
    void Execute()
    {
        if (_currentReplayData == null)
        {
            return;
        }

        if (_frameTimer.IsPause)
        {
            return;
        }

        int curFrame = _frameTimer.CurrentCount;
        _currentReplayData.Execute(curFrame);
    }
}
