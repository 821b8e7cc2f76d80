/*
 * Turns EasyTouch gestures into battle input. Pressing or dragging from a partner role makes it
 * the controlled role and draws a guide line to a walkable point, and releasing the drag moves the
 * role there. Tapping an enemy up to three times in quick succession goes from a single chase, to
 * a focus-fire mark, to ordering every partner in the battle area to chase it. A mode enum records
 * which handler set is subscribed, and each Enter/Exit method strips all five EasyTouch events by
 * reflection before subscribing the set for the new mode. Skill-target mode forwards presses to
 * the controlled role or to a virtual role, and put-role mode slides a preview role onto a grid
 * cell with clear surroundings and queues a placement request on release. Init (run from Awake)
 * must finish before any handler fires, and InitGrids must run before a placement, since they fill
 * the objects and grid these handlers read.
 */
using UnityEngine;
using System.Collections.Generic;
using ZendaVo.Util;

public class TouchControl : MonoBehaviour
{
		/// <summary>
		/// Set in Awake and cleared in OnDestroy; AttackHintInfo.Init reads lineRenderSize through
		/// it, so hints can only be shown while an instance is alive.
		/// </summary>
		private static TouchControl _instance;
		public static TouchControl Instance {
				get {
						return _instance;
				}
		}

		/// <summary>
		/// Preview role for put mode, picked from PVPManager's list in EnterPutRoleMode; it stays
		/// null until put mode is first entered, and the put handlers dereference it.
		/// </summary>
		private RoleLogic _transparentRole;
		public RoleLogic TransparentRole {
				get { return _transparentRole; }
		}

		/// <summary>
		/// Records which handler set is subscribed to EasyTouch; OnDestroy unsubscribes by this
		/// value, so it must match the handlers actually attached.
		/// </summary>
		private enum TouchMode
		{
				Normal = 1,
				SelectSkillTarget = 2,
				PutRole = 3
		}

		#region attackhint
		
		/// <summary>
		/// One pooled hint: a start marker and a line stretched from attacker to victim. The
		/// objects are created in TouchControl.Init; m_isUsed marks the entry as busy until Reset.
		/// </summary>
		internal class AttackHintInfo
		{
				public bool m_isUsed;
				public RoleLogic mAttacker;
				public RoleLogic mVictim;
				public GameObject mStartPoint;
				public GameObject mAttackLine;
		
				public AttackHintInfo ()
				{
				}
		
				public void Init (RoleLogic attacker, RoleLogic victim)
				{
						mAttacker = attacker;
						mVictim = victim;
						mStartPoint.SetActive (true);
						//由于预设编辑器已经调整好箭头位置，因此不用在此调整
						mStartPoint.transform.position = mAttacker.mRootGameObject.transform.position;
						
						// The line prefab is lineRenderSize long, so scaling z by dist /
						// lineRenderSize makes it reach the victim, and the texture repeat count
						// follows the same ratio. For example, dist 10 and lineRenderSize 2 give z
						// scale 5 and 5 texture repeats.
						float dist = Vector3.Distance (mAttacker.mRootGameObject.transform.position, mVictim.mRootGameObject.transform.position);
						mAttackLine.transform.position = attacker.mRootGameObject.transform.position;
						mAttackLine.transform.LookAt (mVictim.mRootGameObject.transform.position);
						mAttackLine.transform.localScale = new Vector3 (1, 1, dist / TouchControl.Instance.lineRenderSize);
						mAttackLine.transform.GetChild (0).GetComponent<Renderer> ().material.mainTextureScale = new Vector2 (dist / TouchControl.Instance.lineRenderSize, 1);
						mAttackLine.SetActive (true);
						m_isUsed = true;
				}
		
				/// <summary>
				/// Returns the entry to the pool: it hides both objects and drops the role
				/// references, so Update stops re-aiming it.
				/// </summary>
				public void Reset ()
				{
						m_isUsed = false;
						mAttacker = mVictim = null;
						mStartPoint.SetActive (false);
						mAttackLine.SetActive (false);
				}
		}
		
		#endregion
		
		/// <summary>
		/// Starts as Normal to match the handlers Init subscribes.
		/// </summary>
		private TouchMode _touchMode = TouchMode.Normal;
		// 角色拖拽攻击指示
		private bool touchRole = false;
		// 判断拖拽是移动还是攻击
		private bool dragToMove = false;
		/// <summary>
		/// Marker at the controlled role's feet; while it is active, Update keeps it on that role.
		/// </summary>
		private GameObject startPointGreen;
		private GameObject pointCircle;
		private Texture pointCircleGreenTex;
		private Texture pointCircleRedTex;
		private GameObject dragLine;
		private Texture dragLineGreenTex;
		private Texture dragLineRedTex;
		/// <summary>
		/// World-space x size of the drag line's renderer, measured in Init. Every line scale
		/// divides by it, and OnDestroy sets it to 0.
		/// </summary>
		public float lineRenderSize;
		
		// touch control 
		private bool _bIsOpenTouch = false;
		/// <summary>
		/// Set by a skill touch start and cleared by the matching touch up, so a touch up with no
		/// start is ignored.
		/// </summary>
		private bool _bIsUseSkillTouchBegin = false; // 按下释放技能按钮
		// just open drag for drag attack
		private bool _bIsOpenDrag = false; 
		
		/// <summary>
		/// Last walkable point found under the drag; the drag end uses it as the MoveTo or
		/// walk-mark target.
		/// </summary>
		private Vector3 _walkablePosition = Vector3.zero;  // 指点位置
		
		//test grid
		private Grid[,] _grids = null;

		//put
		private bool _bIsPutRolePress = false;
		/// <summary>
		/// Last snapped placement point; it is sent in the PutRoleReq when the put press is
		/// released.
		/// </summary>
		private Vector3 _putPosition = Vector3.zero;
		/// <summary>
		/// Cleared when a put press begins. While it is false, EnterPutRoleMode sets the mode but
		/// does not swap handlers.
		/// </summary>
		public bool IsCanPut = true;
		
		//受击提示
		List<AttackHintInfo> _attackHintInfoList = new List<AttackHintInfo> ();
		/// <summary>
		/// Seconds left before every hint is hidden; ShowAttackHint sets it to 0.5.
		/// </summary>
		private float _fAttackHintTime = 0f;

		// 顺序点击技能使用
		private float _fSequentClickValidTime = 0f;
		/// <summary>
		/// Root object of the last tapped enemy; a tap on any other enemy restarts the count at 1.
		/// </summary>
		private GameObject _clickObject = null;
		private int _iClickCount = 0;

		//PVP摆放区域标识
		public GameObject mLeftPutArea = null;
		/// <summary>
		/// Placement area markers; the room owner uses the left one and the other player the right
		/// one.
		/// </summary>
		public GameObject mRightPutArea = null;

		//如果是超级技能状态， 该技能状态下的第一次按下
		private bool _bIsPropSkill = false;
		
		void Awake ()
		{
				_instance = this;
				Init ();
		}
	
		void Start ()
		{
		}
		
