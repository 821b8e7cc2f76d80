/*
 * Drives the in-battle PVP heads-up panel: team names and rank icons for both sides, the reborn
 * countdown and its progress bar, the crystal stars, hit tips, tired-mode visuals and a grid of
 * role buttons used to place units. Awake subscribes to role put and death events and hides the
 * panel, and OnDestroy unsubscribes them. Init must run before Show, the countdown part of Update
 * or the mode methods, because it caches the animations, particle systems, the julifuhuoLable
 * label and the team and icon objects those methods use. Releasing a role button enters put-role
 * mode and hides the grid; the stop button or EndPut brings the grid back, and role events hide or
 * re-show single buttons.
 */
using System.Collections.Generic;
using Events;
using ZendaVo.Util;
using UnityEngine;

public class Panel_RoleIcon : BaseItem
{
  public UIGrid Grid;

  public GameObject Btn_StopPut;

  /// <summary>
  /// The left block always holds the local side and the right block the opponent; Init copies these
  /// into _myTeamInfo and _opponentTeamInfo.
  /// </summary>
  public GameObject LeftTeamInfo;
  public GameObject RightTeamInfo;
  public GameObject Ani_CountDown1;
  private Animation _Ani_CountDown1;
  public UILabel Lab_ResurrectTime;
  public GameObject Ani_CountDown2;
  private Animation _Ani_CountDown2;
  public UILabel Lab_ResurrectTime2;
  public GameObject ResurrectInfo;

  public GameObject Spr_FrameType;
  public GameObject Spr_Left;
  public GameObject Spr_Right;
  public GameObject Spr_Left2;
  public GameObject Spr_Right2;

  public GameObject UI_battle_reborn_C;
  private ParticleSystem _UI_battle_reborn_C;

  public GameObject UI_battle_pilao_quanping_A;
  private ParticleSystem _UI_battle_pilao_quanping_A;

  public GameObject Spr_5l;
  public GameObject Spr_5m;
  public GameObject Spr_5r;

  /// <summary>
  /// These six star references are overwritten in Init by looking up children of Spr_5l, Spr_5m and
  /// Spr_5r, so values set in the inspector are replaced.
  /// </summary>
  public GameObject UI_battle_zhandou_star_5l;
  public GameObject UI_battle_zhandou_star_02_5l;

  public GameObject UI_battle_zhandou_star_5m;
  public GameObject UI_battle_zhandou_star_02_5m;

  public GameObject UI_battle_zhandou_star_5r;
  public GameObject UI_battle_zhandou_star_02_5r;

  public UIProgressBar ProgressBar;

  public GameObject Tips1_Left;
  public GameObject Tips1_Left_a;
  public GameObject Tips1_Left_b;

  public GameObject Tips2_Left;
  public GameObject Tips2_Left_a;
  public GameObject Tips2_Left_b;

  public GameObject Tips3_Left;
  public GameObject Tips3_Left_a;
  public GameObject Tips3_Left_b;

  public GameObject Tips1_Right;
  public GameObject Tips1_Right_a;
  public GameObject Tips1_Right_b;

  public GameObject Tips2_Right;
  public GameObject Tips2_Right_a;
  public GameObject Tips2_Right_b;

  public GameObject Tips3_Right;
  public GameObject Tips3_Right_a;
  public GameObject Tips3_Right_b;

  public GameObject Tips4_Tired;

  /// <summary>
  /// Null until Init runs; Show and the final steps of Init dereference these, so Init has to come
  /// first.
  /// </summary>
  private GameObject _myTeamInfo = null;
  private GameObject _opponentTeamInfo = null;
  private GameObject _myIconInfo = null;
  private GameObject _opponentIconInfo = null;

  public GameObject RedLightFrame;
  public GameObject Spr_Tired;

  /// <summary>
  /// Set by Show and polled in Update; once the animation stops, Update calls onTweenFinish and
  /// clears this so the refresh happens only once per Show.
  /// </summary>
  private Animation goinAnim = null;

  private UILabel julifuhuoLable;

  /// <summary>
  /// stopNengliangGoing uses 100001, which is above the 10000 threshold in Update, so that state
  /// never falls back to 0 on its own.
  /// </summary>
  private int timeProgessState = 0;  // 0:normal , 1: down 100000:going

