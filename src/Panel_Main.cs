/*
 * Battle HUD for the runtime switches kept in the static SystemSwitch class: skill pause, auto
 * play, enemy search mode, partner and enemy AI, and partner and enemy battle numbers. Start
 * writes each label from the current switch value and deactivates every toggle button and a
 * full-screen particle effect. OnItemClick flips a switch, rewrites its label and applies the
 * change to the roles held in GameWorld.Instance. The RFC-tagged methods are entry points reached
 * by name: Hide and Show belong to the UI hide and show groups, shiXueFx plays the effect, and
 * prmaOpenAuto and prmaOpenPause apply auto and pause. Auto changes also call
 * SetAllSkillButtonActive on Panel_Skill through this.RFC.
 */
using UnityEngine;
using BehaviorTree;

public class Panel_Main : BaseItem 
{	
	public GameObject Btn_Pause;
	
	public GameObject Btn_Auto;
	
	public GameObject Btn_Search;
	
	public GameObject Btn_SetPartnerAI;
	
	public GameObject Btn_SetEnemyAI;
	
	public GameObject Btn_SetPartnerBattleNumber;
	
	public GameObject Btn_SetEnemyBattleNumber;

	public GameObject UI_battle_shixue_quanping_A;
	/// <summary>
	/// Cached in Start; shiXueFx dereferences it without a check, so it needs Start to have run
	/// first.
	/// </summary>
	private ParticleSystem _UI_battle_shixue_quanping_A;

	public UILabel Lab_SetPartnerAI;
	public UILabel Lab_SetEnemyAI;
	public UILabel Lab_SetPartnerBattleNumber;
	public UILabel Lab_SetEnemyBattleNumber;
	
	public UILabel Lab_PauseContent;
	public UILabel Lab_AutoContent;
	public UILabel Lab_SearchContent;
	
	protected override void Start()
	{
		base.Start();
		if (SystemSwitch.UseSkillPause)
		{
			Lab_PauseContent.text = "暂停已开启";
		}
		else
		{
			Lab_PauseContent.text = "暂停已关闭";
		}
		
		if (SystemSwitch.AutoPlay)
		{
			Lab_AutoContent.text = "自动已开启";
		}
		else
		{
			Lab_AutoContent.text = "自动已关闭";
		}

        // Only modes 1 and 2 are recognised; any other value shows the error label, and a click on
        // Btn_Search leaves such a value unchanged.
        if (SystemSwitch.SearchEnemyMode == 1)
			Lab_SearchContent.text = "世界范围内";
        else if (SystemSwitch.SearchEnemyMode == 2)
            Lab_SearchContent.text = "攻击范围内";
        else
            Lab_SearchContent.text = "错误模式";

        if (SystemSwitch.SetPartnerAI)
            Lab_SetPartnerAI.text = "友方AI已开启";
        else
            Lab_SetPartnerAI.text = "友方AI已关闭";

        if (SystemSwitch.SetEnemyAI)
            Lab_SetEnemyAI.text = "敌方AI已开启";
        else
            Lab_SetEnemyAI.text = "敌方AI已关闭";

        if (SystemSwitch.SetEnemyBattleNumber)
            Lab_SetEnemyBattleNumber.text = "敌方数字已开启";
        else
            Lab_SetEnemyBattleNumber.text = "敌方数字已关闭";

        if (SystemSwitch.SetPartnerBattleNumber)
            Lab_SetPartnerBattleNumber.text = "友方数字已开启";
        else
            Lab_SetPartnerBattleNumber.text = "友方数字已关闭";

        // Every toggle button is hidden here, so their click branches run only if the buttons are
        // shown again or, for Btn_Pause, through prmaOpenPause, which calls OnItemClick directly.
        Btn_SetPartnerAI.SetActive(false);
        Btn_SetEnemyAI.SetActive(false);
        Btn_SetPartnerBattleNumber.SetActive(false);
        Btn_SetEnemyBattleNumber.SetActive(false);

        Btn_Pause.SetActive(false);
        Btn_Auto.SetActive(false);
        Btn_Search.SetActive(false);

        // The object is deactivated and playOnAwake turned off, so the effect appears only when
        // shiXueFx activates and plays it.
        _UI_battle_shixue_quanping_A = UI_battle_shixue_quanping_A.GetComponent<ParticleSystem>();
        _UI_battle_shixue_quanping_A.gameObject.SetActive(false);
        _UI_battle_shixue_quanping_A.playOnAwake = false;
    }

    [RFC(RFCGroup.UIHide)]
    public void Hide()
    {
        // The null check covers a Hide that arrives before Start has cached the particle
        // component.
        gameObject.SetActive(false);

        if (_UI_battle_shixue_quanping_A != null)
        {
            _UI_battle_shixue_quanping_A.gameObject.SetActive(false);
        }
    }

    [RFC(RFCGroup.UIShow)]
    public void Show()
    {
        gameObject.SetActive(true);
    }

    [RFC]
    public void shiXueFx()
    {
        // Each call reactivates the effect and calls Play on it.
        _UI_battle_shixue_quanping_A.gameObject.SetActive(true);
        _UI_battle_shixue_quanping_A.Play();
    }

