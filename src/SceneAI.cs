/*
 * Parses a stage's JSON into a scene name, story id lists and two lists of wave spawn entries, and
 * counts the expected monsters per wave and in total through TollgateAI. It also owns the scene
 * state machine: Begin puts it into INIT and later ENTER, Update and CloseUpdate forward each
 * frame to it, and GetNextMonsterWaveID reads its state. ParseData fills the lists that the rest
 * of the class reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using ZendaVo.Util;

/// <summary>
/// One spawn entry from the stage JSON, filled by LitJson, which matches JSON keys to these field
/// names.
/// </summary>
public class MonsterWaveCreateInfo
{
    public int WaveId = 0;
    public int CreateType;	// 刷怪类型 1预刷 2按时间刷 3血量百分比刷 4后续Wave刷新完刷
    public string CreateParam;	//刷怪类型的参数
}

public class SceneAI
{
    public string m_strSceneName = string.Empty;    // 场景名称
    public SceneType mSceneType;
    public List<MonsterWaveCreateInfo> mInitCreateInfoList = new List<MonsterWaveCreateInfo>(0);        // 初始刷怪信息
    public List<MonsterWaveCreateInfo> mBattleCreateInfoList = new List<MonsterWaveCreateInfo>(0);        // 场景AI刷怪信息列表
	
	public List<int> mStartStoryIDList = new List<int> (0);
	public List<int> mEndStoryIDList = new List<int> (0);


    /// <summary>
    /// Assigned only in the constructor, so it stays the same machine for the life of this object.
    /// </summary>
    FSMScene _sceneFSM;

    public float m_fFightTime;
	public int m_iEnterMonsterNum = 0;		// 抵达终点的怪物数量
	public int m_iTotalMonsterNum = 0;		// 总怪物的数量

	/// <summary>
	/// Maps each wave id from both spawn lists to its monster count; a wave id listed twice keeps
	/// the value from its last entry.
	/// </summary>
	public Dictionary<int, int> mWaveMonsterNumDict = new Dictionary<int, int>();


    public SceneAI ()
    {
        _sceneFSM = new FSMScene(this);
    }

    public void ParseData(JsonData data)
    {
        mSceneType = (SceneType)(int)data["StageType"];
		string strsceneName = (string)(data ["SceneName"]);
		string[] sceneNameArray = strsceneName.Split (','); 

		// A single name is used as it is. A list of eight is read as one name per chapter, so
		// chapter 3 picks the third entry. Any other count leaves the name as it was, and the
		// check below replaces an empty name with the default.
		if (sceneNameArray.Length == 1) 
		{
			m_strSceneName = sceneNameArray [0];
		}
		else if (sceneNameArray.Length == 8) 
		{
			m_strSceneName = sceneNameArray[TollgateAI.sm_iChapterID - 1];
		}
        if (string.IsNullOrEmpty(m_strSceneName))
        {
            Debuger.LogError("关卡场景名字解析出错，使用默认场景。");
            m_strSceneName = "Map_1_0";
        }
		// Movie stages stop here, so their story lists, spawn lists and monster counts keep their
		// starting values.
		if (mSceneType == SceneType.Movie)
		{
			return;
		}
		JsonData unitData = data ["StageInfo"];
		JsonData initInfo = unitData ["InitInfo"];
		JsonData startStory = unitData["StartStory"];
		JsonData battleInfo = unitData["BattleInfo"];
		JsonData endStory = unitData["EndStory"];

        mInitCreateInfoList = JsonMapper.ToObject<List<MonsterWaveCreateInfo>>(initInfo.ToJson());
		// Each comma-separated id must be an integer or int.Parse throws; zero and negative ids
		// are skipped, so a value of "0" adds nothing to the list.
		string[] startStoryArray = ((string)startStory).Split (',');
		for (int i = 0; i < startStoryArray.Length; i++) 
		{
			int storyID = int.Parse (startStoryArray [i]);
			if (storyID > 0) 
			{
				mStartStoryIDList.Add (int.Parse (startStoryArray [i]));
			}
		}
        mBattleCreateInfoList = JsonMapper.ToObject<List<MonsterWaveCreateInfo>>(battleInfo.ToJson());
		string[] endStoryArray = ((string)endStory).Split (',');
		for (int i = 0; i < endStoryArray.Length; i++) 
		{
			int storyID = int.Parse (endStoryArray [i]);
			if (storyID > 0) 
			{
				mEndStoryIDList.Add (storyID);
			}
		}

        // In PVP both counters start at the number of roles, and stay 0 when there is no role
        // list. Otherwise the total is the sum over every initial and battle wave: waves of 5 and
        // 3 monsters give 8.
        if (TollgateAI.sm_iPVP == 1)
        {
            if (TollgateAI.sm_lRoles != null)
            {
                m_iEnterMonsterNum = TollgateAI.sm_lRoles.Count;
                m_iTotalMonsterNum = TollgateAI.sm_lRoles.Count;

            }
        }
        else
        {
            for (int i = 0; i < mInitCreateInfoList.Count; i++)
            {
                int waveMonsterNum = TollgateAI.Instance.GetMonsterNum(mInitCreateInfoList[i].WaveId);
                m_iTotalMonsterNum += waveMonsterNum;
            }

            for (int i = 0; i < mBattleCreateInfoList.Count; i++)
            {
                m_iTotalMonsterNum += TollgateAI.Instance.GetMonsterNum(mBattleCreateInfoList[i].WaveId);
            }
        }

		for (int i = 0; i < mInitCreateInfoList.Count; i++) 
		{
			mWaveMonsterNumDict[mInitCreateInfoList[i].WaveId] = TollgateAI.Instance.GetMonsterNum(mInitCreateInfoList[i].WaveId);
		}

		for (int i = 0; i < mBattleCreateInfoList.Count; i++) 
		{
			mWaveMonsterNumDict[mBattleCreateInfoList[i].WaveId] = TollgateAI.Instance.GetMonsterNum(mBattleCreateInfoList[i].WaveId);
		}

    }

    public void Begin()
    {
		if(_sceneFSM != null)
			_sceneFSM.init (); 
		
		ChangeState (FSMScene.StateEnum.INIT);
        // The ENTER change runs later from the timer, so the begin event and the wave launch below
        // happen while still in INIT. The timer runs on the game's time, as the replay counts its
        // frames from INIT.
        vp_Timer.In(0.5f, () =>
        {
            ChangeState (FSMScene.StateEnum.ENTER);
        });

        EventDispatcher.TriggerEvent(Events.SceneEvents.SceneAIBegin);

        // PVP hunting stages start no monster waves here.
        if (TollgateAI.Instance.mTollgateType != TollgateType.PVPHunting)
        {
            MonsterWaveCreator.Instance.Launch();
        }
        bsBattleItemBuilder battleItem = bsBattleItemBuilder.inst;
    }

    public void ChangeState(FSMScene.StateEnum stateID, params object[] param)
    {
        _sceneFSM.ChangeState((int)stateID, param);
    }

    public int GetCurrentStateID()
    {
        // Returns 0 until the machine exists and has a current state.
        if (_sceneFSM == null)
        {
            return 0;
        }
        if (_sceneFSM.GetCurrentState() == null)
        {
            return 0;
        }
        return _sceneFSM.GetCurrentState().StateID;
    }

	/// <summary>
	/// Outside FIGHT, or with no battle waves, this returns 0. Otherwise it returns the battle
	/// wave with the smallest CreateParam, and on a tie the first one wins.
	/// </summary>
	public int GetNextMonsterWaveID()
	{
		if (_sceneFSM.GetCurrentState ().StateID == (int)FSMScene.StateEnum.FIGHT) 
		{
			// The starting minimum acts as a ceiling: a wave whose CreateParam is 999999 or more
			// is never picked, and if every wave is like that, 0 is returned. For params "5", "3"
			// and "3" this picks index 1.
			float fMinTime = 999999; 
			int iMin = -1;
			for (int i = 0; i < mBattleCreateInfoList.Count; i++) 
			{
				// Parsing with the invariant culture makes "1.5" read the same under every locale;
				// a non-numeric CreateParam throws.
				float fTime = float.Parse (mBattleCreateInfoList [i].CreateParam, System.Globalization.CultureInfo.InvariantCulture);  
				if (fTime < fMinTime) 
				{
					fMinTime = fTime;
					iMin = i;
				}
			}

			if (iMin == -1) 
			{
				return 0;
			}

			return mBattleCreateInfoList [iMin].WaveId;
		} 
		return 0;
	}

    public void Update()
    {
        if (_sceneFSM != null)
        {
            _sceneFSM.Update();
        }
    }

    public void CloseUpdate()
    {
        if (_sceneFSM != null)
        {
            _sceneFSM.CloseUpdate();
        }
    }
}