  /// <summary>
  /// Filled only by LoadRole, with at most one button per mRoleRunData.id_od; the role event
  /// handlers and OnItemPress search it linearly.
  /// </summary>
  private List<RoleButton> _roleButtonList = new List<RoleButton>();

  protected override void Awake()
  {
    base.Awake();
    // Subscribed in Awake rather than Init so that role buttons react to events even while the
    // panel object is inactive.
    EventDispatcher.AddEventListener<RoleLogic>(RoleEvents.RolePutted, OnRolePutted);
    EventDispatcher.AddEventListener<RoleLogic>(RoleEvents.RoleDead, OnRoleDead);
    Btn_StopPut.SetActive(false);
    ResurrectInfo.SetActive(false);
    // The panel starts hidden and stays so until Init activates it.
    gameObject.SetActive(false);
  }

  protected override void OnDestroy()
  {
    base.OnDestroy();
    EventDispatcher.RemoveEventListener<RoleLogic>(RoleEvents.RolePutted, OnRolePutted);
    EventDispatcher.RemoveEventListener<RoleLogic>(RoleEvents.RoleDead, OnRoleDead);
  }

  public void onAutoBtnClick(GameObject go)
  {
    // Sends the inverse of the current SystemSwitch.AutoPlay value, so each click requests the
    // opposite of the present setting.
    PVPManager.Instance.autoSkillOpen_msg(!SystemSwitch.AutoPlay);
  }