		/// <summary>
		/// Per-frame work: keeps the guide visuals on the controlled role, re-aims live hints, runs
		/// down the hint and tap-window timers, and ticks the shared TimerHeap.
		/// </summary>
		void Update ()
		{
				// Moves the drag line to the controlled role and shifts its texture offset by
				// deltaTime each frame, so the line appears to flow.
				if (dragLine != null && dragLine.activeInHierarchy) {
						dragLine.transform.position = (RoleLogic.sm_CurrentControlledRole).transform.position;
						dragLine.transform.GetChild (0).GetComponent<Renderer> ().material.mainTextureOffset += new Vector2 (Time.deltaTime, 0);
				}
				
				if (startPointGreen != null && startPointGreen.activeInHierarchy) {
						//由于预设编辑器已经调整好箭头位置，因此不用在此调整
						startPointGreen.transform.position = (RoleLogic.sm_CurrentControlledRole).transform.position;
				}
				
				// A hint whose attacker or victim has died is freed at once; every other busy hint
				// is re-aimed at its victim's current position.
				for (int i = 0; i < _attackHintInfoList.Count; i++) {
						if (_attackHintInfoList [i].m_isUsed) {
								if (_attackHintInfoList [i].mVictim.IsRoleDead () || _attackHintInfoList [i].mAttacker.IsRoleDead ()) {
										_attackHintInfoList [i].Reset ();
										continue;
								}
								//由于预设编辑器已经调整好箭头位置，因此不用在此调整
								_attackHintInfoList [i].mStartPoint.transform.position = _attackHintInfoList [i].mAttacker.mRootGameObject.transform.position;
								_attackHintInfoList [i].mAttackLine.transform.position = _attackHintInfoList [i].mAttacker.mRootGameObject.transform.position;
								//200长度的纹理，使用0.1作为比例。太大会导致纹理是模糊的（会导致场景刷新率下降），应该尽量保持为整数
								float dist = Vector3.Distance (_attackHintInfoList [i].mAttacker.mRootGameObject.transform.position, _attackHintInfoList [i].mVictim.mRootGameObject.transform.position);
								_attackHintInfoList [i].mAttackLine.transform.LookAt (_attackHintInfoList [i].mVictim.mRootGameObject.transform.position);
								// This scale uses an extra factor of 0.1. For example, dist 20
								// with lineRenderSize 1 gives z scale 2 and 2 texture repeats.
								_attackHintInfoList [i].mAttackLine.transform.localScale = new Vector3 (1, 1, (dist / lineRenderSize) * 0.1f);
								_attackHintInfoList [i].mAttackLine.transform.GetChild (0).GetComponent<Renderer> ().material.mainTextureScale = new Vector2 ((dist / lineRenderSize) * 0.1f, 1);
								_attackHintInfoList [i].mAttackLine.transform.GetChild (0).GetComponent<Renderer> ().material.mainTextureOffset -= new Vector2 (Time.deltaTime * 2, 0);
						}
				}
				
				// The hint timer runs only while it is positive. When it drops below zero, every
				// hint and the red selection circle are hidden together.
				if (_fAttackHintTime > 0) {
						_fAttackHintTime -= Time.deltaTime;
						if (_fAttackHintTime < 0) {
								_fAttackHintTime = 0;
				
								for (int i = 0; i < _attackHintInfoList.Count; i++) {
										_attackHintInfoList [i].Reset ();
								}
				
								Scene3DUI.Instance.ShowRedSelectedCircle (null, false, 0, Vector3.zero);
						}
				}
				
				// When the tap window expires, the enemy and count are forgotten, so the next
				// enemy tap counts as the first, and both fire circles (types 1 and 2) are hidden.
				if (_fSequentClickValidTime > 0) {
						_fSequentClickValidTime -= Time.deltaTime;
						if (_fSequentClickValidTime < 0) {
								_clickObject = null;
								_iClickCount = 0;
				
								Scene3DUI.Instance.ShowAllFireCircle (null, false, 0, Vector3.zero, 1);
								Scene3DUI.Instance.ShowAllFireCircle (null, false, 0, Vector3.zero, 2);
						}
				}
				
				// Advances the shared timer heap once per frame from this component.
				TimerHeap.Tick ();
		}
		
		void OnDestroy ()
		{
				// Only the current mode's handlers are removed.
				if (_touchMode == TouchMode.Normal) {
						EasyTouch.On_Drag -= On_NormalDrag;
						EasyTouch.On_DragStart -= On_NormalDragStart;
						EasyTouch.On_DragEnd -= On_NormalDragEnd;
						EasyTouch.On_TouchStart -= On_NormalTouchStart;
						EasyTouch.On_TouchUp -= On_NormalTouchUp;
				} else if (_touchMode == TouchMode.SelectSkillTarget) {
						EasyTouch.On_TouchStart -= On_SkillSelectTouchStart;
						EasyTouch.On_TouchUp -= On_SkillSelectTouchUp;
						EasyTouch.On_Drag -= On_SkillSelectDrag;
				} else if (_touchMode == TouchMode.PutRole) {
						EasyTouch.On_TouchStart -= On_PutRoleTouchStart;
						EasyTouch.On_TouchUp -= On_PutRoleTouchUp;
						EasyTouch.On_Drag -= On_PutRoleDrag;
				}
		
				// Destroys the pooled hint objects and the preloaded markers created in Init, then
				// resets the drag fields and clears the singleton.
				for (int i = 0; i < _attackHintInfoList.Count; i++) {
						Destroy (_attackHintInfoList [i].mAttackLine);
						Destroy (_attackHintInfoList [i].mStartPoint);
				}
		
				if (pointCircle != null) {
						Destroy (pointCircle);
				}
				if (startPointGreen != null) {
						Destroy (startPointGreen);
				}
				if (dragLine != null) {
						Destroy (dragLine);
				}
		
				touchRole = false;
				dragToMove = false;
				_walkablePosition = Vector3.zero;
				pointCircle = null;
				dragLine = null;
				lineRenderSize = 0;
				_touchMode = TouchMode.Normal;
				_instance = null;
		}
		