    [RFC]
    public void prmaOpenAuto()
    {
		// Reads AutoPlay but does not change it or its label. When it is off, partners get
		// BT_Manual and skill buttons are shown. When it is on, partners get BT_Auto and the
		// buttons are hidden.
		if (SystemSwitch.AutoPlay == false)
		{
			foreach (var item in GameWorld.Instance.Partners)
			{
                // In a PVPHunting tollgate only partners with pvpSelf true are switched; in every
                // other tollgate type all partners are.
                if (TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting && item.Value.pvpSelf == false)
                {
                    continue;
                }

				item.Value.m_AI = new BT_Manual();
			}
            this.RFC("Panel_Skill", "SetAllSkillButtonActive", new object[] { true });
		}
		else
		{
			foreach (var item in GameWorld.Instance.Partners)
			{
                if (TollgateAI.Instance.mTollgateType == TollgateType.PVPHunting && item.Value.pvpSelf == false)
                {
                    continue;
                }

				item.Value.m_AI = new BT_Auto();
			}
            this.RFC("Panel_Skill", "SetAllSkillButtonActive", new object[] { false });
		}
    }

    [RFC]
    public void prmaOpenPause()
    {
        // Flips UseSkillPause through the Btn_Pause branch, then sets timeScale from the new
        // value: true gives 0, freezing scaled time, false gives 1.
        OnItemClick(Btn_Pause, string.Empty);

        Time.timeScale = SystemSwitch.UseSkillPause ? 0 : 1;
    }
	
	public override void OnItemClick(GameObject go, string pathInHierarchy)
	{
		if (go == Btn_Pause)
		{
			if (SystemSwitch.UseSkillPause)
			{
                SystemSwitch.UseSkillPause = false;
				Lab_PauseContent.text = "暂停已关闭";
			}
			else
			{
                SystemSwitch.UseSkillPause = true;
				Lab_PauseContent.text = "暂停已开启";
			}
		}
		else if (go == Btn_Auto)
		{
			// Flips AutoPlay first, then assigns the matching AI to every partner, with no
			// PVPHunting filter, and sets Panel_Skill's buttons to the opposite of auto.
			if (SystemSwitch.AutoPlay)
			{
                SystemSwitch.AutoPlay = false;
				Lab_AutoContent.text = "自动已关闭";
				foreach (var item in GameWorld.Instance.Partners)
				{
					item.Value.m_AI = new BT_Manual();
				}
                this.RFC("Panel_Skill", "SetAllSkillButtonActive", new object[] { true });
			}
			else
			{
                SystemSwitch.AutoPlay = true;
				Lab_AutoContent.text = "自动已开启";
				foreach (var item in GameWorld.Instance.Partners)
				{
					item.Value.m_AI = new BT_Auto();
				}
                this.RFC("Panel_Skill", "SetAllSkillButtonActive", new object[] { false });
			}
		}
		else if (go == Btn_SetPartnerAI)
		{
			// Turning partner AI off force-closes each partner and puts it in IDLE; turning it on
			// clears the force close and calls OpenAI. The enemy branch below does the same for
			// GameWorld.Instance.Enemies.
			if (SystemSwitch.SetPartnerAI)
			{
                SystemSwitch.SetPartnerAI = false;
				Lab_SetPartnerAI.text = "友方AI已关闭";
				foreach (var item in GameWorld.Instance.Partners)
				{
					item.Value.SetForceClose(true);
					item.Value.ChangeState(FSMRole.StateEnum.IDLE);
				}
			}
			else
			{
                SystemSwitch.SetPartnerAI = true;
				Lab_SetPartnerAI.text = "友方AI已开启";
				foreach (var item in GameWorld.Instance.Partners)
				{
					item.Value.SetForceClose(false);
					item.Value.OpenAI();
				}
			}
		}
		else if (go == Btn_SetEnemyAI)
		{
			if (SystemSwitch.SetEnemyAI)
			{
                SystemSwitch.SetEnemyAI = false;
				Lab_SetEnemyAI.text = "敌方AI已关闭";
				foreach (var item in GameWorld.Instance.Enemies)
				{
					item.Value.SetForceClose(true);
					item.Value.ChangeState(FSMRole.StateEnum.IDLE);
				}
			}
			else
			{
                SystemSwitch.SetEnemyAI = true;
				Lab_SetEnemyAI.text = "敌方AI已开启";
				foreach (var item in GameWorld.Instance.Enemies)
				{
					item.Value.SetForceClose(false);
					item.Value.OpenAI();
				}
			}
		}
		else if (go == Btn_SetPartnerBattleNumber)
		{
			// These two branches only flip the flag and label; no role is touched here.
			if (SystemSwitch.SetPartnerBattleNumber)
			{
                SystemSwitch.SetPartnerBattleNumber = false;
				Lab_SetPartnerBattleNumber.text = "友方数字已关闭";
			}
			else
			{
                SystemSwitch.SetPartnerBattleNumber = true;
				Lab_SetPartnerBattleNumber.text = "友方数字已开启";
			}
		}
		else if (go == Btn_SetEnemyBattleNumber)
		{
			if (SystemSwitch.SetEnemyBattleNumber)
			{
                SystemSwitch.SetEnemyBattleNumber = false;
				Lab_SetEnemyBattleNumber.text = "敌方数字已关闭";
			}
			else
			{
                SystemSwitch.SetEnemyBattleNumber = true;
				Lab_SetEnemyBattleNumber.text = "敌方数字已开启";
			}
		}
		else if (go == Btn_Search)
		{
			// Alternates between mode 1 and mode 2.
			if (SystemSwitch.SearchEnemyMode == 1)
			{
                SystemSwitch.SearchEnemyMode = 2;
				Lab_SearchContent.text = "攻击范围内";
				
			}
			else if (SystemSwitch.SearchEnemyMode == 2)
			{
                SystemSwitch.SearchEnemyMode = 1;
				Lab_SearchContent.text = "世界范围内";
				
			}
			else
			{
				Lab_SearchContent.text = "错误模式";
				
			}
		}
	}
	
	/// <summary>
	/// Overridden with an empty body, so the base Update never runs for this panel.
	/// </summary>
	protected override void Update()
	{

	}
}