  [RFC]
  public void Init(int pvpType)
  {
    gameObject.SetActive(true);

    UI_battle_zhandou_star_5l = Spr_5l.GetChild("UI_battle_zhandou_star").gameObject;
    UI_battle_zhandou_star_02_5l = Spr_5l.GetChild("UI_battle_zhandou_star_02").gameObject;
    UI_battle_zhandou_star_5m = Spr_5m.GetChild("UI_battle_zhandou_star").gameObject;
    UI_battle_zhandou_star_02_5m = Spr_5m.GetChild("UI_battle_zhandou_star_02").gameObject;
    UI_battle_zhandou_star_5r = Spr_5r.GetChild("UI_battle_zhandou_star").gameObject;
    UI_battle_zhandou_star_02_5r = Spr_5r.GetChild("UI_battle_zhandou_star_02").gameObject;

    // Each slot starts with the first star effect playing and its 02 variant hidden; setCrystalUI
    // later swaps them one slot at a time.
    UI_battle_zhandou_star_5l.SetActive(true);
    UI_battle_zhandou_star_5m.SetActive(true);
    UI_battle_zhandou_star_5r.SetActive(true);
    UI_battle_zhandou_star_5l.GetComponent<ParticleSystem>().Play();
    UI_battle_zhandou_star_5m.GetComponent<ParticleSystem>().Play();
    UI_battle_zhandou_star_5r.GetComponent<ParticleSystem>().Play();

    UI_battle_zhandou_star_02_5l.SetActive(false);
    UI_battle_zhandou_star_02_5m.SetActive(false);
    UI_battle_zhandou_star_02_5r.SetActive(false);


    // The bar starts full, and Update overwrites it from the first frame on.
    ProgressBar.value = 1.0f;
    Tips1_Left.SetActive(true);
    Tips1_Left_a.SetActive(false);
    Tips1_Left_b.SetActive(false);
    Tips2_Left.SetActive(true);
    Tips2_Left_a.SetActive(false);
    Tips2_Left_b.SetActive(false);
    Tips3_Left.SetActive(true);
    Tips3_Left_a.SetActive(false);
    Tips3_Left_b.SetActive(false);
    Tips1_Right.SetActive(true);
    Tips1_Right_a.SetActive(false);
    Tips1_Right_b.SetActive(false);
    Tips2_Right.SetActive(true);
    Tips2_Right_a.SetActive(false);
    Tips2_Right_b.SetActive(false);
    Tips3_Right.SetActive(true);
    Tips3_Right_a.SetActive(false);
    Tips3_Right_b.SetActive(false);
    Tips4_Tired.SetActive(false);

    // The component is switched off and on again, and then the object is hidden until a countdown
    // needs it.
    _Ani_CountDown1 = Ani_CountDown1.GetComponent<Animation>();
    _Ani_CountDown1.enabled = false;
    _Ani_CountDown1.enabled = true;
    Ani_CountDown1.SetActive(false);
    _Ani_CountDown2 = Ani_CountDown2.GetComponent<Animation>();
    _Ani_CountDown2.enabled = false;
    _Ani_CountDown2.enabled = true;
    Ani_CountDown2.SetActive(false);

    _UI_battle_reborn_C = UI_battle_reborn_C.GetComponent<ParticleSystem>();
    _UI_battle_pilao_quanping_A = UI_battle_pilao_quanping_A.GetComponent<ParticleSystem>();
    RedLightFrame.SetActive(false);

    UISprite framesprite = Spr_FrameType.GetComponent<UISprite>();
    if (framesprite != null)
      framesprite.spriteName = "UI_Ingame_PVPFrame2";

    _myTeamInfo = LeftTeamInfo;
    _opponentTeamInfo = RightTeamInfo;
    // This child label is cached so that EnterTiredMode can hide it.
    julifuhuoLable = ResurrectInfo.GetChild("Ani_").GetChild("Label").GetComponent<UILabel>();

    if (pvpType == 1)
    {
      _myIconInfo = _myTeamInfo.GetChild("RelaxIcon").gameObject;
      _opponentIconInfo = _opponentTeamInfo.GetChild("RelaxIcon").gameObject;
      _myTeamInfo.GetChild("MatchIcon").gameObject.SetActive(false);
      _opponentTeamInfo.GetChild("MatchIcon").gameObject.SetActive(false);

      bsBattleDuanData battleDuanDataTpl1 = bsDataTempletPool.Inst.battleDuanDataTplList.Find((data) =>
      {
        return data.id_d == PVPManager.Instance.mMyInfo.m_iRankLevel;
      });
      _myTeamInfo.GetChild("Lab_TeamName").GetComponent<UILabel>().text = PVPManager.Instance.mMyInfo.m_strTeamName;
      _myTeamInfo.GetChild("Lab_Lv").GetComponent<UILabel>().text = string.Format("Lv.{0}", PVPManager.Instance.mMyInfo.m_iTeamLevel.ToString());
      bsPlayerIconData iconDataTpl1 = bsDataTempletPool.Inst.playerIconDataTplList.Find((data) =>
      {
        return data.id_d == PVPManager.Instance.mMyInfo.m_iTeamIconID;
      });
      // The icon is replaced only when both the template lookup and the asset load succeed;
      // otherwise Spr_Icon keeps its previous state and texture.
      if (iconDataTpl1 != null)
      {
        Object iconRes = AssetCacheMgr.AssetMgr.LoadLocalAsset(iconDataTpl1.icon_name_d + ".png");
        if (iconRes != null)
        {
          Texture iconTexture = iconRes as Texture;
          _myIconInfo.GetChild("Spr_Icon").gameObject.SetActive(true);
          _myIconInfo.GetChild("Spr_Icon").GetComponent<UITexture>().mainTexture = iconTexture;
        }
      }

      bsBattleDuanData battleDuanDataTpl2 = bsDataTempletPool.Inst.battleDuanDataTplList.Find((data) =>
      {
        return data.id_d == PVPManager.Instance.mOpponentInfo.m_iRankLevel;
      });
      _opponentTeamInfo.GetChild("Lab_TeamName").GetComponent<UILabel>().text = PVPManager.Instance.mOpponentInfo.m_strTeamName;
      _opponentTeamInfo.GetChild("Lab_Lv").GetComponent<UILabel>().text = string.Format("Lv.{0}", PVPManager.Instance.mOpponentInfo.m_iTeamLevel.ToString());
      bsPlayerIconData iconDataTpl2 = bsDataTempletPool.Inst.playerIconDataTplList.Find((data) =>
      {
        return data.id_d == PVPManager.Instance.mOpponentInfo.m_iTeamIconID;
      });
      if (iconDataTpl2 != null)
      {
        Object iconRes = AssetCacheMgr.AssetMgr.LoadLocalAsset(iconDataTpl2.icon_name_d + ".png");
        if (iconRes != null)
        {
          Texture iconTexture = iconRes as Texture;
          _opponentIconInfo.GetChild("Spr_Icon").gameObject.SetActive(true);
          _opponentIconInfo.GetChild("Spr_Icon").GetComponent<UITexture>().mainTexture = iconTexture;
        }
      }
    }
    else if (pvpType == 2)
    {
      _myIconInfo = _myTeamInfo.GetChild("MatchIcon").gameObject;
      _opponentIconInfo = _opponentTeamInfo.GetChild("MatchIcon").gameObject;
      _myTeamInfo.GetChild("RelaxIcon").gameObject.SetActive(false);
      _opponentTeamInfo.GetChild("RelaxIcon").gameObject.SetActive(false);

      // For a rank above 0 the template's level fills both Lab_Rank and the Spr_num sprite name:
      // for example, level 7 gives the text "7" and the sprite "UI_Num7". A rank of 0 or below
      // shows m_iLegendLevel in Lab_LegendRank instead.
      bsBattleDuanData battleDuanDataTpl1 = bsIdBuildingMan.getBattleDuanDataTpl(PVPManager.Instance.mMyInfo.m_iRankLevel);
      _myTeamInfo.GetChild("Lab_TeamName").GetComponent<UILabel>().text = PVPManager.Instance.mMyInfo.m_strTeamName;
      _myIconInfo.GetChild("Spr_IconFrame").GetComponent<UISprite>().spriteName = GetIconFrameName(PVPManager.Instance.mMyInfo.m_iRankLevel);
      if (PVPManager.Instance.mMyInfo.m_iRankLevel > 0)
      {
        (_myIconInfo.GetChild("Lab_Rank").gameObject).SetActive(true);
        (_myIconInfo.GetChild("Lab_LegendRank").gameObject).SetActive(false);
        _myIconInfo.GetChild("Lab_Rank").GetComponent<UILabel>().text = battleDuanDataTpl1.level.ToString();
        _myIconInfo.GetChild("Spr_Icon").gameObject.SetActive(false);
        _myIconInfo.GetChild("Spr_num").gameObject.GetComponent<UISprite>().spriteName = "UI_Num" + battleDuanDataTpl1.level;


      }
      else
      {
        _myIconInfo.GetChild("Spr_num").gameObject.SetActive(false);
        _myIconInfo.GetChild("Lab_Rank").gameObject.SetActive(false);
        _myIconInfo.GetChild("Lab_LegendRank").gameObject.SetActive(true);
        _myIconInfo.GetChild("Lab_LegendRank").GetComponent<UILabel>().text = PVPManager.Instance.mMyInfo.m_iLegendLevel.ToString();
        _myIconInfo.GetChild("Spr_Icon").gameObject.SetActive(false);

      }
      bsBattleDuanData battleDuanDataTpl2 = bsIdBuildingMan.getBattleDuanDataTpl(PVPManager.Instance.mOpponentInfo.m_iRankLevel);
      _opponentTeamInfo.GetChild("Lab_TeamName").GetComponent<UILabel>().text = PVPManager.Instance.mOpponentInfo.m_strTeamName;
      _opponentIconInfo.GetChild("Spr_IconFrame").GetComponent<UISprite>().spriteName = GetIconFrameName(PVPManager.Instance.mOpponentInfo.m_iRankLevel);
      if (PVPManager.Instance.mOpponentInfo.m_iRankLevel > 0)
      {
        (_opponentIconInfo.GetChild("Lab_Rank").gameObject).SetActive(true);
        (_opponentIconInfo.GetChild("Lab_LegendRank").gameObject).SetActive(false);
        _opponentIconInfo.GetChild("Lab_Rank").GetComponent<UILabel>().text = battleDuanDataTpl2.level.ToString();
        _opponentIconInfo.GetChild("Spr_Icon").gameObject.SetActive(false);
        _opponentIconInfo.GetChild("Spr_num").gameObject.GetComponent<UISprite>().spriteName = "UI_Num" + battleDuanDataTpl2.level;
      }
      else
      {
        _opponentIconInfo.GetChild("Spr_num").gameObject.SetActive(false);
        _opponentIconInfo.GetChild("Lab_Rank").gameObject.SetActive(false);
        _opponentIconInfo.GetChild("Lab_LegendRank").gameObject.SetActive(true);
        _opponentIconInfo.GetChild("Lab_LegendRank").GetComponent<UILabel>().text = PVPManager.Instance.mOpponentInfo.m_iLegendLevel.ToString();
        _opponentIconInfo.GetChild("Spr_Icon").gameObject.SetActive(false);
      }
    }

    // The local side always gets the blue frame and name background and the opponent the red ones,
    // whatever the pvpType.
    _myIconInfo.GetChild("Spr_BlueIconFrame").gameObject.SetActive(true);
    _myIconInfo.GetChild("Spr_BlueNameBG").gameObject.SetActive(true);
    _myIconInfo.GetChild("Spr_RedIconFrame").gameObject.SetActive(false);
    _myIconInfo.GetChild("Spr_RedNameBG").gameObject.SetActive(false);
    _opponentIconInfo.GetChild("Spr_BlueIconFrame").gameObject.SetActive(false);
    _opponentIconInfo.GetChild("Spr_BlueNameBG").gameObject.SetActive(false);
    _opponentIconInfo.GetChild("Spr_RedIconFrame").gameObject.SetActive(true);
    _opponentIconInfo.GetChild("Spr_RedNameBG").gameObject.SetActive(true);

    // Both team blocks end hidden; Show is what turns them on.
    _myTeamInfo.SetActive(false);
    _opponentTeamInfo.SetActive(false);
    Lab_ResurrectTime.gameObject.SetActive(false);
  }