		/// <summary>
		/// Loads the guide objects synchronously and parents them under the "Loader" object. It
		/// keeps each prefab's own texture as the green variant, loads a red texture for swapping,
		/// builds the hint pool, and subscribes the Normal handlers.
		/// </summary>
		public void Init ()
		{
				isLineRed = false;
				//create dynamic prefab
				//UI_Select_dingwei_lvdian_A_clone 表示脚下的光圈
				//tiao_xs_a_clone 表示人物和地板点击处的光线
				//dragLine_clone （从人身上传出来的那条光）在移动时生成销毁，预加载可以消除这种动态生成销毁
				dragLine = AssetCacheMgr.AssetMgr.SynLoadInstance ("tiao_xs_a.prefab") as GameObject;
				// Must be measured before any line is scaled, since every scale divides by this
				// value.
				lineRenderSize = dragLine.GetComponentInChildren<Renderer> ().bounds.size.x;
				dragLineGreenTex = dragLine.transform.GetChild (0).GetComponent<Renderer> ().material.GetTexture ("_MainTex"); 
                dragLineRedTex = AssetCacheMgr.AssetMgr.SynLoadAsset("UI_tiao_D.png") as Texture;
				dragLine.SetActive (false);
				dragLine.transform.parent = GameObject.Find ("Loader").transform;

				pointCircle = AssetCacheMgr.AssetMgr.SynLoadInstance ("UI_Select_dingwei_lvdian_B.prefab") as GameObject;
				pointCircleGreenTex = pointCircle.transform.GetChild (0).GetComponent<Renderer> ().material.GetTexture ("_MainTex"); 
                pointCircleRedTex = AssetCacheMgr.AssetMgr.SynLoadAsset("UI_quan_weiyi_B.png") as Texture;
				pointCircle.SetActive (true);
				// The circle stays active and is hidden by parking it at x = -100000; the other
				// methods use this same park position.
				pointCircle.transform.position = new Vector3 (-100000, 0, 0);
				pointCircle.transform.parent = GameObject.Find ("Loader").transform;
				startPointGreen = AssetCacheMgr.AssetMgr.SynLoadInstance("UI_Select_dingwei_lvdian_A.prefab") as GameObject;
				startPointGreen.SetActive (false);
				startPointGreen.transform.parent = GameObject.Find ("Loader").transform;
				
				// Fixed pool of six hints; ShowAttackHint logs an error once all six are busy with
				// other attackers.
				for (int i = 0; i < 6; i++) {
					AttackHintInfo ahi = new AttackHintInfo ();
					ahi.mStartPoint = AssetCacheMgr.AssetMgr.SynLoadInstance ("UI_Select_dingwei_hongdian_A.prefab") as GameObject;
					ahi.mStartPoint.SetActive (false);
					ahi.mStartPoint.transform.parent = GameObject.Find ("Loader").transform;
					ahi.mAttackLine = AssetCacheMgr.AssetMgr.SynLoadInstance("tiao_xs_b.prefab") as GameObject;
					ahi.mAttackLine.SetActive (false);
					ahi.mAttackLine.transform.parent = GameObject.Find ("Loader").transform;
					_attackHintInfoList.Add (ahi);
				}
				
				EasyTouch.On_Drag += On_NormalDrag;
				EasyTouch.On_DragStart += On_NormalDragStart;
				EasyTouch.On_DragEnd += On_NormalDragEnd;
				EasyTouch.On_TouchStart += On_NormalTouchStart;
				EasyTouch.On_TouchUp += On_NormalTouchUp;
		}
		
		/// <summary>
		/// Every handler checks this flag. On_NormalDrag also accepts _bIsOpenDrag, and the first
		/// branch of On_NormalDragEnd runs without checking it.
		/// </summary>
		public void OpenTouch ()
		{
				_bIsOpenTouch = true;
		}
	
		public void CloseTouch ()
		{
				_bIsOpenTouch = false;
		}
		
		/// <summary>
		/// Lets On_NormalDrag update the guide even while touch is closed, and sets dragToMove so
		/// no drag start is needed first.
		/// </summary>
		public void JustOpenDrag ()
		{
				_bIsOpenDrag = true;
				dragToMove = true;
		}
	
		public void JustCloseDrag ()
		{
				_bIsOpenDrag = false;
				dragToMove = false;
		}
	
		/// <summary>
		/// Handles a press in Normal mode. Presses on the UI are ignored, every other press plays a
		/// tap effect, and the press then either selects a partner or runs the repeated-tap logic
		/// on an enemy.
		/// </summary>
		public void On_NormalTouchStart (Gesture gesture)
		{
				if (_bIsOpenTouch == false) {
						return;
				}
		
				if (Utils.CheckIfClickUI ()) {
						return;
				}
		
				// 效果：点击界面产生水波效果
				Fx.CreateFxAndPlay ("UI_jiemian_tap_A", null, 
            GameDriver.Instance.mirrorPositionDirect (Camera.main.ScreenToWorldPoint (new Vector3 (gesture.position.x, gesture.position.y, 5f))),
            Vector3.one, Quaternion.identity,
            false);
		
				GameObject clickObject;
				// In PVPHunting only the player's own roles (pvpSelf) can be grabbed. A role
				// flagged as unselectable still sets touchRole but does not become the controlled
				// role.
				if ((Utils.CheckClickInLayer (gesture.position, LayerMask.NameToLayer ("Partner"), out clickObject))) {
						RoleLogic role = clickObject.transform.GetComponent<RoleLogic> ();
						if (TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting) {
								if (role.pvpSelf) {
										touchRole = true;
										if (role != null && role.m_iFlagCannotBeSelected < 1) {
												role.SetAsControlledRole ();
										}
								}
						} else {
								touchRole = true;
								if (role != null && role.m_iFlagCannotBeSelected < 1) {
										role.SetAsControlledRole ();
								}
						}
				} else if ((Utils.CheckClickInLayer (gesture.position, LayerMask.NameToLayer ("Enemy"), out clickObject))) {
						RoleLogic enemyRole = clickObject.transform.GetComponent<RoleLogic> ();
						if (enemyRole.m_iFlagCannotBeSelected > 0) {
								return;
						}
			
						// Counts repeated taps on one enemy within 0.5 seconds. For example,
						// tapping enemy A four times quickly gives counts 1, 2, 3 and then wraps
						// back to 1, while a tap on enemy B in between resets the count to 1.
						if (_clickObject == null || _clickObject != enemyRole.mRootGameObject) {
								_clickObject = enemyRole.mRootGameObject;
								_fSequentClickValidTime = 0.5f;
								_iClickCount = 1;
						} else if (enemyRole.mRootGameObject == _clickObject) {
								_fSequentClickValidTime = 0.5f;
								++_iClickCount;
								if (_iClickCount > 3) {
										_iClickCount = 1;
								}
						}
			
						if (_iClickCount == 1) {
								// When no role is controlled, the player's tower becomes the
								// chaser, both for the hint and for the chase below.
								RoleLogic roleLogic = RoleLogic.sm_CurrentControlledRole;
								//如果自己的英雄死掉，则选择自己的塔
								if (roleLogic == null) {
										roleLogic = PVPManager.Instance.mMyTower;
								}

								Scene3DUI.Instance.ShowRedSelectedCircle (enemyRole, true, enemyRole.MyZoneObject.m_fRadius, enemyRole.footMan.transform.position);
			
								#region Attack Hint
                                // The hint uses the chaser, including the tower fallback.
                                if (roleLogic != null) {
                                        ShowAttackHint(roleLogic, enemyRole);
                                }
								#endregion
			
								enemyRole.SetRoleOutline (RoleLogic.OUTLINE_WIDTH_THIN, RoleLogic.OUTLINE_RED, true);
			
								// tap to ChaseTarget
								if (enemyRole != roleLogic) {
										RoleLogic victimRole = clickObject.GetComponent<RoleLogic> ();
										if (victimRole.m_iFlagCannotBeSelected <= 0) {
												if (SystemSwitch.IsNetWork) {
														//如果自己的英雄死掉，则选择自己的塔
														if (roleLogic == null) {
																return;
														}

														ChaseTargetReq req = new ChaseTargetReq ();
														req.m_iChaserBattleID = roleLogic.m_iBattleID;
														req.m_iTargetBattleID = victimRole.m_iBattleID;
														GameNetManager.Instance.AddToTurnPackage (MsgTypes.MSG_CHASETARGET_REQ, req);
												} else {
														if (!roleLogic.IsSkillCasting ()) {
																EventDispatcher.TriggerEvent<string, RoleLogic, object[]> (Events.RoleAIEvents.ChaseTarget, Events.RoleAIEvents.ChaseTarget, roleLogic, new object[]{victimRole});
																// record for replay
																ActionInfo action = new ActionInfo ();
																action.mType = ActionType.ChaseTarget;
																action.m_iBattleID = roleLogic.m_iBattleID;
																action.mIntList.Add (victimRole.m_iBattleID);
																GameReplayDataManager.Instance.Record (action);
														}
												}
										}
								}
						} else if (_iClickCount == 2) {
								// Second tap: clears any type 1 fire circle, then draws a new one
								// under this enemy.
								Scene3DUI.Instance.ShowAllFireCircle (null, false, 0, Vector3.zero, 1);
								Scene3DUI.Instance.ShowAllFireCircle (enemyRole, true, enemyRole.MyZoneObject.m_fRadius, enemyRole.footMan.transform.position, 1);
						} else if (_iClickCount == 3) {//全体火力
								// Third tap: draws a type 2 circle and shows a hint from each
								// partner that is not a tower and is inside the battle area. The
								// networked branch also skips roles that are not pvpSelf in
								// PVPHunting and sends one AllFireReq with the player's UID. The
								// offline branch fires a chase for each partner that is not
								// casting.
								Scene3DUI.Instance.ShowAllFireCircle (null, false, 0, Vector3.zero, 2);
								Scene3DUI.Instance.ShowAllFireCircle (enemyRole, true, enemyRole.MyZoneObject.m_fRadius, enemyRole.footMan.transform.position, 2);
				
								if (SystemSwitch.IsNetWork) {
										foreach (KeyValuePair<int, RoleLogic> pair in GameWorld.Instance.Partners) {
												if (pair.Value is Role_Tower) {
														continue;
												}
												if (!pair.Value.m_bIsInBattleArea) {
														continue;
												}
												if (TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting) {
														if (!pair.Value.pvpSelf) {
																continue;
														}
												}
												ShowAttackHint (pair.Value, enemyRole);
										}
					
										AllFireReq req = new AllFireReq ();
										req.m_iUID = PVPManager.Instance.m_iUID;
										req.m_iTargetID = enemyRole.m_iBattleID;				
										GameNetManager.Instance.AddToTurnPackage (MsgTypes.MSG_ALLFIRE_REQ, req);
								} else {
										foreach (KeyValuePair<int, RoleLogic> pair in GameWorld.Instance.Partners) {
												if (pair.Value is Role_Tower) {
														continue;
												}
												if (!pair.Value.m_bIsInBattleArea) {
														continue;
												}
						
												ShowAttackHint (pair.Value, enemyRole);
						
												if (!pair.Value.IsSkillCasting ()) {
														EventDispatcher.TriggerEvent<string, RoleLogic, object[]> (
                Events.RoleAIEvents.ChaseTarget, Events.RoleAIEvents.ChaseTarget, pair.Value, new object[]{enemyRole});
												}
										}
								}
						}
				}
		}
		
