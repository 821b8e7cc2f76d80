/*
 * Runs one battle from staging to result report, as a MonoBehaviour singleton. Static fields set
 * before loading carry the stage type, IDs, item and rosters. Awake picks an ITollgate handler by
 * stage type. OnLevelWasLoaded then reacts to each level by name: staging levels parse the stage
 * script, build camps, the virtual role and skills, and load a map; map levels start the current
 * SceneAI. Role events move the scene FSM and count partners until a death ends the fight.
 * NewGameOver, GameOver and SendGameOverMessage report the outcome to the server once per battle.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ZendaVo.Util;
using Events;
using System.Collections;
using AssetCacheMgr;
using LitJson;

/// <summary>
/// 战斗管理类，各种数据的初始化和战斗结束统计
/// 还有GAMEOVER 中显示统计数据
/// </summary>
public class TollgateAI : MonoBehaviour
{
    /// <summary>
    /// 关卡类型
    /// </summary>
    public static int sm_iType = -1; // TollgateType
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Instance is null before the object wakes and after
    /// it is destroyed.
    /// </summary>
    static TollgateAI _instance;
    public static TollgateAI Instance { get { return _instance; } }

    public static int sm_iDanLevel = -1;  // 竞技场匹配的段数 
    /// <summary>
    /// 章节ID
    /// </summary>
    public static int sm_iChapterID;
    /// <summary>
    /// 关卡ID
    /// </summary>
    public static int sm_iTollgateID;
    /// <summary>
    ///  难度ID，杂用
    /// </summary>
    public static int sm_iDifficulty;
    /// <summary>
    /// pvp标志  1是pvp
    /// </summary>
    public static int sm_iPVP;
    /// <summary>
    ///  战斗道具ID
    /// </summary>
    public static int sm_iBattleItemId;
    /// <summary>
    ///  好友ID
    /// </summary>
    public static int sm_iFriendId;
    /// <summary>
    /// 好友英雄ID
    /// </summary>
    public static int sm_iFriendHeroId;
    /// <summary>
    ///  辅助英雄ID
    /// </summary>
    public static int sm_iAuxlibaryHeroId;
    /// <summary>
    /// 战斗传人的英雄数据（8个）
    /// </summary>
    public static List<bsRoleRunData> sm_lMyRoles;
    /// <summary>
    /// 战斗对方角色数据（8个）
    /// </summary>
    public static List<bsRoleRunData> sm_lRoles;

    /// <summary>
    /// 活动类型关卡参数
    /// </summary>
    public static bsMapActivityChapterData sm_activityData;
    /// <summary>
    /// 战斗塔ID
    /// </summary>
    public static int sm_iTowerID = 2000000;//战斗塔ID
    /// <summary>
    /// 战斗塔等级
    /// </summary>
    public static int sm_iTowerLevel = 1;//战斗塔等级
    /// <summary>
    ///  赢的次数（4场胜2）
    /// </summary>
    public static int sm_iWinNumber;
    /// <summary>
    /// pvp类型 0匹配PVP 1竞技PVP
    /// </summary>
    public static int sm_iPVPType = 1;
    /// <summary>
    /// 矿场入口ID
    /// </summary>
    public static int sm_iMineDoorId;
    /// <summary>
    /// BOSSID
    /// </summary>
    public static int sm_iBossRoleID = 0; // bossID
    /// <summary>
    /// bossCell 开启时间
    /// </summary>
    public float m_iWaitSceneTime = 0;  // 场景计时器
    /// <summary>
    /// 爬塔怪物的等级
    /// </summary>
    public static int sm_iClimbMonsterLv = 1; // 爬塔怪物到达的强度
    public int m_iCategory = 0;  // 场景seq 类型 0 为线性顺序  1 为并列随机
    /// <summary>
    /// 关卡类型
    /// </summary>
    public TollgateType mTollgateType;
    /// <summary>
    /// 当前场景的指针
    /// </summary>
    public int m_iCurrentSceneIndex = 0;
    /// <summary>
    /// 场景顺序
    /// </summary>
    public List<int> mSceneSequenceList = new List<int>(0);
    /// <summary>
    /// 关卡等级压制 - 生命
    /// </summary>
    public int m_iTollgateLifeIntensity = 100;
    /// <summary>
    /// 关卡攻击压制 - 攻击
    /// </summary>
    public int m_iTollgateAttackIntensity = 100;
    /// <summary>
    /// 关卡场景列表 
    /// </summary>
    public List<SceneAI> mSceneAIList = new List<SceneAI>(0);
    /// <summary>
    /// 关卡怪物列表
    /// </summary>
    public List<MonsterWaveInfo> mMonsterWaveInfoList = new List<MonsterWaveInfo>(0);
    /// <summary>
    /// 英雄出生点位列表
    /// </summary>
    public List<BornPosition> mBornPositionList = new List<BornPosition>(0);
    /// <summary>
    /// 关卡技能ID列表
    /// </summary>
    public List<int> mTollgateSkillIDList = new List<int>(0);
    /// <summary>
    /// 技能列表
    /// </summary>
    public List<SkillBase> mTollgateSkillList = new List<SkillBase>(0);
    /// <summary>
    /// 当前场景AI
    /// </summary>
    public SceneAI mCurrentSceneAI;
    /// <summary>
    /// 音乐名
    /// </summary>
    public string m_strMusicName = string.Empty;
    /// <summary>
    /// 限时时间限制
    /// </summary>
    public int m_iLimitTime;
    /// <summary>
    /// 使用道具技能
    /// </summary>
    public SkillBase mPropSkill;
    /// <summary>
    ///伙伴----自己人 的阵营
    /// </summary>
    public Camp mPartnerCamp;
    /// <summary>
    /// 敌方阵营
    /// </summary>
    public Camp mEnemyCamp;
    /// <summary>
    /// 虚拟人物
    /// </summary>
    public RoleLogic mVirtualRole;
    /// <summary>
    /// 当前角色人数
    /// </summary>
    int _iCurrentPartnerNum;
    /// <summary>
    /// 道具个数
    /// </summary>
    public int m_iTotalPropNum;
    /// <summary>
    /// 使用道具个数
    /// </summary>
    public int m_iUsedPropNum;
    /// <summary>
    /// 战斗时间
    /// </summary>
    public float m_fUsedTime;
    /// <summary>
    /// 准备特写时间
    /// </summary>
    public static float ReadyGoTime;
    /// <summary>
    /// 准备特写显示时间
    /// </summary>
    public float m_ReadyGoAge = 0;
    /// <summary>
    /// 关卡是否已经通过
    /// </summary>
    public bool m_bIsTollgatePassed;

    /// <summary>
    /// Chosen in Awake from the stage type. GotoNextScene and GotoCurScene reset its dead-enemy
    /// count. ProcessRoleDead asks it whether an enemy death ends the fight, and stores its nonzero
    /// answer in _processIsEnding.
    /// </summary>
    public ITollgate mTollgateHandle;

    /// <summary>
    /// Set to true, with an age of 3, by the all-partners-dead branch of ProcessRoleDead, and
    /// cleared again in Awake.
    /// </summary>
    public bool pubFailed = false;//战败
    public float pubFailedAge = 0;//战败年龄

    /// <summary>
    /// Counts roles that finished their entry walk in the ENTER state; reset to 0 for each scene.
    /// OnMoveComplete compares it with _iCurrentPartnerNum. _processIsEnding is 0 while fighting
    /// and positive once an ending has begun; Awake and each level load reset it.
    /// </summary>
    int _iEnterRoleNum;         // 进入战场人数 
    int _processIsEnding = 0;   // 战斗表现进行中的结束标识

    /// <summary>
    /// These three battle-item values are decoded from the script's MapInfo.PotionDrop in
    /// GetSceneDataAndAnalyze; see the worked example there.
    /// </summary>
    public float battleItemPrc;
    public float battleItemMode1_prcHealth;
    /// <summary>
    /// Own roster for this battle. BeforeGame rebuilds it from sm_lMyRoles and TestBeforeGame from
    /// the test panel. Its count seeds _iCurrentPartnerNum.
    /// </summary>
    public List<bsRoleRunData> mRoleRunDataList = new List<bsRoleRunData>(0);
    public int battleItemMode;
    public bool mCloseUpdate;

    void Awake()
    {
        _instance = this;
        // sm_iType must be set before this object wakes. The default -1, and any type not tested
        // below (such as Normal, NormalActivity, MiningAreaActivity or ClimbTower), falls to
        // NormalTollgate.
        mTollgateType = (TollgateType)sm_iType;
        if (mTollgateType == TollgateType.Boss || mTollgateType == TollgateType.BossActivity)
        {
            mTollgateHandle = new global::BossTollgate();
        }
        else if (mTollgateType == TollgateType.BattleField)
        {
            mTollgateHandle = new global::BattleTollgate();
        }
        else if (mTollgateType == TollgateType.MiningArea)
        {
            mTollgateHandle = new global::MineTollgate();
        }
        else if (mTollgateType == TollgateType.PVP)
        {
            mTollgateHandle = new global::PVPTollgate();
        }
        else if (mTollgateType == TollgateType.Test)
        {
            mTollgateHandle = new global::TestTollgate();
        }
        else if (mTollgateType == TollgateType.PVPHunting)
        {
            mTollgateHandle = new global::PVPHuntingTollgate();
        }
        else
        {
            mTollgateHandle = new global::NormalTollgate();
        }
        pubFailed = false;
        pubFailedAge = 0f;
        _processIsEnding = 0;
        m_ReadyGoAge = 0;
        // PlayerPrefs outlive the scene and the session, so a 1 left by an earlier battle would
        // otherwise block SendGameOverMessage for this one.
        PlayerPrefs.SetInt("IsSendGameOver", 0);
    }

	void Start()
    {
        // The five listeners added here are removed together by RemoveAllListeners, which
        // OnDestroy and ContinueGuideScene call.
        EventDispatcher.AddEventListener<RoleLogic>(RoleEvents.MoveComplete, new System.Action<RoleLogic>(OnMoveComplete));
        EventDispatcher.AddEventListener<RoleLogic>(RoleEvents.RoleCreated, new System.Action<RoleLogic>(OnRoleCreated));
        EventDispatcher.AddEventListener<RoleLogic>(RoleEvents.RoleDead, new System.Action<RoleLogic>(OnRoleDead));
        EventDispatcher.AddEventListener<RoleLogic>(RoleEvents.EnterBattleField, new System.Action<RoleLogic>(OnEnterBattleField));
        EventDispatcher.AddEventListener(SkillEvents.UsePropSkill, OnUsePropSkill);
        m_iUsedPropNum = 0;
        m_fUsedTime = 0;
        // PVP and PVPHunting set up neither the cover UI nor the prop count here.
        if (Instance.mTollgateType == TollgateType.PVP || Instance.mTollgateType == TollgateType.PVPHunting)
        {
        }
        else
        {
            if (!SystemSwitch.IsTestMode)
        	{
            	SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCover,new object[]{m_iLimitTime});
                SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverStopCD, null);
                SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverSetActive, new object[] { false, false});
				
            	// The prop count is read only when the player's item dictionary holds the battle
            	// item. Otherwise m_iTotalPropNum keeps its current value, which is 0 on a new
            	// object.
            	if (gameServerLinker.Ins.curPlayerInfo.role_item.ContainsKey(sm_iBattleItemId))
            	{
                	m_iTotalPropNum = gameServerLinker.Ins.curPlayerInfo.role_item[sm_iBattleItemId];
					LinkObject.SRFC("PropNumber","ShowPropNumber",new object[]{m_iTotalPropNum});
            	}
        	}
        }
	}
	
	void OnDestroy()
    {
        RemoveAllListeners();
        // The database connection is closed here only in test mode.
        if (DbReaderMgr.Inst.theDB != null && SystemSwitch.IsTestMode)
        {
            DbReaderMgr.Inst.theDB.CloseSqlConnection();
        }
        _instance = null;
	}

    public bool isInReadyGoTime()
    {
         // Outside the two PVP types this returns false. In PVP it stays true while the ready-go
         // age is below ReadyGoTime, or while either side's begin-action counter is still under 2.
         if ((this.mTollgateType == TollgateType.PVP || this.mTollgateType == TollgateType.PVPHunting) && (m_ReadyGoAge < ReadyGoTime || PVPManager.Instance.m_MyBeginActionOver < 2 || PVPManager.Instance.m_OpponentBeginActionOver < 2))
        {
            return true; 
        }
        return false;
    }

    public void DoUpdate()
    {
        // Time comes from GameDriver rather than a Unity Update. m_fUsedTime is later sent to the
        // server truncated to whole seconds, so 37.9 becomes 37.
        m_ReadyGoAge += GameDriver.Instance.deltaTime;
        m_fUsedTime += GameDriver.Instance.deltaTime;
        if (mVirtualRole != null)
        {
            mVirtualRole.DoUpdate();
            // The opponent's virtual role is advanced only in PVP types, and only inside the check
            // that this side's virtual role exists.
            if (this.mTollgateType == TollgateType.PVP || this.mTollgateType == TollgateType.PVPHunting)
            {
                if (PVPManager.Instance.mOpponentVirtualRole != null)
                {
                    PVPManager.Instance.mOpponentVirtualRole.DoUpdate();
                }
            }
        }

        if (mCurrentSceneAI != null)
        {
            mCurrentSceneAI.Update();
        }
    }

    public int getProcessIsEnding() { return _processIsEnding;}
    public void setProcessIsEnding(int e)
    {
        // FightOver fires on every call, even when the value is unchanged or is 0.
        _processIsEnding = e;
		EventDispatcher.TriggerEvent(SceneEvents.FightOver);
    }

    public Vector3 getBattleMapPosition(int idx)
    {
        string str = String.Empty;
        // Find returns null when no born position has this id, so idx must be one of the ids
        // loaded from the born-position config.
        str = mBornPositionList.Find((BornPosition data) => { return data.id == idx; }).po;
        Vector3 pos = Vector3.zero;
        if (!string.IsNullOrEmpty(str))
        {
            // The stored string is "x,y,z", parsed with the invariant culture so a dot is always
            // the decimal point; for example "1.5,0,-3" gives (1.5, 0, -3). An empty string leaves
            // Vector3.zero.
            string[] temp = str.Split(',');
            pos.x=float.Parse(temp[0], System.Globalization.CultureInfo.InvariantCulture);
            pos.y = float.Parse(temp[1], System.Globalization.CultureInfo.InvariantCulture);
            pos.z = float.Parse(temp[2], System.Globalization.CultureInfo.InvariantCulture);
        }
        return pos;
    }

    void OnLevelWasLoaded(int level)
    {
        // Any ending flag from a previous level is cleared before the new level is handled.
        _processIsEnding = 0;
        // The guide flow forces test mode and then loads Map_0_0, which builds the virtual role
        // and goes on with the guide; Map_0_0 is not entered again as a stage's map below.
        if (Application.loadedLevelName == "GuideBeforeScene")
        {
            LinkObject.SRFC(RFCGroup.UIHide);
            CreateCamp();
            RoleCreator.Instance.CreatePartnerRoleListParent();
            SystemSwitch.IsTestMode = true;
            mCurrentSceneAI = new SceneAI();
            // Loading Map_0_0 is deferred through a timer instead of being started inside this
            // load callback.
            ZendaVo.Util.TimerHeap.AddTimer(100, 0, () =>
            {
                Application.LoadLevel("Map_0_0");
            });
        }
        // This check is joined by else-if to the branches below, so Map_0_0 never reaches the
        // generic "Map" branch. Its virtual role uses a fixed level of 50 instead of the account
        // level.
        if (Application.loadedLevelName == "Map_0_0")
        {
            bsRoleRunData vRoleData = bsRoleRunData.createRoleRunData(1000000, 50, 1, string.Empty);
            if (vRoleData == null)
            {
                Debuger.LogError("没有找到虚拟人物配置！");
                return;
            }
            mVirtualRole = RoleCreator.Instance.CreateVirtualRole(vRoleData, mPartnerCamp);
            mVirtualRole.SetForceClose(true);
            mVirtualRole.CloseFSM(true);
            ContinueGuideScene();
        }

		else if (Application.loadedLevelName == "TestBeforeGame")
        {
            // These two calls only reference the two singletons before config is read; their
            // return values are discarded.
            DbReaderMgr.Inst.ToString();
            bsDataTempletPool.Inst.ToString();
            // Config 3 holds JSON with a "points" array, which is turned into the born-position
            // list used by getBattleMapPosition.
            string infoStr = bsConfigDB.Ins.getConfig(3).config;//出生点配置
            JsonData bornPosInfo = JsonMapper.ToObject(infoStr);
			mBornPositionList = JsonMapper.ToObject<List<BornPosition>>(bornPosInfo["points"].ToJson());
			for(int i=0;i<mBornPositionList.Count;i++)
			{
                Debuger.Log(mBornPositionList[i].id);
            }
            CreateCamp();
            RoleCreator.Instance.CreatePartnerRoleListParent();
            SystemSwitch.IsTestMode = true;
            mCurrentSceneAI = new SceneAI();
            Instance.mRoleRunDataList.Clear();
            for (int i = 0; i < Panel_BattleTest.Instance.mPartnerInfoList.Count; ++i)
            {
                // Each panel entry is a comma-separated int list. Its first three values are
                // passed as the role ID, level and star; entries that do not parse are skipped.
                int[] data = bsStrAnsy.strTrans_Dot_Int(Panel_BattleTest.Instance.mPartnerInfoList[i], ',');

                if (data != null)
                {
                    bsRoleRunData roleData = bsRoleRunData.createRoleRunData(data[0], data[1], data[2], string.Empty);

                    Instance.mRoleRunDataList.Add(roleData);
                }
            }

            _iCurrentPartnerNum = mRoleRunDataList.Count;
            // The enemy list is replaced, not appended to, so each test run starts from only the
            // panel's enemies.
            sm_lRoles = new List<bsRoleRunData>();
            
			for (int i = 0; i < Panel_BattleTest.Instance.mEnemyInfoList.Count; ++i)
            {
                int[] data = bsStrAnsy.strTrans_Dot_Int(Panel_BattleTest.Instance.mEnemyInfoList[i], ',');

                if (data != null)
                {
                    bsRoleRunData roleData = bsRoleRunData.createRoleRunData(data[0], data[1], data[2], string.Empty);
                    sm_lRoles.Add(roleData);
                }
            }
            ZendaVo.Util.TimerHeap.AddTimer(100, 0, () =>
            {
                // Test battles always continue on the Map_1_4 level.
                Application.LoadLevel("Map_1_4");
            }
            );
        }
        else if (Application.loadedLevelName == "PVPBeforeGame")
        {
            DbReaderMgr.Inst.ToString();
            bsDataTempletPool.Inst.ToString();
            string infoStr = bsConfigDB.Ins.getConfig(3).config;//出生点配置
            JsonData bornPosInfo = JsonMapper.ToObject(infoStr);
			mBornPositionList = JsonMapper.ToObject<List<BornPosition>>(bornPosInfo["points"].ToJson());
			for(int i=0;i<mBornPositionList.Count;i++)
			{
				Debuger.Log(mBornPositionList[i].id);
			}
            CreateCamp();
            RoleCreator.Instance.CreatePartnerRoleListParent();
            // The SceneAI is created before ImportAndParseDBData. For PVPHunting that parse writes
            // every stage into mCurrentSceneAI instead of building a scene list.
            mCurrentSceneAI = new SceneAI();

            // The partner count comes from PVPManager's roster, not from sm_lMyRoles.
            _iCurrentPartnerNum = PVPManager.Instance.mMyRoleDataList.Count;
            bsMapStageData mapData = bsDataTempletPool.Inst.mapBattleStageDataTplList.Find(delegate(bsMapStageData abc) { return abc.id_od == sm_iTollgateID; }); ;
            if (mapData != null)
            {
                m_strMusicName = mapData.stageMusic_od;
            }

            ImportAndParseDBData();

            ZendaVo.Util.TimerHeap.AddTimer(100, 0, () =>
            {
                // Config 27 is a comma-separated list of level names; one is picked by
                // GameWorld.Range and loaded.
                string[] pvpBattleMapList = bsConfigDB.Ins.getConfig(27).config.Split(',');
                int randomIndex = GameWorld.Instance.Range(0, pvpBattleMapList.Length);

                Application.LoadLevel(pvpBattleMapList[randomIndex]);
            }
            );
        }
        else if (Application.loadedLevelName == "BeforeGame")
        {
            // The order matters. Parsing fills the tollgate skill ID list and the scene sequence.
            // Camps must exist before the virtual role, which is built in mPartnerCamp, and the
            // virtual role before any LoadSkill call.
            ImportAndParseDBData();
            CreateCamp();
            RoleCreator.Instance.CreatePartnerRoleListParent();
            if (this.mTollgateType != TollgateType.PVP && this.mTollgateType != TollgateType.PVPHunting)
            {
                CreateVirtualRole();
            }

            SystemSwitch.IsTestMode = false;
            // The prop skill is loaded only when the item ID is set and the player holds at least
            // one of it; if the item is missing from the item table, item is null and the access
            // on the next step throws. PVP binds it to its own virtual role when the fight starts.
            if (sm_iBattleItemId!=0 && this.mTollgateType != TollgateType.PVP && this.mTollgateType != TollgateType.PVPHunting)
            {
                bsItemData item = bsResourceAndItem.Ins.itemDataTplList.Find((bsItemData o) => { return o.id == sm_iBattleItemId; });
                if (gameServerLinker.Ins.curPlayerInfo.role_item.ContainsKey(sm_iBattleItemId))
                {
                    m_iTotalPropNum = gameServerLinker.Ins.curPlayerInfo.role_item[sm_iBattleItemId];
                }
                if (m_iTotalPropNum > 0)
                {
                    // LoadSkill uses mVirtualRole, made by CreateVirtualRole above.
                    mPropSkill = LoadSkill((int)item.using_param);
                    mPropSkill.mCoolDownAge = 0;
                    EventDispatcher.TriggerEvent<SkillBase>(SkillEvents.PropSkillLoaded, mPropSkill);
                }
            }

            // Every ID taken from the script's SkillId field is loaded onto the virtual role and
            // kept in mTollgateSkillList.
            for (int i = 0; i < mTollgateSkillIDList.Count; i++)
            {
                SkillBase sBase = LoadSkill(mTollgateSkillIDList[i]);
                mTollgateSkillList.Add(sBase);
            }

            mRoleRunDataList.Clear();
            // Null entries in sm_lMyRoles are skipped, so _iCurrentPartnerNum counts only filled
            // slots.
            for(int i=0;i<sm_lMyRoles.Count;i++)
            {
                if(sm_lMyRoles[i]!=null)
                {
                    mRoleRunDataList.Add(sm_lMyRoles[i]);
                } 
            }
            _iCurrentPartnerNum = mRoleRunDataList.Count;
			
            StateSceneBossFeature.Prepare(sm_iTollgateID);
            // m_iCurrentSceneIndex is still 0 here, so this call loads the first entry of the
            // scene sequence.
            Instance.GotoNextScene();


        }
        else if (Application.loadedLevelName.IndexOf("Map") != -1)
        {
            // Any other level name containing "Map" lands here. When the boss feature is prepared,
            // the scene FSM goes to BOSSFEATURE and the setup below is skipped.
            if (StateSceneBossFeature.bEnable)
            {
                Instance.mCurrentSceneAI.ChangeState(FSMScene.StateEnum.BOSSFEATURE);
            }
            else
            {
                // 角色创建器 

                GameDriver.BuildDriver();
                Panel_Mask.Instance.FadeOut(null);
                Camera.main.enabled = true;


                EasyTouch.instance.easyTouchCamera = Camera.main;
                Camera.main.gameObject.SetLayer(LayerMask.NameToLayer("Explorer"));
                BattleNumberMgr.inst.LoadNumberTexture();
                RoleCreator.Instance.CreateEnemyRoleListParent();

                // This begins mCurrentSceneAI, which GotoNextScene or GotoCurScene chose before
                // the load.
                Instance.EnterScene();
                ScreenAdapter.Instance.Start();
                // Music plays only when AppInst exists and a music name was read from the stage
                // data.
                if (AppInst.Instance != null && !string.IsNullOrEmpty(Instance.m_strMusicName))
                {
                    AudioMgr.Instance.d2BGMPlay(Instance.m_strMusicName);
                }
                if (this.mTollgateType == TollgateType.PVP || this.mTollgateType == TollgateType.PVPHunting)
                {
                    // In PVP the driver is stopped and the start request is sent for sm_iPVPType 1
                    // or 2. Any other value sends no start request.
                    GameDriver.Instance.StopDriver();
                    if (sm_iPVPType == 1)
                    {
                        TcpManager.instance().DoAskPVPBattleGoGoGo();
                    }
                    else if (sm_iPVPType == 2)
                    {
                        TcpManager.instance().DoAskRankPVPBattleGoGoGo();
                    }
                    vp_Timer.In(0.3f, delegate()
                    {
                        SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameStreamer, new object[] { string.Empty , 2 });
                    });
                }
            }
        }
    }

    // 继续引导新手剧情
    public void ContinueGuideScene()
    {
        // This runs after the guide's virtual role is built. It cancels all vp_Timer callbacks and
        // removes this object's event listeners, so the guide plays without the battle handlers
        // for movement, death and props.
        EasyTouch.instance.easyTouchCamera = Camera.main;
        Camera.main.gameObject.SetLayer(LayerMask.NameToLayer("Explorer"));
        BattleNumberMgr.inst.LoadNumberTexture();
        RoleCreator.Instance.CreateEnemyRoleListParent();

        vp_Timer.CancelAll();
        TouchControl.Instance.CloseTouch();
        Instance.RemoveAllListeners();
        SystemSwitch.IsDamageOpen = false;

        ScreenAdapter.Instance.Start();
        AudioMgr.Instance.d2BGMPlay("BGM_Chapter8_B");
        GameDriver.BuildDriver();
        GuideManager.Instance.GotoStep(GuideStep.Step1);
    }

    public void GotoNextScene()
    {
        // World data is cleared before moving on; GotoCurScene does not do this.
        GameWorld.Instance.CleanData();
        _iEnterRoleNum = 0;
        mTollgateHandle.ResetDeadEnemyNum();
        LinkObject.SRFC(RFCGroup.UIReset);
        if (m_iCurrentSceneIndex > 0)
        {
            UIManager.Instance.gameObject.SetActive(false);
        }
        // The index is 1-based once incremented. The sequence holds 1-based positions in
        // mSceneAIList. For example, a sequence of 2,1 makes the first call use mSceneAIList[1]
        // and the second mSceneAIList[0].
        m_iCurrentSceneIndex++;
        if (m_iCurrentSceneIndex > mSceneSequenceList.Count)
        {
            // Past the end, the index stays incremented and nothing loads.
            Debuger.LogError(string.Format("已经是最后一个场景了，无法进入下一个场景,{0},{1}", m_iCurrentSceneIndex, mSceneSequenceList.Count));
            return;
        }
        int sceneIndex = mSceneSequenceList[m_iCurrentSceneIndex - 1];
        mCurrentSceneAI = mSceneAIList[sceneIndex - 1];


        Application.LoadLevel(mCurrentSceneAI.m_strSceneName);

        UIManager.Instance.gameObject.SetActive(true);
    }

    public void GotoCurScene()
    {
        // This reloads the current sequence entry without advancing. It needs GotoNextScene to
        // have run at least once, so that m_iCurrentSceneIndex is at least 1.
        _iEnterRoleNum = 0;
        mTollgateHandle.ResetDeadEnemyNum();
        LinkObject.SRFC(RFCGroup.UIReset);
        if (m_iCurrentSceneIndex > mSceneSequenceList.Count)
        {
            Debuger.LogError("已经是最后一个场景了，无法进入下一个场景");
            return;
        }
        int sceneIndex = mSceneSequenceList[m_iCurrentSceneIndex - 1];
        mCurrentSceneAI = mSceneAIList[sceneIndex - 1];
        Application.LoadLevel(mCurrentSceneAI.m_strSceneName);
    }

    /// <summary>
    /// 设置所有怪物数量
    /// </summary>
    /// <param name="waveID">Wave I.</param>
    public int GetMonsterNum(int waveID)
    {
        // A wave ID not in the list gives 0.
        MonsterWaveInfo mMonsterWaveInfo = mMonsterWaveInfoList.Find((MonsterWaveInfo data) => { return data.WaveId == waveID; });
        if (mMonsterWaveInfo == null)
        {
            return 0;
        }
        int tmpCount = 0;
        for (int j = 0; j < mMonsterWaveInfo.RoleList.Count; ++j)
        {
            // The check depends only on the wave, so a wave with CampState 2 adds nothing. For any
            // other wave with amounts 3 and 2, the result is 5.
            if (mMonsterWaveInfo.CampState != 2)//玩家出生点战斗中需要做单独处理
            {
                tmpCount += mMonsterWaveInfo.RoleList[j].Amount;
            }

        }
        return tmpCount;
    }

    public void EnterScene()
    {
        // mCurrentSceneAI must already be set by GotoNextScene or GotoCurScene.
        mCurrentSceneAI.Begin();
    }

    /// <summary>
    /// 剧情结束后调用该接口
    /// </summary>
    public void StoryOver()
    {
        // The end of the opening story starts the fight. The end of the closing story reports a
        // victory with token 1. In any other state only an error is logged.
        if (Instance.mCurrentSceneAI.GetCurrentStateID() == (int)FSMScene.StateEnum.STARTSTORY)
        {
            mCurrentSceneAI.ChangeState(FSMScene.StateEnum.FIGHT);
        }
        else if (Instance.mCurrentSceneAI.GetCurrentStateID() == (int)FSMScene.StateEnum.ENDSTORY)
        {
            NewGameOver(1);
        }
        else
        {
            Debuger.LogError("在不正确的场景阶段调用了StoryOver(): " + (FSMScene.StateEnum)Instance.mCurrentSceneAI.GetCurrentStateID());
        }
    }

    void LoadPropSkill()
    {
    }

    #region events---------------
    /// <summary>
    /// 当角色完成移动后
    /// </summary>
    /// <param name="role"></param>
    void OnMoveComplete(RoleLogic role)
    {
        // Arrivals count only during the scene's ENTER state. Each arriving role is stopped and
        // set idle until everyone is in.
        if (mCurrentSceneAI.GetCurrentStateID() == (int)FSMScene.StateEnum.ENTER)
        {
            role.CloseAI();
            role.ChangeState(FSMRole.StateEnum.IDLE);
            _iEnterRoleNum++;
            // _iCurrentPartnerNum drops when partners die in OnRoleDead, so the threshold follows
            // the living roster.
            if (_iEnterRoleNum >= _iCurrentPartnerNum)
            {
                if (this.mTollgateType == TollgateType.PVP || this.mTollgateType == TollgateType.PVPHunting)
                {
                    TcpManager.instance().DoAskPVPBattleGoGoGo();
                }
                else
                {
                    // The opening story plays only when the scene lists story IDs and
                    // ImportAndParseDBData found the stage not yet passed. Otherwise the fight
                    // starts at once.
                    if (mCurrentSceneAI.mStartStoryIDList.Count > 0 && !m_bIsTollgatePassed)
                    {
                        mCurrentSceneAI.ChangeState(FSMScene.StateEnum.STARTSTORY);
                    }
                    else
                    {
                        mCurrentSceneAI.ChangeState(FSMScene.StateEnum.FIGHT);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 角色创建后
    /// </summary>
    /// <param name="role"></param>
    void OnRoleCreated(RoleLogic role)
    {
        // Roles created mid-fight are held force-closed. A walk-in role outside the battle area is
        // pushed toward x = 50, keeping its y and z. OnEnterBattleField releases it.
        if (mCurrentSceneAI.GetCurrentStateID() == (int)FSMScene.StateEnum.FIGHT)
        {
            role.SetForceClose(true);
            if (!role.m_bIsInBattleArea && role.m_iEnterType == (int)RoleEnterType.WALK)
            {
                role.ChangeState(FSMRole.StateEnum.WALK, new object[] { "ForceMove", new Vector3(50, role.transform.position.y, role.transform.position.z) });
            }
        }
    }

    /// <summary>
    /// 角色死亡
    /// </summary>
    /// <param name="role"></param>
    void OnRoleDead(RoleLogic role)
    {
        // Once an ending has begun, deaths are ignored unless the scene is still in FIGHT.
        if (_processIsEnding > 0 && Instance.mCurrentSceneAI.GetCurrentStateID() != (int)(FSMScene.StateEnum.FIGHT))
        {
            return;
        }

        // Summoned allies do not reduce the partner count that OnMoveComplete compares against.
        if (role.IsFriend(RoleLogic.sm_MainRole))
        {
            if (!role.m_bIsSummonedRole)
            {
                _iCurrentPartnerNum--;
            }
        }

        StartCoroutine(ProcessRoleDead(role));
    }

    IEnumerator ProcessRoleDead(RoleLogic role)
    {
        // Handling waits until the end of the frame, so the checks below read role state as it
        // stands then.
        yield return new WaitForEndOfFrame();

        List<RoleLogic> roleList = GameWorld.Instance.RoleList;

        // A non-tower role that is still in the world list with a pending rpReborn value is
        // treated as reviving, and its death is not processed.
        Role_PVPTower pvpTower = role as Role_PVPTower;
        if(null == pvpTower)
        {
            for (int i = 0; i < roleList.Count; i++)
            {
                if (role == roleList[i] && roleList[i].mPropIO.GetAgeProp(RolePropID.rpReborn) > 0)
                {
                    yield break;
                }
            }
        }

        // The partners are all dead only if every one is dead and none has a rebirth pending. An
        // empty Partners dictionary also counts as all dead.
        bool isPartnerAllDead = true;
        foreach (KeyValuePair<int, RoleLogic> p in GameWorld.Instance.Partners)
        {
            if (!p.Value.IsRoleDead() || p.Value.mPropIO.GetAgeProp(RolePropID.rpReborn) > 0)
            {
                isPartnerAllDead = false;
            }
        }
        // 主公失败
        if (isPartnerAllDead && _processIsEnding < 1 && (this.mTollgateType != TollgateType.PVP) && (this.mTollgateType != TollgateType.PVPHunting))
        {
            _processIsEnding = 1;
            vp_Timer.CancelAll();
            EventDispatcher.TriggerEvent(SceneEvents.FightOver);
            pubFailed = true;
            pubFailedAge = 3f;
            UIManager.Instance.playLoading(false);
            TouchControl.Instance.CloseTouch();
            SystemSwitch.StopAccelerate(false);
            Scene3DUI.Instance.HideAll();
            TouchControl.Instance.HideAll();
            Panel_CastSkill.getInst().useSkillRole = null;
            Panel_CastSkill.getInst().netCastSkill = false;
            LinkObject.SRFC("Panel_CastSkill", "CancelCastSkill");
            SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverSetActive, new object[] { false, true });
            LinkObject.SRFC(RFCGroup.UIHide);
            GameWorld.Instance.showAllRoleHealth(false);
            UIManager.Instance.uiHideState = 2;
            yield break;
        }
        else if (_processIsEnding < 1)
        {
            // Otherwise the stage handler decides, for PVP too, whether this death ends the fight.
            // Any positive return stops the cooldown cover and raises FightOver.
            _processIsEnding = mTollgateHandle.ProcessEnemyDead(role);
            if (_processIsEnding > 0)
            {
                SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverStopCD, null);
                EventDispatcher.TriggerEvent(SceneEvents.FightOver);
            }
        }
    }

    void OnEnterBattleField(RoleLogic role)
    {
        // This undoes the force-close applied in OnRoleCreated, once the role reaches the
        // battlefield during FIGHT.
        if (mCurrentSceneAI.GetCurrentStateID() == (int)FSMScene.StateEnum.FIGHT)
        {
            role.m_bForceMoving = false;
            role.SetForceClose(false);
            role.OpenAI();
        }
    }

    void OnUsePropSkill()
    {
        // Uses beyond the held count are ignored.
        if (m_iTotalPropNum - m_iUsedPropNum <= 0)
        {
            return;
        }
        // The item ID and the new used count are saved to LocalDoc at once, and the UI shows what
        // remains. For example, with 3 held and 1 used, this use makes 2 used and shows 1.
        m_iUsedPropNum++;
        List<int> listBattleItem = new List<int>();
        listBattleItem.Add(sm_iBattleItemId);
        listBattleItem.Add(m_iUsedPropNum);
        LocalDoc.instance.SetInts(global::LocalDoc.enKey.usebattleItem, listBattleItem);
        LocalDoc.instance.save();
        LinkObject.SRFC("PropNumber", "ShowPropNumber", (object)(m_iTotalPropNum - m_iUsedPropNum));
    }

    public int getCurUsePropNum(){
        return m_iTotalPropNum - m_iUsedPropNum;
    }
    #endregion

    #region others-------------
    /// <summary>
    /// 创建阵营
    /// </summary>
    void CreateCamp()
    {
        // Camp 1 is ours and camp 2 the enemy. Each camp lists the other as Against and itself as
        // Alliance.
        mPartnerCamp = new Camp();
        mEnemyCamp = new Camp();
        mPartnerCamp.m_iCampID = 1;
        mEnemyCamp.m_iCampID = 2;
        CampRelation mAttackData = new CampRelation(1, CampState.Against);
        CampRelation mAttackDataPlayer = new CampRelation(2, CampState.Against);
        mPartnerCamp.mRelationList.Add(mAttackDataPlayer);
        mPartnerCamp.mRelationList.Add(new CampRelation(1, CampState.Alliance));
        mEnemyCamp.mRelationList.Add(mAttackData);
        mEnemyCamp.mRelationList.Add(new CampRelation(2, CampState.Alliance));
    }

    /// <summary>
    /// 创建虚拟人物 
    /// </summary>
    void CreateVirtualRole()
    {
        // The virtual role uses the account level. It is force-closed with its FSM shut, so it
        // carries skills without acting as a fighter. If its config is missing, mVirtualRole keeps
        // its current value.
        bsRoleRunData vRoleData = bsRoleRunData.createRoleRunData(1000000, gameServerLinker.Ins.curPlayerInfo.iAccLevel, 1, string.Empty);
        if (vRoleData == null)
        {
            Debuger.LogError("没有找到虚拟人物配置！");
            return;
        }
        mVirtualRole = RoleCreator.Instance.CreateVirtualRole(vRoleData, mPartnerCamp);
        mVirtualRole.SetForceClose(true);
        mVirtualRole.CloseFSM(true);
    }


    /// <summary>
    /// Unlike the private overload, this one builds the role in the given camp under the given
    /// name, returns it without storing it, and leaves its FSM open. It returns null if the config
    /// is missing.
    /// </summary>
    public RoleLogic CreateVirtualRole(Camp yourCamp, int accLevel, string roleName)
    {
        RoleLogic theRole = null;
        bsRoleRunData vRoleData = bsRoleRunData.createRoleRunData(1000000, accLevel, 1, roleName);
        if (vRoleData == null)
        {
            Debuger.LogError("没有找到虚拟人物配置！");
            return theRole;
        }

        theRole = RoleCreator.Instance.CreateVirtualRole(vRoleData, yourCamp);
        theRole.footMan.name = roleName;
        return theRole;
    }

    public void doPartnerSkillCDReduce()
    {
        foreach (KeyValuePair<int, RoleLogic> partner in GameWorld.Instance.Partners)
        {
            // Each partner's active-skill cooldown age drops by 5, but not below 0; for example 12
            // becomes 7 and 3 becomes 0.
            partner.Value.mActiveSkill.mCoolDownAge = Mathf.Max(partner.Value.mActiveSkill.mCoolDownAge - 5, 0);
        }
    }

    /// <summary>
    /// 设置对方主角技能
    /// </summary>
    /// <param name="vr"></param>
    public void setMyVirtualRoleSkill(RoleLogic vr)
    {
        // This works like the prop-skill step of the BeforeGame branch, but binds the skill to the
        // role passed in.
        if (sm_iBattleItemId!= 0)
        {
            bsItemData item = bsResourceAndItem.Ins.itemDataTplList.Find((bsItemData o) => { return o.id == sm_iBattleItemId; });
            if (gameServerLinker.Ins.curPlayerInfo.role_item.ContainsKey(sm_iBattleItemId))
            {
                m_iTotalPropNum = gameServerLinker.Ins.curPlayerInfo.role_item[sm_iBattleItemId];
            }
            if (m_iTotalPropNum > 0)
            {
                mPropSkill = bindPVPVirtualRoleSkill(vr, (int)item.using_param, true);
                LinkObject.SRFC("PropNumber", "ShowPropNumber", m_iTotalPropNum);
            }
        }
    }
    public SkillBase bindPVPVirtualRoleSkill(RoleLogic vr, int skillId, bool showOnUI)
    {
        // The result is placed in mPropSkill only while PropSkillLoaded fires, so listeners
        // reading mPropSkill see the new skill; the earlier value is then put back. The result is
        // null if the skill config is missing.
        SkillBase pSkillBackUp = mPropSkill;
        SkillBase pEnemySkill = null;
        pEnemySkill = LoadSkill(skillId, vr);
        if (pEnemySkill != null)
        {
            mPropSkill = pEnemySkill;
            pEnemySkill.mCoolDownAge = 0;
            if (showOnUI) EventDispatcher.TriggerEvent<SkillBase>(SkillEvents.PropSkillLoaded, pEnemySkill);
            mPropSkill = pSkillBackUp;
        }
        return pEnemySkill;
    }


    /// <summary>
    /// 导出数据，并且解析
    /// </summary>
    void ImportAndParseDBData()
    {
        string strScene = string.Empty;
        int scriptId = 0;

        string strTLP = string.Empty;

        // 根据场景脚本ID
        if (mTollgateType == TollgateType.Normal || mTollgateType == TollgateType.Boss)
        {
            bsMapStageData bsmds = bsDataTempletPool.Inst.mapStageDataTplList.Find(delegate(bsMapStageData abc) { return abc.id_od == sm_iTollgateID; });
            scriptId = bsmds.stageScriptId_d;
            strTLP = bsmds.gate_strongs;
            // gate_strongs holds "life,attack" percentages; for example "120,90" gives life 120
            // and attack 90. Any other count of parts logs an error and keeps the default of 100.
            string[] levels = strTLP.Split(',');
            if (levels.Length != 2)
            {
                Debuger.LogError("关卡强度数据格式不正确！");
            }
            else
            {
                m_iTollgateLifeIntensity = int.Parse(levels[0]);
                m_iTollgateAttackIntensity = int.Parse(levels[1]);
            }

            m_strMusicName = bsmds.stageMusic_od;
            if (bsMapInfoMgr.Ins.mapProcess.Count == 0)
            {
                m_bIsTollgatePassed = false;
            }
            else
			{
				bsMapProcessRunData bsmofd = bsMapInfoMgr.Ins.mapProcess.Find(delegate(bsMapProcessRunData o) { return o.chapterNumber == sm_iChapterID; });
				if (bsmofd == null)
				{
					Debuger.LogError("没有找到章节进度信息！");
					m_bIsTollgatePassed = false;
				}
				else
				{
					// The stage counts as passed when the chapter's progress has reached its
					// in-chapter order. For example, progress 5 against order 3 means passed.
					if (bsmofd.mapGameLevel1_proc >= bsmds.inChapterOrder_d)
						m_bIsTollgatePassed = true;
					else
						m_bIsTollgatePassed = false;
				}
			}
			
        }
        else if (mTollgateType == TollgateType.NormalActivity || mTollgateType == TollgateType.MiningArea || mTollgateType == TollgateType.BossActivity)
        {
            bsMapStageData bsmds = bsDataTempletPool.Inst.mapActStageDataTplList.Find(delegate(bsMapStageData abc) { return abc.id_od == sm_iTollgateID; });
            scriptId = bsmds.stageScriptId_d;
            strTLP = bsmds.gate_strongs;
            string[] levels = strTLP.Split(',');
            if (levels.Length != 2)
            {
                Debuger.LogError("关卡强度数据格式不正确！");
            }
            else
            {
                m_iTollgateLifeIntensity = int.Parse(levels[0]);
                m_iTollgateAttackIntensity = int.Parse(levels[1]);
            }
            m_strMusicName = bsmds.stageMusic_od;
        }
        else if (mTollgateType == TollgateType.MiningAreaActivity)
        {
            bsMapStageData bsmds = bsDataTempletPool.Inst.mineActStageDataTplList.Find(delegate(bsMapStageData abc) { return abc.id_od == sm_iTollgateID; });
            scriptId = bsmds.stageScriptId_d;
            strTLP = bsmds.gate_strongs;
            string[] levels = strTLP.Split(',');
            if (levels.Length != 2)
            {
                Debuger.LogError("关卡强度数据格式不正确！");
            }
            else
            {
                m_iTollgateLifeIntensity = int.Parse(levels[0]);
                m_iTollgateAttackIntensity = int.Parse(levels[1]);
            }
            m_strMusicName = bsmds.stageMusic_od;
        }
        else if (mTollgateType == TollgateType.BattleField)
        {
            // Battlefield stages set no intensities, so both keep 100.
            scriptId = bsIdBuildingMan.getBattleMapStageDataByInfo(sm_iTollgateID).stageScriptId_d;
            bsMapStageData bsmds = bsDataTempletPool.Inst.mapBattleStageDataTplList.Find(delegate(bsMapStageData abc) { return abc.id_od == sm_iTollgateID; });
            m_strMusicName = bsmds.stageMusic_od;
        }
        else if (mTollgateType == TollgateType.ClimbTower)
        {
            bsPataFloorData data = bsDataTempletPool.Inst.pataFloorTplList.Find(delegate(bsPataFloorData abc) { return abc.id == sm_iTollgateID; });
            scriptId = data.gatescript_id;
            strTLP = data.gate_strongs;
            string[] levels = strTLP.Split(',');
            if (levels.Length != 2)
            {
                Debuger.LogError("关卡强度数据格式不正确！");
            }
            else
            {
                m_iTollgateLifeIntensity = int.Parse(levels[0]);
                m_iTollgateAttackIntensity = int.Parse(levels[1]);
            }
            m_strMusicName = data.music;

        } //爬塔玩法
		else if(mTollgateType == TollgateType.PVP)
		{
            // PVP reads a fixed stage row instead of sm_iTollgateID. Types not in this chain, such
            // as Test and PVPHunting, keep scriptId 0.
            bsMapStageData bsmds = bsDataTempletPool.Inst.mapStageDataTplList.Find(delegate(bsMapStageData abc) { return abc.id_od == 1111; });
            scriptId = bsmds.stageScriptId_d;
            strTLP = bsmds.gate_strongs;
            string[] levels = strTLP.Split(',');
            if (levels.Length != 2)
            {
                Debuger.LogError("关卡强度数据格式不正确！");
            }
            else
            {
                m_iTollgateLifeIntensity = int.Parse(levels[0]);
                m_iTollgateAttackIntensity = int.Parse(levels[1]);
            }

            m_strMusicName = bsmds.stageMusic_od;
		}

        strScene = bsIdBuildingMan.inst.getChapterScriptTplList(scriptId).content;
        GetSceneDataAndAnalyze(strScene);  // 解析场景数据
        // Born positions are read again from config 3, here through its info field.
        strScene = ((bornPosCfg)bsConfigDB.Ins.getConfig(3)).info;
        JsonData bornPosInfo = JsonMapper.ToObject(strScene);
		mBornPositionList = JsonMapper.ToObject<List<BornPosition>>(bornPosInfo["points"].ToJson());
    }
	

    /// <summary>
    /// 解析脚本数据
    /// </summary>
    /// <param name="strData">String data.</param>
    private void GetSceneDataAndAnalyze(string strData)
    {
        // An empty script or "0" returns early and leaves every list and setting as it was.
        if (strData == String.Empty || strData == "0")
        {
            print("GetSceneDataAndAnalyze() strData = null ");
            return;
        }
        JsonData jd = JsonMapper.ToObject(strData);
        JsonData mapInfoData = jd["MapInfo"];
        m_iCategory = (int)mapInfoData["MapType"];
        // StageTime is stored as a string and parsed with the invariant culture.
        if (mapInfoData["StageTime"] != null)
            m_iWaitSceneTime = float.Parse((string)mapInfoData["StageTime"], System.Globalization.CultureInfo.InvariantCulture);
		JsonData battleItemExpr=mapInfoData["PotionDrop"];
		if(battleItemExpr!=null)
		{
			int battleItemPrcD=(int)battleItemExpr;
			// PotionDrop packs three values. For 30250, the thousands (30) give a health share of
			// 0.30, which has a minimum of 0.01. The remainder 250 is at least 200, so mode is 1
			// and the rate is (250-200)/100 = 0.5. For 45, the share is 0.01, mode is 0 and the
			// rate is 0.45.
			int spl=battleItemPrcD / 1000;
			battleItemMode1_prcHealth = Mathf.Max((float)spl * 0.01f,0.01f);
			battleItemPrcD-=(spl*1000);
			battleItemPrc=(float)(battleItemPrcD>=200?Mathf.Max(battleItemPrcD-200,0):battleItemPrcD) * 0.01f;
			battleItemMode=(battleItemPrcD>=200?1:0);
		}
		else
		{
			// Without PotionDrop only the rate is cleared; mode and health share keep their
			// earlier values.
			battleItemPrc=0;
		}
        string[] stageSeq = ((string)mapInfoData["StageSeq"]).Split(',');
        JsonData waveList = jd["WaveList"];
        mMonsterWaveInfoList = JsonMapper.ToObject<List<MonsterWaveInfo>>(waveList.ToJson());
		
		// In climb-tower stages every monster's level is replaced by sm_iClimbMonsterLv, unless
		// that is 0.
		if(mTollgateType == TollgateType.ClimbTower && sm_iClimbMonsterLv != 0)
		{
			for(int i=0;i<mMonsterWaveInfoList.Count;i++)
			{
				for(int j=0;j<mMonsterWaveInfoList[i].RoleList.Count;j++)
				{
					mMonsterWaveInfoList[i].RoleList[j].Level = sm_iClimbMonsterLv; 
				}
			}	
		}
		
		Debug.Log(string.Format("BBBBBBBBBBBBB={0}",stageSeq.Length));
        for (int i = 0; i < stageSeq.Length; ++i)
        {
            // The entries are appended to any already there. They are 1-based positions in
            // mSceneAIList, which GotoNextScene reads.
            mSceneSequenceList.Add(int.Parse(stageSeq[i]));
            
        }
        m_iLimitTime = (int)mapInfoData["TimeLimit"];

        string[] tollgateSkillIDList = ((string)mapInfoData["SkillId"]).Split(',');
        for (int i = 0; i < tollgateSkillIDList.Length; i++)
        {
			int data= int.Parse (tollgateSkillIDList [i].Trim ());
			// IDs of 0 or below are dropped; for example "101,0,102" keeps 101 and 102.
			if(data<=0)
			{
				continue;
			}
            mTollgateSkillIDList.Add(int.Parse(tollgateSkillIDList[i]));
        }

        JsonData stageListData = jd["StageList"];
		for (int i=0;i<stageListData.Count;++i)
		{
			// For PVPHunting every stage entry is parsed into the one SceneAI made in the
			// PVPBeforeGame branch, and mSceneAIList stays empty. Otherwise each entry becomes a
			// SceneAI in list order.
			if(Instance.mTollgateType==TollgateType.PVPHunting)
			{
				Instance.mCurrentSceneAI.ParseData(stageListData[i]);
			}
			else
			{
				SceneAI sceneAi=new SceneAI();
				sceneAi.ParseData(stageListData[i]);
				mSceneAIList.Add(sceneAi);
			}
		}
    }

    /// <summary>
    /// 获取角色道具技能 道具技能和Active技能不一样
    /// </summary>
    /// <param name="skillID"></param>
    /// <returns></returns>
    SkillBase LoadSkill(int skillID, RoleLogic vr = null)
    {
        if (vr == null)
        {
            vr = mVirtualRole;
        }
        // The skill's level follows the owner's base level. The owner is the virtual role unless
        // another is given, and it must not be null.
        bsSkillRunData skillData = bsSkillRunData.createSkillRunData(skillID, (int)vr.mPropIO.GetBaseProp(RolePropID.rpLevel), 1, string.Empty);
        if (skillData == null)
        {
            Debuger.LogError("没有找到道具技能配置！");
            return null;
        }
        // The prefab is named after the skill's logic class and loaded synchronously. It serves
        // only as a source of art data and is destroyed after copying.
        GameObject go = (GameObject)AssetMgr.SynLoadInstance(skillData.skillLogicClassName_od + ".prefab");
        SkillBase prefbSP = go.GetComponent<SkillBase>();
        SkillBase sp = null;
        bool isNewSkill = true;
        // A skill the role already holds with the same ID is reloaded in place instead of getting
        // a second component.
        for (int i = 0; i < vr.mAllSkillList.Count; ++i)
        {
            if (vr.mAllSkillList[i].mSkillRunData.id_od == skillData.id_od)
            {
                sp = vr.mAllSkillList[i];
                isNewSkill = false;
                break;
            }
        }
        if (isNewSkill)
        {
            // The component type is resolved from the bare class name. Type.GetType without a
            // namespace or assembly name finds only types visible that way from this assembly.
            sp = (SkillBase)vr.gameObject.AddComponent(System.Type.GetType(prefbSP.GetType().Name));
        }
        if (prefbSP)
        {
            sp.LoadArtData(prefbSP);
            Destroy(prefbSP.gameObject);
        }

        sp.LoadDBData(skillData);
        sp.Init();

        vr.AddSkill(sp);
        return sp;
    }

	public SkillBase useLoadSkill(int skillID)
	{
		// Loads onto the current virtual role.
		return LoadSkill(skillID,null);
	}

    #endregion

    #region GAMEOVER部分-------------------

    /// <summary>
    /// 新版游戏结束
    /// </summary>
    /// <param name="token">1代表胜利，0代表失败，2代表玩家未点击继续</param>
    public void NewGameOver(int token)
    {
        // The token is handed to the scene FSM's Over state. 1 is victory, as StoryOver passes,
        // and 0 is defeat.
        mCurrentSceneAI.ChangeState(FSMScene.StateEnum.Over, new object[] { token });   // 添加传递参数
    }

    /// <summary>
    /// 游戏结束
    /// </summary>
    /// <param name="isVictory"></param>
    public void GameOver(bool isVictory)
    {
        TouchControl.Instance.CloseTouch();
        Scene3DUI.Instance.HideAll();
        TouchControl.Instance.HideAll();
        // The game is paused before reporting. UI hiding runs only if the defeat path in
        // ProcessRoleDead has not already done it.
        ZendaVo.Util.Utils.GamePause(true);
        if (UIManager.Instance.uiHideState < 1)
        {
            Panel_CastSkill.getInst().useSkillRole = null;
            Panel_CastSkill.getInst().netCastSkill = false;
            LinkObject.SRFC("Panel_CastSkill", "CancelCastSkill");
            SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_MainGameCoverSetActive, new object[] { false, true });
            LinkObject.SRFC(RFCGroup.UIHide);
            GameWorld.Instance.showAllRoleHealth(false);
        }

        if (isVictory)
        {
            // This overload sends only tokens 1 and 0; token 2 has to be sent by calling
            // SendGameOverMessage directly.
            SendGameOverMessage(1);
        }
        else
        {
            SendGameOverMessage(0);
        }
    }

    public void SendGameOverMessage(int token)
    {
        // The PlayerPrefs flag lets the result be sent at most once per battle; Awake clears it.
        if (PlayerPrefs.GetInt("IsSendGameOver", 0) == 1)
        {
            return;
        }
        else
        {
            PlayerPrefs.SetInt("IsSendGameOver", 1);
        }
        // The loading box is shown even in test mode, which returns further down without sending
        // anything.
        SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_loadingBoxShow, null);
        List<int> alive_id = new List<int>();
        List<bool> alive = new List<bool>();
        int isSummonedRoleAlive = 0;
        int auxiliaryRoleAlive = 0;
        if (Instance.mTollgateType == TollgateType.PVP || Instance.mTollgateType == TollgateType.PVPHunting)
        {
            // In PVP every own role is reported as alive.
            for (int i = 0; i < PVPManager.Instance.mMyRoleDataList.Count; i++)
            {
                alive_id.Add(PVPManager.Instance.mMyRoleDataList[i].id_od);
                alive.Add(true);
            }
        }
        else
        {
            List<int> partnerId = new List<int>(GameWorld.Instance.Partners.Keys);
            for (int i = 0; i < partnerId.Count; ++i)
            {
                // The friend hero and the auxiliary hero are kept out of the ID lists and reported
                // as separate 0/1 flags. Every other partner adds its ID and alive state in the
                // same position of the two lists.
                if (GameWorld.Instance.Partners[partnerId[i]].m_iRoleID == sm_iFriendHeroId)
                {
                    isSummonedRoleAlive = GameWorld.Instance.Partners[partnerId[i]].MyZoneObject.m_bIsAlive == true ? 1 : 0;
                    continue;
                }
                else if (GameWorld.Instance.Partners[partnerId[i]].m_iRoleID == sm_iAuxlibaryHeroId)
                {
                    auxiliaryRoleAlive = GameWorld.Instance.Partners[partnerId[i]].MyZoneObject.m_bIsAlive == true ? 1 : 0;
                    continue;
                }
                alive_id.Add(GameWorld.Instance.Partners[partnerId[i]].m_iRoleID);
                alive.Add(GameWorld.Instance.Partners[partnerId[i]].MyZoneObject.m_bIsAlive);
            }
        }
        // In test mode the rosters are built, but nothing is sent.
        if (SystemSwitch.IsTestMode) return;
        packMgr.Ins.openHeartPack(true);
		Debuger.Log(Instance.mTollgateType);
        if (token == 1)
        {
            gameServerLinker.Ins.ask_last_zuobiReport();
            switch (Instance.mTollgateType)
            {
                case TollgateType.Normal:
                case TollgateType.Boss:
                    gameServerLinker.Ins.ask_mission_over(1, sm_iTollgateID, alive_id, alive, sm_iFriendId, isSummonedRoleAlive, sm_iAuxlibaryHeroId, auxiliaryRoleAlive, sm_iBattleItemId, Instance.m_iUsedPropNum, (int)(Instance.m_fUsedTime));
                    break;
                case TollgateType.NormalActivity:
                case TollgateType.BossActivity:
                    gameServerLinker.Ins.ask_activity_mission_over(1, sm_iTollgateID, alive_id, alive, sm_activityData, sm_iFriendId, isSummonedRoleAlive, sm_iBattleItemId, Instance.m_iUsedPropNum, (int)(Instance.m_fUsedTime));
                    break;
                case TollgateType.BattleField:
                    // The battlefield and mine reports take a bool that is false on victory, and
                    // their defeat calls below pass true.
                    gameServerLinker.Ins.ask_battle_mission_Over(false, sm_iTollgateID, alive_id, alive, (int)(Instance.m_fUsedTime));
                    break;
                case TollgateType.MiningArea:
                    gameServerLinker.Ins.ask_ore_mission_over(false, sm_iMineDoorId, alive_id, alive, sm_iBattleItemId, Instance.m_iUsedPropNum, (int)(Instance.m_fUsedTime));
                    break;
                case TollgateType.MiningAreaActivity:
                    gameServerLinker.Ins.ask_mineActivityMission_over(1, sm_iMineDoorId, sm_iTollgateID, alive_id, alive, sm_iFriendId, isSummonedRoleAlive, sm_iBattleItemId, Instance.m_iUsedPropNum, (int)(Instance.m_fUsedTime));
                    break;
                case TollgateType.ClimbTower:
                    gameServerLinker.Ins.ask_PataBattleOver(1, sm_iTollgateID, alive_id, alive, sm_iFriendId, isSummonedRoleAlive, sm_iBattleItemId, Instance.m_iUsedPropNum, (int)(Instance.m_fUsedTime));
                    break;
                case TollgateType.PVP:
				case TollgateType.PVPHunting:
                    // PVP reports go over TCP: type 1 uses the normal message and type 2 the
                    // ranked one. Any other type sends nothing.
                    if (sm_iPVPType == 1)
                    {
                        TcpMsg.AskPVPOver pvpOver = new TcpMsg.AskPVPOver(gameServerLinker.Ins.curPlayerInfo.world_id, 1, PVPManager.Instance.mTcpRoom, alive_id, alive,
                            PVPManager.Instance.m_iKilledEnemyNum, sm_iBattleItemId, Instance.m_iUsedPropNum);
                        TcpManager.instance().DoAskPVPOver(pvpOver);
                    }
                    else if (sm_iPVPType == 2)
                    {
                        TcpMsgRank.AskPVPOver rankPvpOver = new TcpMsgRank.AskPVPOver(gameServerLinker.Ins.curPlayerInfo.world_id, 1, PVPManager.Instance.mTcpRoom, 
                            alive_id, alive, PVPManager.Instance.m_iKilledEnemyNum,sm_iBattleItemId, Instance.m_iUsedPropNum);
                        TcpManager.instance().DoAskPVPOver(rankPvpOver);
                   }
                    break;
            }
        }
        else if (token == 0)
        {
            gameServerLinker.Ins.ask_last_zuobiReport();
            // This matches the victory switch with outcome 0. Test stages have no case, so only
            // the report request before the switch is made.
            switch (Instance.mTollgateType)
            {
                case TollgateType.Normal:
                case TollgateType.Boss:
                    gameServerLinker.Ins.ask_mission_over(0, sm_iTollgateID, alive_id, alive, sm_iFriendId, isSummonedRoleAlive, sm_iAuxlibaryHeroId, auxiliaryRoleAlive, sm_iBattleItemId, Instance.m_iUsedPropNum, (int)(Instance.m_fUsedTime));

                    break;
                case TollgateType.NormalActivity:
                case TollgateType.BossActivity:
                    gameServerLinker.Ins.ask_activity_mission_over(0, sm_iTollgateID, alive_id, alive, sm_activityData, sm_iFriendId, isSummonedRoleAlive, sm_iBattleItemId, Instance.m_iUsedPropNum, (int)(Instance.m_fUsedTime));
                    break;
                case TollgateType.BattleField:
                    gameServerLinker.Ins.ask_battle_mission_Over(true, sm_iTollgateID, alive_id, alive, (int)(Instance.m_fUsedTime));
                    break;
                case TollgateType.MiningArea:
                    gameServerLinker.Ins.ask_ore_mission_over(true, sm_iMineDoorId, alive_id, alive, sm_iBattleItemId, Instance.m_iUsedPropNum, (int)(Instance.m_fUsedTime));
                    break;
                case TollgateType.MiningAreaActivity:
                    gameServerLinker.Ins.ask_mineActivityMission_over(0, sm_iMineDoorId, sm_iTollgateID, alive_id, alive, sm_iFriendId, isSummonedRoleAlive, sm_iBattleItemId, Instance.m_iUsedPropNum, (int)(Instance.m_fUsedTime));
                    break;
                case TollgateType.ClimbTower:
                    gameServerLinker.Ins.ask_PataBattleOver(0, sm_iTollgateID, alive_id, alive, sm_iFriendId, isSummonedRoleAlive, sm_iBattleItemId, Instance.m_iUsedPropNum, (int)(Instance.m_fUsedTime));
                    break;
                case TollgateType.PVP:
					case TollgateType.PVPHunting:
                    if (sm_iPVPType == 1)
                    {
                        TcpMsg.AskPVPOver pvpOver = new TcpMsg.AskPVPOver(gameServerLinker.Ins.curPlayerInfo.world_id, 0, PVPManager.Instance.mTcpRoom, alive_id, alive,
                            PVPManager.Instance.m_iKilledEnemyNum, sm_iBattleItemId, Instance.m_iUsedPropNum);
                        TcpManager.instance().DoAskPVPOver(pvpOver);
                    }
                    else if (sm_iPVPType == 2)
                    {
                        TcpMsgRank.AskPVPOver rankPvpOver = new TcpMsgRank.AskPVPOver(gameServerLinker.Ins.curPlayerInfo.world_id, 0, PVPManager.Instance.mTcpRoom, alive_id, alive,
                            PVPManager.Instance.m_iKilledEnemyNum, sm_iBattleItemId, Instance.m_iUsedPropNum);
                        TcpManager.instance().DoAskPVPOver(rankPvpOver);
                    }
                    break;
            }
        }
        else if (token == 2)
        {
            // Token 2 always builds a PVP message, whatever the stage type.
            gameServerLinker.Ins.ask_last_zuobiReport();
            if (sm_iPVPType == 1)
            {
                TcpMsg.AskPVPOver pvpOver = new TcpMsg.AskPVPOver(gameServerLinker.Ins.curPlayerInfo.world_id, 2, PVPManager.Instance.mTcpRoom, alive_id, alive,
                    PVPManager.Instance.m_iKilledEnemyNum, sm_iBattleItemId, Instance.m_iUsedPropNum);
                TcpManager.instance().DoAskPVPOver(pvpOver);
            }
            else if (sm_iPVPType == 2)
            {
                TcpMsgRank.AskPVPOver rankPvpOver = new TcpMsgRank.AskPVPOver(gameServerLinker.Ins.curPlayerInfo.world_id, 2, PVPManager.Instance.mTcpRoom, alive_id, alive,
                    PVPManager.Instance.m_iKilledEnemyNum, sm_iBattleItemId, Instance.m_iUsedPropNum);
                TcpManager.instance().DoAskPVPOver(rankPvpOver);
            }
        }
    }

    #endregion

    #region QUITtheTOLLGATE
    public void QuitTollgate()
    {
        // The game is unpaused before teardown, so later scenes do not start paused.
        ZendaVo.Util.Utils.GamePause(false);
        TouchControl.Instance.CloseTouch();
        vp_Timer.CancelAll();
        // These objects are found by name, so each must exist under exactly that name when
        // quitting.
        Destroy(GameObject.Find("DontDestroyOnLoad"));
        Destroy(GameObject.Find("Timers"));
        GameWorld.Instance.Destroy();
        GameDriver.Instance.DestroyBuilder();
    }
    #endregion

    public void RemoveAllListeners()
    {
        // Fresh delegates are built here. They compare equal to those added in Start because each
        // wraps the same method on the same instance.
        EventDispatcher.RemoveEventListener<RoleLogic>(RoleEvents.MoveComplete, new System.Action<RoleLogic>(OnMoveComplete));
        EventDispatcher.RemoveEventListener<RoleLogic>(RoleEvents.RoleCreated, new System.Action<RoleLogic>(OnRoleCreated));
        EventDispatcher.RemoveEventListener<RoleLogic>(RoleEvents.RoleDead, new System.Action<RoleLogic>(OnRoleDead));
        EventDispatcher.RemoveEventListener<RoleLogic>(RoleEvents.EnterBattleField, new System.Action<RoleLogic>(OnEnterBattleField));
        EventDispatcher.RemoveEventListener(SkillEvents.UsePropSkill, OnUsePropSkill);
    }

    // 返回当前战役的怪物统计
    public static Dictionary<string, int> ParseBattelScript()
    {
        Dictionary<string, int> enemyDataDic = new Dictionary<string, int>();
        string strScene = string.Empty;
        int scriptId = 0;
        TollgateType theType = (TollgateType)TollgateAI.sm_iType;
        int theTollgateId = TollgateAI.sm_iTollgateID;
        // 根据场景脚本ID
        if (theType == TollgateType.Normal || theType == TollgateType.Boss)
        {
            bsMapStageData bsmds = bsDataTempletPool.Inst.mapStageDataTplList.Find(delegate(bsMapStageData abc) { return abc.id_od ==theTollgateId; });
            scriptId = bsmds.stageScriptId_d;
        }
        else if (theType == TollgateType.NormalActivity || theType == TollgateType.MiningArea || theType == TollgateType.BossActivity)
        {
            bsMapStageData bsmds = bsDataTempletPool.Inst.mapActStageDataTplList.Find(delegate(bsMapStageData abc) { return abc.id_od ==theTollgateId; });
            scriptId = bsmds.stageScriptId_d;
        }
        else if (theType == TollgateType.MiningAreaActivity)
        {
            bsMapStageData bsmds = bsDataTempletPool.Inst.mineActStageDataTplList.Find(delegate(bsMapStageData abc) { return abc.id_od ==theTollgateId; });
            scriptId = bsmds.stageScriptId_d;
        }
        else if (theType == TollgateType.BattleField)
        {
            scriptId = bsIdBuildingMan.getBattleMapStageDataByInfo(theTollgateId).stageScriptId_d;
        }
        else if (theType == TollgateType.ClimbTower)
        {
            bsPataFloorData data = bsDataTempletPool.Inst.pataFloorTplList.Find(delegate(bsPataFloorData abc) { return abc.id == theTollgateId; });
            scriptId = data.gatescript_id;
        }

        strScene = bsIdBuildingMan.inst.getChapterScriptTplList(scriptId).content;
        // An empty script or "0" gives an empty dictionary.
        if (strScene == String.Empty || strScene == "0")
        {
            return enemyDataDic;
        }

        JsonData jd = JsonMapper.ToObject(strScene);
        JsonData waveList = jd["WaveList"];
        List<MonsterWaveInfo> monsterWaveInfoList = JsonMapper.ToObject<List<MonsterWaveInfo>>(waveList.ToJson());

        for (int i = 0; i < monsterWaveInfoList.Count; i++)
        {
            List<MonstersInWave> monsters = monsterWaveInfoList[i].RoleList;
            for (int j = 0; j < monsters.Count; j++)
            {
                MonstersInWave monster = monsters[j];
                bsRoleRunData bsRoleDta = bsRoleRunData.createRoleRunData(monster.RealId, monster.Level, monster.Star, string.Empty);
                // Monsters whose role data cannot be built are skipped.
                if (bsRoleDta != null)
                {
                    // Counts are keyed by model name. Once a count reaches 10, later amounts for
                    // that model are not added, though the last addition can take it past 10. For
                    // example, amounts 6, 6 and 6 give 6, then 12, and it stays at 12.
                    if (enemyDataDic.ContainsKey(bsRoleDta.fbxName_od))
                    {
                        if (enemyDataDic[bsRoleDta.fbxName_od] < 10)
                        {
                            enemyDataDic[bsRoleDta.fbxName_od] += monster.Amount;
                        }
                    }
                    else
                    {
                        enemyDataDic.Add(bsRoleDta.fbxName_od, monster.Amount);
                    }
                }
            }
        }
        return enemyDataDic;
    }
}