  [RFC]
  public void RedScreen(bool bActive)
  {
    // Only toggles the frame; showScreenHit and EnterTiredMode also drive it.
    if (RedLightFrame != null) RedLightFrame.SetActive(bActive);
  }

  public void onTweenFinish()
  {
    // Marks the UIPanel dirty so it rebuilds after the show animation ends; Update calls this when
    // goinAnim stops.
    UIPanel panel = GetComponent<UIPanel>();
    if (panel != null) panel.SetDirty();
  }

  [RFC(RFCGroup.UIHide)]
  public void Hide()
  {
    // Outside PVP and PVPHunting the panel is simply switched off. Inside them it plays the hide
    // animation only while Time.timeScale is above 0.5, and otherwise it switches off at once.
    if (TollgateAI.Instance.mTollgateType != TollgateType.PVP && TollgateAI.Instance.mTollgateType != TollgateType.PVPHunting)
    {
      gameObject.SetActive(false);
      return;
    }
    if (Time.timeScale > 0.5f)
    {
      UIManager.playAnimShow(gameObject, false);
    }
    else
    {
      gameObject.SetActive(false);
    }
  }

  [RFC(RFCGroup.UIShow)]
  public void Show()
  {
    // Returns without doing anything outside the two PVP tollgate types, and the team blocks stay
    // hidden.
    if (TollgateAI.Instance.mTollgateType != TollgateType.PVP && TollgateAI.Instance.mTollgateType != TollgateType.PVPHunting) return;
    _myTeamInfo.SetActive(true);
    _opponentTeamInfo.SetActive(true);
    gameObject.SetActive(true);
    // The returned animation is kept so Update can detect its end and call onTweenFinish.
    goinAnim = UIManager.playAnimShow(gameObject, true);
    GameWorld world = GameWorld.Instance;
    if (world != null) world.showAllRoleHealth(true, null);
  }