		/// <summary>
		/// Ends a press: clears the drag flags and hides the guide. A release over the UI is
		/// ignored only when no drag-move is under way, so a drag ending over the UI still clears
		/// the guide.
		/// </summary>
		public void On_NormalTouchUp (Gesture gesture)
		{
				if (_bIsOpenTouch == false) {
						return;
				}

				if (Utils.CheckIfClickUI () && dragToMove == false) {
						return;
				}
		
				touchRole = false;
				dragToMove = false;
		
				pointCircle.transform.position = new Vector3 (-100000, 0, 0);
				dragLine.SetActive (false);
				startPointGreen.SetActive (false);
		}
		
		/// <summary>
		/// Begins a drag-move. If the press did not land on a partner, it raycasts through
		/// Input.mousePosition and grabs the first partner-layer hit. It returns when no partner
		/// was found, and otherwise draws the guide to the walkable point under the finger.
		/// </summary>
		public void On_NormalDragStart (Gesture gesture)
		{
				if (_bIsOpenTouch == false) {
						return;
				}
		
				if (Utils.CheckIfClickUI ()) {
						return;
				}
		
				if (touchRole == false) {
						Ray inputRay = Camera.main.ScreenPointToRay (Input.mousePosition);
						RaycastHit[] hitObjects = Physics.RaycastAll (inputRay);
						for (int i = 0; i < hitObjects.Length; i++) {
								if (hitObjects [i].collider.gameObject.layer == LayerMask.NameToLayer ("Partner")) {
										RoleLogic role = hitObjects [i].collider.gameObject.transform.GetComponent<RoleLogic> ();
										if (TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting) {
												if (role.pvpSelf) {
														touchRole = true;
														role.SetAsControlledRole ();
												}
										} else {
												touchRole = true;
												role.SetAsControlledRole ();
										}
										break;
								}
						}
		
						if (touchRole == false) {
								return;
						}
				}
		
				dragToMove = true;
		
				Vector3 worldPointDirection;
				if ((Utils.GetClickPointInWalkable (gesture.position, out worldPointDirection))) {
						pointCircle.transform.position = worldPointDirection;
						_walkablePosition = worldPointDirection;
			
						GameObject chestNode = RoleLogic.sm_CurrentControlledRole.GetMountPoint (0);
				
						// The line starts at the edge of the role's zone circle: the chest mount
						// point plus the radius along the direction to the target. Its length is
						// the distance minus the radius, floored at 0. For example, with a
						// distance of 5, radius 1 and lineRenderSize 2, dist is 4 and the z scale
						// is 2.
						Vector3 dirFromRoleToPos = worldPointDirection - chestNode.transform.position;
						Vector3 encirclePosition = dirFromRoleToPos.normalized * RoleLogic.sm_CurrentControlledRole.MyZoneObject.m_fRadius;
						dragLine.transform.position = chestNode.transform.position + encirclePosition;
												dragLine.SetActive (true);
			
						float dist = Mathf.Max (Vector3.Distance (((RoleLogic.sm_CurrentControlledRole).transform.position), worldPointDirection) - RoleLogic.sm_CurrentControlledRole.MyZoneObject.m_fRadius, 0);
						dragLine.transform.LookAt (worldPointDirection);
			
						dragLine.transform.localScale = new Vector3 (1, 1, dist / lineRenderSize);
			
						dragLine.transform.GetChild (0).GetComponent<Renderer> ().material.mainTextureScale = new Vector2 (dist / lineRenderSize, 1);
				} else {
						// Off walkable ground the circle is parked, and _walkablePosition keeps
						// its previous value.
						pointCircle.transform.position = new Vector3 (-100000, 0, 0);
				}
		}
		
