using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using ZendaVo.Util;

// The game's own core: the event bus, the calls to panels by name, the battle's frame driver and the
// area queries over the battle's entities.
public class CoreTests
{
	static void FreshEngine()
	{
		UnityHost.Reset();
		UnityHost.Root = Path.Combine(Path.GetTempPath(), "tcore-" + Guid.NewGuid().ToString("N"));
		UnityHost.FrameTime = 1f / 30f;
		GameWorld.Instance.Destroy();
		SystemSwitch.AutoPlay = false;
		Utils.GamePause(false);
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	// The battle scene as far as the skill panel looks it up: a PVP tollgate and the panel with its
	// return, auto (with its two state icons and lock) and next-stage buttons and the prop button.
	static Panel_Skill LoadBattleUi()
	{
		Panel_Skill panel = null;
		// The tables are open long before a battle; leaving one (TollgateAI.OnDestroy) opens them if not.
		GameDataFiles.Build(Path.Combine(AppContext.BaseDirectory, "Data"), Application.persistentDataPath);
		TollgateAI.sm_iType = (int)TollgateType.PVP;
		UnityHost.RegisterScene("CoreTestsBattle", () =>
		{
			new GameObject("TollgateAI").AddComponent<TollgateAI>();
			GameObject go = Child(new GameObject("UI Root"), "Panel_Skill");
			panel = go.AddComponent<Panel_Skill>();
			panel.Btn_Return = Child(go, "Btn_Return");
			panel.btn_Auto = Child(go, "Btn_Auto");
			panel.btn_Auto.AddComponent<UIEventListener>();
			GameObject scale = Child(Child(panel.btn_Auto, "Ani_Auto"), "Ani_BtnScale");
			Child(scale, "locked");
			Child(scale, "1");
			Child(scale, "2");
			panel.btn_Next_stage = Child(go, "Btn_Next_stage");
			panel.btn_Next_stage.AddComponent<UIEventListener>();
			panel.Btn_PropSkill = Child(go, "Btn_PropSkill");
			panel.Btn_PropSkill.AddComponent<BoxCollider>();
			SkillButton prop = panel.Btn_PropSkill.AddComponent<SkillButton>();
			prop.Dead = Child(panel.Btn_PropSkill, "Dead");
		});
		UnityHost.LoadScene("CoreTestsBattle");
		TollgateAI.sm_iType = -1;
		return panel;
	}

	[Fact]
	public void SkillPanelHearsTheFightBeginFromAwakeUntilDestroyed()
	{
		FreshEngine();
		Panel_Skill panel = LoadBattleUi();
		SkillButton prop = panel.Btn_PropSkill.GetComponent<SkillButton>();
		prop.bEnable = false;

		EventDispatcher.TriggerEvent(Events.SceneEvents.FightBegin);
		Assert.True(prop.bEnable);

		UnityEngine.Object.DestroyImmediate(panel);
		prop.bEnable = false;
		EventDispatcher.TriggerEvent(Events.SceneEvents.FightBegin);
		Assert.False(prop.bEnable);
	}

	[Fact]
	public void DispatchMatchesTypedArgumentsAndRemovesByMethodAndTarget()
	{
		FreshEngine();
		List<string> heard = new List<string>();
		void OnAiEvent(string type, RoleLogic role, object[] param) { heard.Add(type + ":" + param[0]); }
		void OnEntity(EntityBase entity) { heard.Add("entity"); }
		void OnBool(bool b) { heard.Add("bool"); }
		void Once() { heard.Add("once"); EventDispatcher.RemoveEventListener(Events.SceneEvents.ExitBegin, Once); }
		void After() { heard.Add("after"); }

		EventDispatcher.AddEventListener<string, RoleLogic, object[]>(Events.SceneEvents.EnterSceneMove, OnAiEvent);
		EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.SceneEvents.EnterSceneMove, "move", null, new object[] { 7 });
		// A listener of a base type hears a role; one of another type is skipped, not thrown at.
		EventDispatcher.AddEventListener<bool>(Events.RoleEvents.RoleDead, OnBool);
		EventDispatcher.AddEventListener<EntityBase>(Events.RoleEvents.RoleDead, OnEntity);
		EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.RoleDead, null);
		// Two classes' members of one name are two events.
		EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.RoleAIEvents.BuffDisappear, "buff", null, new object[] { 1 });
		Assert.Equal(new[] { "move:7", "entity" }, heard);

		// Removed by a new delegate of the same method and target, as the game's OnDestroy does.
		EventDispatcher.RemoveEventListener(Events.RoleEvents.RoleDead, new Action<EntityBase>(OnEntity));
		EventDispatcher.RemoveEventListener(Events.RoleEvents.RoleDead, new Action<bool>(OnBool));
		EventDispatcher.RemoveEventListener(Events.SceneEvents.EnterSceneMove, new Action<string, RoleLogic, object[]>(OnAiEvent));
		heard.Clear();
		EventDispatcher.TriggerEvent<RoleLogic>(Events.RoleEvents.RoleDead, null);
		EventDispatcher.TriggerEvent<string, RoleLogic, object[]>(Events.SceneEvents.EnterSceneMove, "move", null, new object[] { 7 });
		Assert.Empty(heard);

		// A listener that removes itself while the event runs doesn't cost the next one its turn.
		EventDispatcher.AddEventListener(Events.SceneEvents.ExitBegin, Once);
		EventDispatcher.AddEventListener(Events.SceneEvents.ExitBegin, After);
		EventDispatcher.TriggerEvent(Events.SceneEvents.ExitBegin);
		EventDispatcher.TriggerEvent(Events.SceneEvents.ExitBegin);
		EventDispatcher.RemoveEventListener(Events.SceneEvents.ExitBegin, After);
		Assert.Equal(new[] { "once", "after", "after" }, heard);
	}

	[Fact]
	public void SrfcReachesThePrivateAutoPlaySwitchOfTheLiveSkillPanel()
	{
		FreshEngine();
		Panel_Skill panel = LoadBattleUi();
		Transform icons = panel.btn_Auto.transform.Find("Ani_Auto/Ani_BtnScale");

		SystemSwitch.AutoPlay = true;
		LinkObject.SRFC("Panel_Skill", "switchUIAutoPlay");
		Assert.True(icons.Find("1").gameObject.activeSelf);
		Assert.False(icons.Find("2").gameObject.activeSelf);

		SystemSwitch.AutoPlay = false;
		LinkObject.SRFC("Panel_Skill", "switchUIAutoPlay");
		Assert.False(icons.Find("1").gameObject.activeSelf);
		Assert.True(icons.Find("2").gameObject.activeSelf);
	}

	[Fact]
	public void RfcCallsOnlyMarkedMethodsOfLivePanelsAndGroupsReachHiddenOnes()
	{
		FreshEngine();
		Panel_Skill panel = LoadBattleUi();
		new GameObject("UIManager").AddComponent<UIManager>();

		// SetPVEAuto is public but not marked [RFC]: a call by name must not reach it.
		LinkObject.SRFC("Panel_Skill", "SetPVEAuto", true);
		Assert.False(SystemSwitch.AutoPlay);

		// Paused, the hide group switches the panel off at once; the show group still finds it.
		Time.timeScale = 0f;
		LinkObject.SRFC(RFCGroup.UIHide);
		Assert.False(panel.gameObject.activeSelf);
		LinkObject.SRFC(RFCGroup.UIShow);
		Assert.True(panel.gameObject.activeSelf);

		// A destroyed panel is no longer called.
		GameObject go = panel.gameObject;
		UnityEngine.Object.DestroyImmediate(panel);
		LinkObject.SRFC(RFCGroup.UIHide);
		Assert.True(go.activeSelf);
	}

	// The panel's edge tween runs out on a hide from where the show left it, and in again on the next show, over its
	// time rather than snapping to its end.
	[Fact]
	public void HideAndShowGroupsRunThePanelsTweenFromItsOtherEnd()
	{
		FreshEngine();
		Panel_Skill panel = LoadBattleUi();
		new GameObject("UIManager").AddComponent<UIManager>();
		TweenPosition tween = panel.gameObject.AddComponent<TweenPosition>();
		tween.from = new Vector3(0, -200, 0);
		tween.duration = 0.3f;

		LinkObject.SRFC(RFCGroup.UIShow);
		for (int i = 0; i < 30 && tween.enabled; i++)
		{
			UnityHost.Step();
		}
		Assert.Equal(tween.to, panel.transform.localPosition);

		LinkObject.SRFC(RFCGroup.UIHide);
		Assert.Equal(tween.to, panel.transform.localPosition);
		UnityHost.Step();
		Assert.True(tween.enabled);
		for (int i = 0; i < 30 && tween.enabled; i++)
		{
			UnityHost.Step();
		}
		Assert.Equal(tween.from, panel.transform.localPosition);

		LinkObject.SRFC(RFCGroup.UIShow);
		Assert.Equal(tween.from, panel.transform.localPosition);
		UnityHost.Step();
		Assert.True(tween.enabled);
	}

	// The battle map as the grid, buff and terrain-buff managers find it: "mainMap" and its walkable corners.
	internal static GameObject BuildMap(float size = 6)
	{
		return BattleContent.Map(size);
	}

	[Fact]
	public void GameDriverTicksTheWorldOncePerLogicStepUntilStopped()
	{
		FreshEngine();
		UnityHost.FrameTime = 2 * GameDriver.LOGIC_STEP;
		BuildMap();
		int world = GameWorld.curzhengCount;

		GameDriver.BuildDriver();
		GameDriver driver = GameDriver.Instance;
		for (int i = 0; i < 3; i++)
		{
			UnityHost.Step();
		}
		Assert.Equal(6, GameWorld.curzhengCount - world);
		Assert.Equal(6, GameDriver.sm_iValidGameFrameCount);
		Assert.Equal(6 * GameDriver.LOGIC_STEP, driver.time, 4);

		// Double speed runs twice the logic frames in the same frames; stopped or paused, none run.
		SystemSwitch.AccelerateTwoSpeed();
		UnityHost.Step();
		SystemSwitch.StopAccelerate();
		driver.StopDriver();
		UnityHost.Step();
		Utils.GamePause(true);
		driver.StartDriver();
		UnityHost.Step();
		Utils.GamePause(false);
		UnityHost.Step();
		Assert.Equal(12, GameWorld.curzhengCount - world);

		driver.DestroyBuilder();
		UnityHost.Step();
		Assert.True(GameDriver.Instance == null);
		Assert.True(driver.getQuitSpyGame());
		Assert.Equal(12, GameWorld.curzhengCount - world);
	}

	[Fact]
	public void LockStepRunsOnlyReceivedTurnsAndCatchesUpWhenBehind()
	{
		FreshEngine();
		UnityHost.FrameTime = 2 * GameDriver.LOGIC_STEP;
		GameNetManager net = GameNetManager.Instance;
		net.openDisConnectWork(2); // nothing goes out, and no turn is made up locally
		BuildMap();
		GameDriver.BuildDriver();
		GameDriver driver = GameDriver.Instance;
		driver.StartLockStep();
		int world = GameWorld.curzhengCount;

		UnityHost.Step();
		Assert.Equal(0, GameWorld.curzhengCount - world);

		// One turn is FRAMES_PER_TURN logic frames, then the driver waits for the next.
		net.ReceivedTurnIDList.Add(1);
		for (int i = 0; i < 4; i++)
		{
			UnityHost.Step();
		}
		Assert.Equal(GameDriver.FRAMES_PER_TURN, GameWorld.curzhengCount - world);
		Assert.Equal(1, driver.LockStepTurnID);

		// Four turns waiting: a whole turn runs in a frame whose clock allows one logic frame.
		net.ReceivedTurnIDList.AddRange(new[] { 2, 3, 4, 5 });
		UnityHost.FrameTime = GameDriver.LOGIC_STEP / 2;
		UnityHost.Step();
		Assert.True(GameWorld.curzhengCount - world >= 2 * GameDriver.FRAMES_PER_TURN);
		for (int i = 0; i < 40; i++)
		{
			UnityHost.Step();
		}
		Assert.Equal(5 * GameDriver.FRAMES_PER_TURN, GameWorld.curzhengCount - world);
		Assert.Equal(5, driver.LockStepTurnID);
	}

	// A role's logic object as the game lays it out: the "lbi" child of the model that moves.
	static int Entity(float x, float y, float z)
	{
		GameObject model = new GameObject("model");
		model.transform.position = new Vector3(x, y, z);
		return Child(model, "lbi").AddComponent<MovableEntity>().m_iInstanceID;
	}

	[Fact]
	public void RangeAndSectorQueriesFindTheEntitiesOnTheGroundInKeyOrder()
	{
		FreshEngine();
		int self = Entity(0, 0, 0);
		int high = Entity(1.5f, 5, 0);
		int front = Entity(0, 0, 2);
		int wide = Entity(2, 0, 1);
		Entity(0, 0, -2.5f);
		Entity(0, 0, 4);

		// Heights are ignored; the edge of the circle counts; ids come sorted, not in the order made.
		Assert.Equal(new[] { front, high, self }, Utils.GetEntitiesInRange(Vector3.zero, 2f).ToArray());

		// The offset is in the transform's own space: turned to face +x, 3 ahead is (3, 0, 0).
		GameObject aoe = new GameObject("AOE");
		aoe.transform.rotation = Quaternion.Euler(0, 90, 0);
		Assert.Equal(new[] { wide, high }, Utils.GetEntitiesInRange(aoe.transform, 1.6f, 0, 0, 3).ToArray());

		// A 90-degree fan facing +z: 45 degrees to each side (not wide, at 63), the apex included,
		// nothing behind or past the radius.
		aoe.transform.rotation = Quaternion.identity;
		Assert.Equal(new[] { front, self }, Utils.GetEntitiesInSector(aoe.transform, 3f, 90f).ToArray());
	}

	// A step that runs once and then is over; it counts each time it is asked for a next step.
	class OneStep : System.Collections.IEnumerator
	{
		public int Asked;
		public object Current { get { return null; } }
		public bool MoveNext() { return ++Asked == 1; }
		public void Reset() { }
	}

	static System.Collections.IEnumerator EndsOnANestedOne(OneStep nested)
	{
		yield return nested;
	}

	[Fact]
	public void HandSteppedCoroutineWhoseLastYieldIsANestedOneEnds()
	{
		OneStep nested = new OneStep();
		CoroutineMgr mgr = CoroutineMgr.InstanceOnCurThread();
		mgr.StartCoroutine(EndsOnANestedOne(nested));
		for (int update = 0; update < 10; update++)
			mgr.Update();
		// Its one step and its end; once the outer one has ended nothing steps it again.
		Assert.Equal(2, nested.Asked);
	}
}