  [RFC]
  public void showScreenHit()
  {
    // Plays the particle effect and restarts the red frame's TweenAlpha from its first frame, so
    // repeated hits replay the fade from the beginning.
    _UI_battle_pilao_quanping_A.Play();
    TweenAlpha alpha = RedLightFrame.GetComponent<TweenAlpha>();
    if (alpha)
    {
      alpha.ResetToBeginning();
      alpha.Play();
    }
  }

  [RFC]
  public void setCrystalUI(int crystal)
  {
    // Crystal 1, 2 and 3 map to the left, middle and right slots; each swaps the first star effect
    // for the playing 02 variant. Other values change nothing, and nothing here reverts a slot,
    // since only Init restores the stars.
    switch (crystal)
    {
      case 1:
        UI_battle_zhandou_star_5l.SetActive(false);
        UI_battle_zhandou_star_02_5l.SetActive(true);
        UI_battle_zhandou_star_02_5l.GetComponent<ParticleSystem>().Play();
        break;
      case 2:
        UI_battle_zhandou_star_5m.SetActive(false);
        UI_battle_zhandou_star_02_5m.SetActive(true);
        UI_battle_zhandou_star_02_5m.GetComponent<ParticleSystem>().Play();
        break;
      case 3:
        UI_battle_zhandou_star_5r.SetActive(false);
        UI_battle_zhandou_star_02_5r.SetActive(true);
        UI_battle_zhandou_star_02_5r.GetComponent<ParticleSystem>().Play();
        break;
      default:
        break;
    }
  }

  [RFC]
  public void setNengliangDown()
  {
    // In state 1, Update fills the bar by deltaTime each frame until it reaches 1 and then returns
    // to state 0. For example, starting at 0.4 with a deltaTime of 0.02, that takes 30 frames.
    timeProgessState = 1;
  }