		/// <summary>
		/// Completes a drag. If drag-attack is on and the release is over an enemy, the release is
		/// handled as a tap on that enemy. When the controlled role has a non-zero mMoveEffect, the
		/// open-touch and UI checks are skipped and a walk mark is set in place of calling MoveTo.
		/// </summary>
		public void On_NormalDragEnd (Gesture gesture)
		{
				if ((RoleLogic.sm_CurrentControlledRole != null) && (RoleLogic.sm_CurrentControlledRole.mMoveEffect != 0)) {
						if (dragToMove) {
								GameObject clickObject;
								if ((closeEnemyTurnRed == false) && (Utils.CheckClickInLayer (gesture.position, LayerMask.NameToLayer ("Enemy"), out clickObject))) {
										On_NormalTouchStart (gesture);
								} else {
										Scene3DUI.Instance.SetWalkMark (_walkablePosition);
										EventDispatcher.TriggerEvent (Events.UIEvents.ScreenMouseDragUp, RoleLogic.sm_CurrentControlledRole);
								}
						}

						return;
				}
		
				if (_bIsOpenTouch == false) {
						return;
				}

				if (Utils.CheckIfClickUI () && dragToMove == false) {
						return;
				}

				if (dragToMove) {

						GameObject clickObject;
						if ((closeEnemyTurnRed == false) && (Utils.CheckClickInLayer (gesture.position, LayerMask.NameToLayer ("Enemy"), out clickObject))) {
								On_NormalTouchStart (gesture);
						} else {
								RoleLogic.sm_CurrentControlledRole.MoveTo (_walkablePosition, true);

								EventDispatcher.TriggerEvent (Events.UIEvents.ScreenMouseDragUp, RoleLogic.sm_CurrentControlledRole);
						}
				}
		}

		public Vector3 getDragUpPoint ()
		{
				// Returns the park position (-100000, 0, 0) while the circle is hidden.
				return pointCircle.transform.position;
		}
		
		/// <summary>
		/// Newbie-guide check at the end of a scripted drag. When the controlled role is closer to
		/// the circle than dist, it shows the red walk mark on the guide layer and returns 1;
		/// otherwise it sets a normal walk mark and returns 0. Either way the guide objects go back
		/// to the scene3dUI layer and are hidden.
		/// </summary>
		public int OnTestNormalDragEnd (float dist)
		{
				float roleDisPos = Vector3.Distance ((RoleLogic.sm_CurrentControlledRole).transform.position, pointCircle.transform.position);
				int result = 0;
				if (roleDisPos < dist) {
						Scene3DUI.Instance.SetWalkMark_Red (pointCircle.transform.position);
						(Scene3DUI.WalkMark_Red).SetLayer (LayerMask.NameToLayer ("NewbieGuideRole"));
						result = 1;
				} else {
						Scene3DUI.Instance.SetWalkMark (pointCircle.transform.position);
						(Scene3DUI.WalkMark_Red).SetLayer (LayerMask.NameToLayer ("scene3dUI"));
				}
				(dragLine).SetLayer (LayerMask.NameToLayer ("scene3dUI"));
				(pointCircle).SetLayer (LayerMask.NameToLayer ("scene3dUI"));		
				dragLine.SetActive (false);
				pointCircle.transform.position = new Vector3 (-100000, 0, 0);
				return result;
		}
		
		/// <summary>
		/// Scripted drag for the newbie guide. It forces lg to be the controlled role and moves the
		/// guide objects to the guide layer. The line is scaled by the full distance from the role,
		/// without the zone-radius offset that On_NormalDrag uses, and turns red when that distance
		/// is below dist.
		/// </summary>
		public void OnTestNormalDrag (Vector3 position, RoleLogic lg, float dist)
		{
				dragLine.SetActive (true);
				pointCircle.SetActive (true);
		
				RoleLogic.sm_CurrentControlledRole = lg;	
				(dragLine).SetLayer (LayerMask.NameToLayer ("NewbieGuideRole"));
				(pointCircle).SetLayer (LayerMask.NameToLayer ("NewbieGuideRole"));
				
				Vector3 worldPointDirection;
				float roleDisPos = 0;
				if ((Utils.GetClickPointInWalkable (position, out worldPointDirection))) {
						pointCircle.SetActive (true);
						pointCircle.transform.position = worldPointDirection;
						_walkablePosition = worldPointDirection;
						roleDisPos = Vector3.Distance ((RoleLogic.sm_CurrentControlledRole).transform.position, worldPointDirection);
						dragLine.transform.LookAt (worldPointDirection);
						dragLine.transform.localScale = new Vector3 (1, 1, roleDisPos / lineRenderSize);					
						dragLine.transform.GetChild (0).GetComponent<Renderer> ().material.mainTextureScale = new Vector2 (roleDisPos / lineRenderSize, 1);
			
				} else if ((Utils.GetClickPointInTerrain (position, out worldPointDirection))) {
						// Terrain fallback: only x follows the pointer, while y and z keep the
						// circle's current values, so the circle slides sideways.
						Vector3 terrainPosition = pointCircle.transform.position;
						terrainPosition.x = worldPointDirection.x;
						pointCircle.transform.position = terrainPosition;
						_walkablePosition = terrainPosition;				
						roleDisPos = Vector3.Distance ((RoleLogic.sm_CurrentControlledRole).transform.position, terrainPosition);
						dragLine.transform.LookAt (terrainPosition);
						dragLine.transform.localScale = new Vector3 (1, 1, roleDisPos / lineRenderSize);
						dragLine.transform.GetChild (0).GetComponent<Renderer> ().material.mainTextureScale = new Vector2 (roleDisPos / lineRenderSize, 1);
				}
		
				// If neither raycast hits, roleDisPos stays 0, so any positive dist selects the
				// red textures.
				if (roleDisPos < dist) {
						(dragLine.transform.GetChild (0)).GetComponent<Renderer> ().material.SetTexture ("_MainTex", dragLineRedTex);
						(pointCircle.transform.GetChild (0)).GetComponent<Renderer> ().material.SetTexture ("_MainTex", pointCircleRedTex);
				} else {
						(dragLine.transform.GetChild (0)).GetComponent<Renderer> ().material.SetTexture ("_MainTex", dragLineGreenTex);
						(pointCircle.transform.GetChild (0)).GetComponent<Renderer> ().material.SetTexture ("_MainTex", pointCircleGreenTex);				
				}

		}

		/// <summary>
		/// Reads LocalDragAttackState from LocalDoc, where 0 (also the default) turns enemy
		/// highlighting during a drag off. The setter body is empty, so the stored setting alone
		/// decides the value, and the getter method's argument is not read.
		/// </summary>
		private bool closeEnemyTurnRed {
				get { 
						int TurnMode = LocalDoc.instance.GetInt (LocalDoc.enKey.LocalDragAttackState, 0);
						if (TurnMode == 0) {
								return true;
						}

						return false;
				}       
       
				set {
				}
		}
		public void setCloseEnemyTurnRed (bool set_b)
		{
				closeEnemyTurnRed = set_b;
		}
		