  [RFC]
  public void stopNengliangGoing()
  {
    // Fills the bar like state 1, but because 100001 is not below 10000 the bar then stays pinned
    // at 1 instead of following the reborn timer.
    timeProgessState = 100001;
  }

  [RFC]
  public void showHit(int leftRight, int redblue, int hitNum)
  {
    // Returns early while the tip references are unassigned.
    if (Tips1_Right_a == null) return;

    GameObject target = null;
    // leftRight above 0 picks the right side, and anything else picks the left. Only that side's
    // six tips are cleared, then hitNum 1 to 3 chooses the row and redblue above 0 chooses the a
    // variant, else the b variant. For example, showHit(1, 0, 2) leaves only Tips2_Right_b on, and
    // any other hitNum leaves that side blank.
    if (leftRight > 0)
    {
      Tips1_Right_a.SetActive(false);
      Tips1_Right_b.SetActive(false);
      Tips2_Right_a.SetActive(false);
      Tips2_Right_b.SetActive(false);
      Tips3_Right_a.SetActive(false);
      Tips3_Right_b.SetActive(false);
      switch (hitNum)
      {
        case 1:
          target = redblue > 0 ? Tips1_Right_a : Tips1_Right_b;
          break;
        case 2:
          target = redblue > 0 ? Tips2_Right_a : Tips2_Right_b;
          break;
        case 3:
          target = redblue > 0 ? Tips3_Right_a : Tips3_Right_b;
          break;
      }
    }
    else
    {
      Tips1_Left_a.SetActive(false);
      Tips1_Left_b.SetActive(false);
      Tips2_Left_a.SetActive(false);
      Tips2_Left_b.SetActive(false);
      Tips3_Left_a.SetActive(false);
      Tips3_Left_b.SetActive(false);
      switch (hitNum)
      {
        case 1:
          target = redblue > 0 ? Tips1_Left_a : Tips1_Left_b;
          break;
        case 2:
          target = redblue > 0 ? Tips2_Left_a : Tips2_Left_b;
          break;
        case 3:
          target = redblue > 0 ? Tips3_Left_a : Tips3_Left_b;
          break;
      }
    }

    if (target != null)
    {
      target.SetActive(true);
    }
  }

  [RFC]
  public void BeginPut()
  {
    // Only hides the stop button; the grid and Panel_Skill are left as they are.
    Btn_StopPut.SetActive(false);
  }

  [RFC]
  public void EnterNormalMode()
  {
    // Sets sprite names, shows the resurrect info and turns the tired visuals off. Objects that
    // EnterTiredMode deactivated, such as Spr_FrameType and the side lights, are not reactivated
    // here.
    UISprite framesprite = Spr_FrameType.GetComponent<UISprite>();
    if (framesprite != null)
      framesprite.spriteName = "UI_Ingame_PVPFrame2";
    UISprite sprite1 = Spr_Left.GetComponent<UISprite>();
    if (sprite1 != null)
      sprite1.spriteName = "UI_Ingame_HalfYellowLight";
    UISprite sprite2 = Spr_Right.GetComponent<UISprite>();
    if (sprite2 != null)
      sprite2.spriteName = "UI_Ingame_HalfYellowLight";
    UISprite sprite3 = Spr_Left2.GetComponent<UISprite>();
    if (sprite3 != null)
      sprite3.spriteName = "UI_Ingame_HalfYellowLight";
    UISprite sprite4 = Spr_Right2.GetComponent<UISprite>();
    if (sprite4 != null)
      sprite4.spriteName = "UI_Ingame_HalfYellowLight";

    ResurrectInfo.SetActive(true);
    Lab_ResurrectTime.color = Color.white;
    Lab_ResurrectTime2.color = Color.white;
    RedLightFrame.SetActive(false);
    Spr_Tired.SetActive(false);
  }

  [RFC]
  public void EnterTiredMode()
  {
    // The tired mode hides the frame, side lights, both countdown animations and the cached
    // julifuhuoLable label, and shows the red frame and tired markers. julifuhuoLable is only set
    // in Init.
    Spr_FrameType.SetActive(false);
    Spr_Left.SetActive(false);
    Spr_Right.SetActive(false);
    Spr_Left2.SetActive(false);
    Spr_Right2.SetActive(false);
    Ani_CountDown1.SetActive(false);
    Ani_CountDown2.SetActive(false);
    julifuhuoLable.gameObject.SetActive(false);
    RedLightFrame.SetActive(true);
    Spr_Tired.SetActive(true);
    Tips4_Tired.SetActive(true);
  }

  [RFC]
  public void EndPut()
  {
    // Restores the grid and passes Panel_Skill and Show to RFC, as the stop button does, but
    // leaves Btn_StopPut as it is.
    Grid.gameObject.SetActive(true);
    RFC("Panel_Skill", "Show");
  }

  public override void OnItemClick(GameObject go, string pathInHierarchy)
  {
    // The stop button leaves put-role mode and undoes what OnItemPress did: the grid and
    // Panel_Skill come back and the button hides.
    if (go == Btn_StopPut)
    {
      TouchControl.Instance.ExitPutRoleMode();
      Grid.gameObject.SetActive(true);
      RFC("Panel_Skill", "Show");

      Btn_StopPut.SetActive(false);
    }
  }

  public override void OnItemPress(GameObject go, bool state)
  {
    // Acts on release only (state false). The first button that both matches go and reports
    // IsCanPress enters put-role mode with that role's data, and the loop stops there.
    if (!state)
    {
      Debuger.Log("OnItemPress false");
      for (int i = 0; i < _roleButtonList.Count; i++)
      {
        if (_roleButtonList[i].IsCanPress() && (go == _roleButtonList[i].gameObject))
        {
          TouchControl.Instance.EnterPutRoleMode(_roleButtonList[i].mRoleRunData);
          RFC("Panel_Skill", "Hide");
          Grid.gameObject.SetActive(false);
          Btn_StopPut.SetActive(true);
          break;
        }
      }
    }
  }

  protected override void Update()
  {
    if (goinAnim != null && !goinAnim.isPlaying)
    {
      onTweenFinish();
      goinAnim = null;
    }

    // Each float is truncated before subtracting, so 10.2 and 3.9 give 10 - 3 = 7, not 6. The
    // result can go negative once the reborn time passes the current CD time.
    int cooldowntime = (int)(PVPManager.Instance.m_fCurrentRebornCDTime) - (int)(PVPManager.Instance.m_fRebornTime);
    string nextTime = cooldowntime.ToString();

    if (ProgressBar != null)
    {
      // In state 0 (or below) the bar shows the remaining reborn time as a fraction of
      // REBORN_CDTIME_LONG. For example, a remaining time equal to half that constant gives 0.5.
      if (timeProgessState < 1)
      {
        ProgressBar.value = ((PVPManager.Instance.m_fCurrentRebornCDTime - PVPManager.Instance.m_fRebornTime) / (PVPManager.REBORN_CDTIME_LONG));
      }
      else if (timeProgessState > 0)
      {
        ProgressBar.value = ProgressBar.value + GameDriver.Instance.deltaTime;
        if (ProgressBar.value >= 1)
        {
          ProgressBar.value = 1.0f;
          if (timeProgessState < 10000)
          {
            timeProgessState = 0;
          }
        }
      }
    }

    // The label is only touched when the whole-second text changes and after Init has cached
    // _Ani_CountDown1. At 5 or below, including negatives, each new value restarts the countdown
    // animation. Above 5 the animation is stopped, and the label's scale and alpha are reset to 1
    // so nothing the animation changed stays behind.
    if (nextTime != Lab_ResurrectTime.text)
    {
      if (_Ani_CountDown1 != null)
      {
        if (cooldowntime <= 5)
        {
          _Ani_CountDown1.Stop();
          _Ani_CountDown1.Play("Ani_Ingame_CountDown");
          Lab_ResurrectTime.text = nextTime;
        }
        else
        {
          _Ani_CountDown1.Stop();
          Lab_ResurrectTime.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
          AnimatedAlpha aniA = Lab_ResurrectTime.transform.GetComponent<AnimatedAlpha>();
          if (aniA != null)
            aniA.alpha = 1.0f;
          Lab_ResurrectTime.text = nextTime;
        }
      }
    }
  }

  [RFC]
  public void CountDownAni()
  {
    // Copies the label's current text into the second label before playing, so the second
    // animation shows the same number.
    Lab_ResurrectTime2.text = Lab_ResurrectTime.text;
    Ani_CountDown2.SetActive(true);
    _Ani_CountDown2.Stop();
    _Ani_CountDown2.Play("Ani_Ingame_CountDown2");
  }