		public bool getCloseEnemyTurnRed (bool set_b)
		{
				return closeEnemyTurnRed;
		}


		/// <summary>
		/// Updates the guide while a drag-move is active, using the same walkable-then-terrain
		/// fallback as the scripted drag. When drag-attack is on, it then tracks which enemy is
		/// under the finger.
		/// </summary>
		public void On_NormalDrag (Gesture gesture)
		{
				if (_bIsOpenTouch == false && _bIsOpenDrag == false) {
						return;
				}
		
				// dragging
				if (dragToMove == false) {
						return;
				}
		
				Vector3 worldPointDirection;
				if ((Utils.GetClickPointInWalkable (gesture.position, out worldPointDirection))) {
						pointCircle.SetActive (true);
						pointCircle.transform.position = worldPointDirection;
						_walkablePosition = worldPointDirection;
						// 绘制指示线
						GameObject chestNode = RoleLogic.sm_CurrentControlledRole.GetMountPoint (0);

						Vector3 dirFromRoleToPos = _walkablePosition - chestNode.transform.position;
						Vector3 encirclePosition = dirFromRoleToPos.normalized * RoleLogic.sm_CurrentControlledRole.MyZoneObject.m_fRadius;
						dragLine.transform.position = chestNode.transform.position + encirclePosition;
						float dist = Mathf.Max (Vector3.Distance (((RoleLogic.sm_CurrentControlledRole).transform.position), worldPointDirection) - RoleLogic.sm_CurrentControlledRole.MyZoneObject.m_fRadius, 0);
						dragLine.transform.LookAt (worldPointDirection);

						dragLine.transform.localScale = new Vector3 (1, 1, dist / lineRenderSize);
	
						dragLine.transform.GetChild (0).GetComponent<Renderer> ().material.mainTextureScale = new Vector2 (dist / lineRenderSize, 1);
				} else if ((Utils.GetClickPointInTerrain (gesture.position, out worldPointDirection))) {
						Vector3 terrainPosition = pointCircle.transform.position;
						terrainPosition.x = worldPointDirection.x;
						pointCircle.transform.position = terrainPosition;
						_walkablePosition = terrainPosition;
						// 绘制指示线
						GameObject chestNode = RoleLogic.sm_CurrentControlledRole.GetMountPoint (0);

						Vector3 dirFromRoleToPos = _walkablePosition - chestNode.transform.position;
						Vector3 encirclePosition = dirFromRoleToPos.normalized * RoleLogic.sm_CurrentControlledRole.MyZoneObject.m_fRadius;
						dragLine.transform.position = chestNode.transform.position + encirclePosition;
						float dist = Mathf.Max (Vector3.Distance (((RoleLogic.sm_CurrentControlledRole).transform.position), worldPointDirection) - RoleLogic.sm_CurrentControlledRole.MyZoneObject.m_fRadius, 0);
						dragLine.transform.LookAt (terrainPosition);
						dragLine.transform.localScale = new Vector3 (1, 1, dist / lineRenderSize);
						dragLine.transform.GetChild (0).GetComponent<Renderer> ().material.mainTextureScale = new Vector2 (dist / lineRenderSize, 1);
				}
		
		
				GameObject clickObject;
				if ((closeEnemyTurnRed == false) && (Utils.CheckClickInLayer (gesture.position, LayerMask.NameToLayer ("Enemy"), out clickObject))) {
						RoleLogic role = clickObject.transform.GetComponent<RoleLogic> ();
			
						// Textures swap only on transitions (no enemy to enemy, and back), not
						// every frame; the red selection circle is redrawn only when the hovered
						// enemy changes.
						if (_dragAttackRole == null) {								
								isLineRed = true;
								(dragLine.transform.GetChild (0)).GetComponent<Renderer> ().material.SetTexture ("_MainTex", dragLineRedTex); 
								(pointCircle.transform.GetChild (0)).GetComponent<Renderer> ().material.SetTexture ("_MainTex", pointCircleRedTex); 
						}
			
						if (_dragAttackRole != role) {
								_dragAttackRole = role;
								// 通知scene3dUI 敌方选中状态
								Scene3DUI.Instance.ShowRedSelectedCircle (role, true, role.MyZoneObject.m_fRadius,role.footMan.transform.position);
						}
				} else {
			
						if (_dragAttackRole != null) {
								isLineRed = false;
								(dragLine.transform.GetChild (0)).GetComponent<Renderer> ().material.SetTexture ("_MainTex", dragLineGreenTex); 
								(pointCircle.transform.GetChild (0)).GetComponent<Renderer> ().material.SetTexture ("_MainTex", pointCircleGreenTex); 
						}
			
						_dragAttackRole = null;
				}
		}
		
		/// <summary>
		/// Enemy currently under the drag, or null while the line is green; isLineRed mirrors it
		/// and Init resets it.
		/// </summary>
		private RoleLogic _dragAttackRole;
		private bool isLineRed;
		
		// skill touch
		public void On_SkillSelectTouchStart (Gesture gesture)
		{
				if (_bIsPropSkill) {
						if (TollgateAI.Instance.mVirtualRole.CurrentSkill == null) {
								return;
						}
				} else if (RoleLogic.sm_CurrentControlledRole.CurrentSkill == null) {
						return;
				}
				if (_bIsOpenTouch == false) {
						return;
				}
		
				if (Utils.CheckIfClickUI ()) {
						return;
				}
		
				_bIsUseSkillTouchBegin = true;
		
				if (_bIsPropSkill) {
						// Marks the press as begun so that the matching touch up is accepted.
						TollgateAI.Instance.mVirtualRole.SkillSelectMouseDown (gesture.position);
				} else {
						RoleLogic.sm_CurrentControlledRole.SkillSelectMouseDown (gesture.position);
				}
		}
		
		public void On_SkillSelectTouchUp (Gesture gesture)
		{
				if (_bIsOpenTouch == false) {
						return;
				}
		
				// prevent error extra touch up event
				if (_bIsUseSkillTouchBegin == false) {
						return;
				}
		
				_bIsUseSkillTouchBegin = false;
		
				if (_bIsPropSkill) {
						TollgateAI.Instance.mVirtualRole.SkillSelectMouseUp ();
				} else {
						RoleLogic.sm_CurrentControlledRole.SkillSelectMouseUp ();
				}
		}
		
		//PutRole
		public void On_PutRoleTouchStart (Gesture gesture)
		{
				if (_bIsOpenTouch == false) {
						return;
				}
		
				if (Utils.CheckIfClickUI ()) {
						return;
				}
		
				_bIsPutRolePress = true;
				IsCanPut = false;
				LinkObject.SRFC ("Panel_RoleIcon", "BeginPut");
		
				Vector3 worldPoint;
				bool res=Utils.GetClickPointInWalkable (gesture.position, out worldPoint);
				// The terrain raycast runs only when the walkable raycast misses, and it
				// overwrites worldPoint.
				if (res || Utils.GetClickPointInTerrain (gesture.position, out worldPoint)) {
						Vector3 endPoint = GetPutPosition (worldPoint);
			
						_putPosition = endPoint;
						_transparentRole.mRootGameObject.transform.position = endPoint;
						_transparentRole.mRootGameObject.SetActive (true);
						if (PVPManager.Instance.IsRoomOwner) {
								_transparentRole.SetRoleFaceDirectly (Vector3.right);
						} else {
								_transparentRole.SetRoleFaceDirectly (Vector3.left);
						}
				}
		}
		
		/// <summary>
		/// On release it leaves put mode first, which restores the Normal handlers. It then queues
		/// a PutRoleReq with the preview's role id, level, star, camp and last snapped position. If
		/// no point was hit during the press, _putPosition still holds its earlier value.
		/// </summary>
		public void On_PutRoleTouchUp (Gesture gesture)
		{
				if (_bIsOpenTouch == false) {
						return;
				}
		
				//防止额外的touch up
				if (_bIsPutRolePress == false) {
						return;
				}
		
				_bIsPutRolePress = false;
		
				ExitPutRoleMode ();
		
				PutRoleReq req = new PutRoleReq ();
				req.m_iUID = PVPManager.Instance.m_iUID;
				req.m_iRoleID = _transparentRole.m_iRoleID;
				req.m_iLevel = _transparentRole.mRoleRunData.level;
				req.m_iStar = _transparentRole.mRoleRunData.star;
				req.m_iCampID = _transparentRole.mRoleCamp.m_iCampID;
				req.mPutPosition = (MyVector3)_putPosition;
				GameNetManager.Instance.AddToTurnPackage (MsgTypes.MSG_PUTROLE_REQ, req);
				LinkObject.SRFC ("Panel_RoleIcon", "EndPut");
		}
		
		/// <summary>
		/// Same snapping as the put touch start, without the UI check or the facing change.
		/// </summary>
		public void On_PutRoleDrag (Gesture gesture)
		{
				if (_bIsOpenTouch == false) {
						return;
				}
		
				Vector3 worldPoint;
				bool res=Utils.GetClickPointInWalkable (gesture.position, out worldPoint);
				if (res || Utils.GetClickPointInTerrain (gesture.position, out worldPoint)) {
						Vector3 endPoint = GetPutPosition (worldPoint);
			
						_putPosition = endPoint;
						_transparentRole.mRootGameObject.transform.position = endPoint;
						_transparentRole.mRootGameObject.SetActive (true);
				}
		}
		
		/// <summary>
		/// Sends a mouse-down with the new position on each drag frame, so target selection follows
		/// the finger.
		/// </summary>
		public void On_SkillSelectDrag (Gesture gesture)
		{
				if (_bIsOpenTouch == false) {
						return;
				}
		
				if (Utils.CheckIfClickUI ()) {
						return;
				}
		
				if (_bIsPropSkill) {
						TollgateAI.Instance.mVirtualRole.SkillSelectMouseDown (gesture.position);
				} else {
						RoleLogic.sm_CurrentControlledRole.SkillSelectMouseDown (gesture.position);
				}
		}
		
		/// <summary>
		/// _bIsPropSkill is set before the re-entry guard, so calling this again while already in
		/// the mode switches which role receives input.
		/// </summary>
		public void EnterSelectSkillTarget (bool isPropSkill = false)
		{
				_bIsPropSkill = isPropSkill;
		
				//防止多次进入导致错误
				if (_touchMode == TouchMode.SelectSkillTarget) {
						return;
				}
		
				_touchMode = TouchMode.SelectSkillTarget;
				RemoveAllEvent ();
				EasyTouch.On_TouchStart += On_SkillSelectTouchStart;
				EasyTouch.On_TouchUp += On_SkillSelectTouchUp;
				EasyTouch.On_Drag += On_SkillSelectDrag;
		}
		
		/// <summary>
		/// Besides restoring the Normal handlers, it clears the prop-skill flag and any pending
		/// skill press.
		/// </summary>
		public void ExitSelectSkillTarget ()
		{
				//防止退出安全的技能调用时候任然有按键触发
				if (_touchMode == TouchMode.Normal) {
						return;
				}
				_touchMode = TouchMode.Normal;
				RemoveAllEvent ();
				EasyTouch.On_Drag += On_NormalDrag;
				EasyTouch.On_DragStart += On_NormalDragStart;
				EasyTouch.On_DragEnd += On_NormalDragEnd;
				EasyTouch.On_TouchStart += On_NormalTouchStart;
				EasyTouch.On_TouchUp += On_NormalTouchUp;
		
				_bIsPropSkill = false;
				_bIsUseSkillTouchBegin = false;
		}
		
		/// <summary>
		/// The mode is set before the IsCanPut check, so when IsCanPut is false the mode reads
		/// PutRole while the Normal handlers stay attached. The previous preview is moved to the
		/// origin, and the new one is the list entry whose m_iRoleID equals roleData.id_od.
		/// </summary>
		public void EnterPutRoleMode (bsRoleRunData roleData)
		{
				if (_touchMode == TouchMode.PutRole) {
						return;
				}
				_touchMode = TouchMode.PutRole;
		
				if (false == IsCanPut) {
						return;
				}
		
				RemoveAllEvent ();
				EasyTouch.On_TouchStart += On_PutRoleTouchStart;
				EasyTouch.On_TouchUp += On_PutRoleTouchUp;
				EasyTouch.On_Drag += On_PutRoleDrag;
		
				if (_transparentRole != null)
						_transparentRole.SetRolePosition (Vector3.zero);
				_transparentRole = PVPManager.Instance.mTranparentRoleList.Find ((data) => {
						return data.m_iRoleID == roleData.id_od;
				});
				_transparentRole.mRootGameObject.SetActive (false);
		
				if (PVPManager.Instance.IsRoomOwner) {
						mLeftPutArea.SetActive (true);
				} else {
						mRightPutArea.SetActive (true);
				}
		}
		
		/// <summary>
		/// Restores the Normal handlers and hides this player's placement area marker.
		/// </summary>
		public void ExitPutRoleMode ()
		{
				if (_touchMode == TouchMode.Normal) {
						return;
				}

				_touchMode = TouchMode.Normal;
				RemoveAllEvent ();
				EasyTouch.On_Drag += On_NormalDrag;
				EasyTouch.On_DragStart += On_NormalDragStart;
				EasyTouch.On_DragEnd += On_NormalDragEnd;
				EasyTouch.On_TouchStart += On_NormalTouchStart;
				EasyTouch.On_TouchUp += On_NormalTouchUp;

				if (PVPManager.Instance.IsRoomOwner) {
						mLeftPutArea.SetActive (false);
				} else {
						mRightPutArea.SetActive (false);
				}
		}
		
		/// <summary>
		/// Hides the guide objects without touching the drag flags; CancelTouch does both.
		/// </summary>
		public void HideAll ()
		{
				pointCircle.transform.position = new Vector3 (-100000, 0, 0);
				dragLine.SetActive (false);
				startPointGreen.SetActive (false);
		}
		