  [RFC]
  public void RebornAni()
  {
    // Stopping first makes Play restart the effect from the beginning when it is already running.
    if (_UI_battle_reborn_C.isPlaying)
    {
      _UI_battle_reborn_C.Stop();
    }
    _UI_battle_reborn_C.Play();
  }

  #region

  /// <summary>
  /// Ignores null data and any role whose id_od already has a button. Otherwise it instantiates
  /// Btn_Role.prefab, initialises it and adds it to the list before naming it, so the first button
  /// is named "Btn_Role1". AddEventListener registers it so that presses reach OnItemPress.
  /// </summary>
  private void LoadRole(bsRoleRunData roleData)
  {
    if (roleData == null)
      return;
    for (int i = 0; i < _roleButtonList.Count; i++)
    {
      if (_roleButtonList[i].mRoleRunData.id_od == roleData.id_od)
      {
        return;
      }
    }

    GameObject prefab = (GameObject)AssetCacheMgr.AssetMgr.SynLoadInstance("Btn_Role.prefab");
    RoleButton roleButton = prefab.GetComponent<RoleButton>();
    roleButton.Initialize(roleData);
    _roleButtonList.Add(roleButton);
    prefab.name = "Btn_Role" + _roleButtonList.Count;
    Grid.AddChild(prefab.transform);
    prefab.transform.localScale = Vector3.one;
    AddEventListener(prefab);
  }

  private void OnRolePutted(RoleLogic role)
  {
    // Only roles in the partner camp matter; the matching button is hidden while its role is on
    // the field.
    if (role.mRoleCamp.m_iCampID !=
        TollgateAI.Instance.mPartnerCamp.m_iCampID)
      return;
    for (int i = 0; i < _roleButtonList.Count; i++)
    {
      if (_roleButtonList[i].mRoleRunData.id_od == role.mRoleRunData.id_od)
      {
        _roleButtonList[i].gameObject.SetActive(false);
        break;
      }
    }
  }

  private void OnRoleDead(RoleLogic role)
  {
    // Only roles that are friends of sm_MainRole count. The matching button is shown again with a
    // cooldown: REBORN_CDTIME_LONG while m_fPVPUsedTime is under 120, else REBORN_CDTIME_SHORT.
    // For example, a death at 90 gives the long cooldown and a death at 150 the short one.
    if (!role.IsFriend(RoleLogic.sm_MainRole))
      return;
    for (int i = 0; i < _roleButtonList.Count; i++)
    {
      if (_roleButtonList[i].mRoleRunData.id_od == role.mRoleRunData.id_od)
      {
        _roleButtonList[i].gameObject.SetActive(true);
        if (PVPManager.Instance.m_fPVPUsedTime < 120f)
        {
          _roleButtonList[i].SetCDTime(PVPManager.REBORN_CDTIME_LONG);
        }
        else
        {
          _roleButtonList[i].SetCDTime(PVPManager.REBORN_CDTIME_SHORT);
        }
        break;
      }
    }
  }

  #endregion

  /// <summary>
  /// Maps rank bands of five to frame names: 1-5 gives Rank2, 6-10 Rank3, 11-15 Rank4, 16-20 Rank5
  /// and 21-25 Rank6, while 0 gives Rank1. For example, rank 13 returns the Rank4 frame.
  /// </summary>
  string GetIconFrameName(int rankLevel)
  {
    if ((21 <= rankLevel) && (rankLevel <= 25))
    {
      return "UI_Share_Uncompressed_Rank6IconFrame";
    }
    else if ((16 <= rankLevel) && (rankLevel <= 20))
    {
      return "UI_Share_Uncompressed_Rank5IconFrame";
    }
    else if ((11 <= rankLevel) && (rankLevel <= 15))
    {
      return "UI_Share_Uncompressed_Rank4IconFrame";
    }
    else if ((6 <= rankLevel) && (rankLevel <= 10))
    {
      return "UI_Share_Uncompressed_Rank3IconFrame";
    }
    else if ((1 <= rankLevel) && (rankLevel <= 5))
    {
      return "UI_Share_Uncompressed_Rank2IconFrame";
    }
    else if (rankLevel == 0)
    {
      return "UI_Share_Uncompressed_Rank1IconFrame";
    }
    // Negative ranks and ranks above 25 fall through to the Rank6 frame.
    return "UI_Share_Uncompressed_Rank6IconFrame";
  }
}