		public void CancelTouch ()
		{
				// 重置
				touchRole = false;
				dragToMove = false;
		
				pointCircle.transform.position = new Vector3 (-100000, 0, 0);
				dragLine.SetActive (false);
				startPointGreen.SetActive (false);
		}
		
		/// <summary>
		/// Builds a private copy of the pathfinding grid in which only cells inside this player's
		/// half count as open. The room owner gets the left rectangle and the other player the
		/// right one. GetPutPosition and IsSurroundingGridBlocked read only this copy.
		/// </summary>
		public void InitGrids ()
		{
				_grids = new Grid[AIGridPathFind.Instance.mMapWd, AIGridPathFind.Instance.mMapHt];
				for (int w = 0; w < AIGridPathFind.Instance.mMapWd; w++) {
						for (int h = 0; h < AIGridPathFind.Instance.mMapHt; h++) {
								_grids [w, h] = AIGridPathFind.Instance.grids [w, h].Clone ();
				
								if (PVPManager.Instance.IsRoomOwner) {
										if (!Utils.InRect (_grids [w, h].mWorldCenterPosition, AIGridPathFind.Instance.mLeftUp, AIGridPathFind.Instance.mLeftDown, PVPManager.LEFT_DOWN, PVPManager.LEFT_UP)) {
												_grids [w, h].m_bIsBlocked = true;
										} else {
												_grids [w, h].m_bIsBlocked = false;
										}
								} else {
										if (!Utils.InRect (_grids [w, h].mWorldCenterPosition, PVPManager.RIGHT_UP, PVPManager.RIGHT_DOWN, AIGridPathFind.Instance.mRightDown, AIGridPathFind.Instance.mRightUp)) {
												_grids [w, h].m_bIsBlocked = true;
										} else {
												_grids [w, h].m_bIsBlocked = false;
										}
								}
						}
				}
		}

		/// <summary>
		/// Removes every delegate on the five EasyTouch events, including any that other classes
		/// subscribed, so each mode switch must resubscribe its own set afterwards.
		/// </summary>
		public void RemoveAllEvent ()
		{
				RemoveEvent (EasyTouch.instance, "On_Drag");
				RemoveEvent (EasyTouch.instance, "On_DragStart");
				RemoveEvent (EasyTouch.instance, "On_DragEnd");
				RemoveEvent (EasyTouch.instance, "On_TouchStart");
				RemoveEvent (EasyTouch.instance, "On_TouchUp");
		}

		/// <summary>
		/// Reads the delegates stored in the field with the same name as the event and detaches
		/// each one through the event's remove accessor; nothing happens when that field is missing
		/// or empty.
		/// </summary>
		private void RemoveEvent<T> (T c, string name)
		{
				System.Delegate[] tempList = GetObjectEventList (c, name);
				if (tempList != null) {
						foreach (var temp in tempList) {
								typeof(T).GetEvent (name).RemoveEventHandler (c, temp);
						}
				}
		}

		private System.Delegate[] GetObjectEventList (System.Object p_Object, string p_EventName)
		{
				// Searches instance and static, public and non-public fields, so a static event's
				// backing field is found even though an instance is passed.
				System.Reflection.FieldInfo targetFieldInfo = p_Object.GetType ().GetField (p_EventName, System.Reflection.BindingFlags.Instance 
                                                                                    | System.Reflection.BindingFlags.Static 
                                                                                    | System.Reflection.BindingFlags.NonPublic 
                                                                                    | System.Reflection.BindingFlags.Public);
				if (targetFieldInfo == null)
						return null;

				object tempObject = targetFieldInfo.GetValue (p_Object);
				if (tempObject != null && tempObject is System.Delegate) {
						System.Delegate eventD = tempObject as System.Delegate;
						return eventD.GetInvocationList (); 
				}
				return null;
		}

		/// <summary>
		/// Keeps the touched point when its cell and the surrounding rings within bodySize are
		/// clear. Otherwise it scans the whole grid for the nearest clear cell and returns that
		/// cell's centre. Either way the returned y is 10.
		/// </summary>
		private Vector3 GetPutPosition (Vector3 position)
		{
				Vector2 index = AIGridPathFind.Instance.TransWorldPositionToGridIndex (position);
				if (false == IsSurroundingGridBlocked (_grids [(int)index.x, (int)index.y], _transparentRole.mRoleRunData.bodySize)) {
						position.y = 10;
						return position;
				}
		
				float minDis = 100000000;
				Grid ret = null;
		
				// Distances are measured with y set to 0. The full scan costs width × height ×
				// (2·bodySize+1)² cell checks.
				position.y = 0;
				
				for (int w = 0; w < AIGridPathFind.Instance.mMapWd; w++) {
						for (int h = 0; h < AIGridPathFind.Instance.mMapHt; h++) {
								if (false == IsSurroundingGridBlocked (_grids [w, h], _transparentRole.mRoleRunData.bodySize)) {
										float dis = Vector3.Distance (_grids [w, h].mWorldCenterPosition, position);
										if (dis < minDis) {
												minDis = dis;
												ret = _grids [w, h];
										}
								}
						}
				}
		
				return new Vector3 (ret.mWorldCenterPosition.x, 10, ret.mWorldCenterPosition.z);
		}
		
		/// <summary>
		/// Restarts the shared 0.5-second hide timer and walks the pool in order. An entry already
		/// showing this attacker is freed if it comes before the first free entry, and the first
		/// free entry, possibly the one just freed, is used for the new hint.
		/// </summary>
		public void ShowAttackHint (RoleLogic attacker, RoleLogic victim)
		{
				_fAttackHintTime = 0.5f;
		
				AttackHintInfo aHintInfo = null;
		
				for (int i = 0; i < _attackHintInfoList.Count; i++) {
						if (_attackHintInfoList [i].m_isUsed && _attackHintInfoList [i].mAttacker == attacker) {
								_attackHintInfoList [i].Reset ();
						}
			
						if (_attackHintInfoList [i].m_isUsed == false) {
								aHintInfo = _attackHintInfoList [i];
								aHintInfo.Init (attacker, victim);
								return;
						}
				}
		
				// Reached only when all six entries are busy with other attackers.
				if (aHintInfo == null) {
						Debuger.LogError ("找不到可用的攻击指示资源！");
						return;
				}
		}
		
		/// <summary>
		/// Checks the cell itself, then the (2n+1)-by-(2n+1) square around it in _grids, skipping
		/// neighbours outside the map. For example, n = 1 checks 9 cells and n = 2 checks 25.
		/// </summary>
		public bool IsSurroundingGridBlocked (Grid g, int circleNum = 1)
		{
				if (g.m_bIsBlocked == true) {
						return true;
				}
		
				for (int w = -circleNum; w <= circleNum; ++w) {
						for (int h = -circleNum; h <= circleNum; ++h) {
								int x = g.m_iXIndex + w;
								int y = g.m_iYIndex + h;
				
								if (x > -1 && x < AIGridPathFind.Instance.mMapWd && y > -1 && y < AIGridPathFind.Instance.mMapHt) {
										if (_grids [x, y].m_bIsBlocked == true) {
												return true;
										}
								}
						}
				}
		
				return false;
		}
}
