/*
 * Battle HUD showing either a wave progress bar or a boss health bar with a lagging damage bar,
 * plus one icon per boss buff. Awake hides the bars and subscribes to scene, boss and buff events;
 * OnDestroy removes the same handlers. Scene entry picks which bar to show for the tollgate type,
 * boss appearance stores the boss, and buff events add, update or remove BossBuffIcon entries
 * under a UIGrid. Update moves the bar values each frame, and Show brings the boss bars back only
 * once a boss has been stored.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ZendaVo.Util;

public class Panel_Progress : BaseItem 
{
	/// <summary>
	/// BattleProgress is null-checked in Awake and Update; the other references are used without
	/// checks.
	/// </summary>
	public UISlider BattleProgress; 
	public UISlider BossHpProgress; 
	public UISlider BossHpAni; 
	public GameObject Thumb;
	public GameObject BuffList;

	private static Panel_Progress inst = null;
	private RoleLogic _boss;
	private List<BossBuffIcon> _listBossBuffIcon;	
	private UIGrid _grid;

	/// <summary>
	/// speed is the per-frame drop of BossHpAni; lastProgress is the health fraction for which
	/// speed was last computed.
	/// </summary>
	private float speed = 0f;
	private float lastProgress = 1f;
	
	public static Panel_Progress getInst()
	{
		return inst;
	}

	protected override void Awake()
	{
		base.Awake();

		if (BattleProgress != null)
		{
			BattleProgress.gameObject.SetActive(false);
			
			BattleProgress.value = 0.0f;
		}
		
		BossHpProgress.gameObject.SetActive(false);
		
		BossHpAni.gameObject.SetActive(false);

		BossHpAni.value = 1f;
		
		lastProgress = 1f;
		
		Thumb.transform.localPosition = new Vector3(0f, 0f, 0f);

		EventDispatcher.AddEventListener(Events.SceneEvents.EnterBegin, OnEnterBegin);
		EventDispatcher.AddEventListener<RoleLogic>(Events.RoleEvents.BossAppear, OnBossAppear);
		EventDispatcher.AddEventListener<RoleBuff>(Events.BuffEvents.BossBuffAppear, OnBossBuffAppear);
		EventDispatcher.AddEventListener<RoleBuff>(Events.BuffEvents.BossBuffDisappear, OnBossBuffDisappear);

		inst = this;
		_boss = null;
		_listBossBuffIcon = new List<BossBuffIcon>();
		_grid = BuffList.GetComponent<UIGrid>();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		
		EventDispatcher.RemoveEventListener(Events.SceneEvents.EnterBegin, OnEnterBegin);
		EventDispatcher.RemoveEventListener<RoleLogic>(Events.RoleEvents.BossAppear, OnBossAppear);
		EventDispatcher.RemoveEventListener<RoleBuff>(Events.BuffEvents.BossBuffAppear, OnBossBuffAppear);
		EventDispatcher.RemoveEventListener<RoleBuff>(Events.BuffEvents.BossBuffDisappear, OnBossBuffDisappear);

		inst = null;
	}
	
	protected override void Update()
	{	
		// Active only after Show has enabled the bar, which requires a stored boss, so _boss is
		// set here.
		if (BossHpProgress.gameObject.activeInHierarchy) 
		{
			//计算BOSS血量显示
			float fCurHealth = Convert.ToSingle(_boss.mPropIO.GetAgeHealthProp());
			// For example 300 of 1200 health gives a fraction of 0.25.
			float fMaxHealth = Convert.ToSingle(_boss.mPropIO.GetFinalHealthProp());
			float fNewProgress = fCurHealth / fMaxHealth;
			BossHpProgress.value = fNewProgress;

			//判断血量是否改变
			if ((this.lastProgress != BossHpProgress.value) && (BossHpAni.value > BossHpProgress.value))
			{
				// speed is recomputed only when the fraction changed while the lagging bar is
				// above it: BossHpAni 1.0 and a new value 0.25 give a speed of 0.0375, closing the
				// gap in 20 frames.
				this.lastProgress = BossHpProgress.value;
				//1秒共20帧
				this.speed = (BossHpAni.value-BossHpProgress.value) / 20;
			}
			//让掉血动画不那么快
			if (BossHpAni.value > BossHpProgress.value)
			{
				//掉血过程
				BossHpAni.value -= this.speed;
			}
			else
			{
				// Snaps the lagging bar to the health bar once it reaches or passes it, and also
				// when health rises.
				BossHpAni.value = BossHpProgress.value;
			}
		}
		
		if (BattleProgress != null && BattleProgress.gameObject.activeInHierarchy)
		{
			// Both counts are cast to float before dividing, so 30 of 60 monsters gives 0.5; the
			// bar then climbs 0.01 per frame until it reaches that value, about 50 frames from 0.
			float delta = (float)MonsterWaveCreator.Instance.m_iCreatedMonsterNum / (float)TollgateAI.Instance.mCurrentSceneAI.m_iTotalMonsterNum;
			if (BattleProgress.value < delta)
			{
				BattleProgress.value += 0.01f;
			}
		}
	}

	public void onTweenFinish()
	{
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
		{
			panel.SetDirty();
		}
	}
	
	[RFC(RFCGroup.UIHide)]
	public void Hide()
	{
		// At a timeScale of 0.5 or less, such as 0 while paused, the panel is deactivated at once
		// instead of through the hide animation.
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
		gameObject.SetActive(true);

		if (_boss != null)
		{
			BossHpProgress.gameObject.SetActive(true);
			BossHpAni.gameObject.SetActive(true);
		}
		
		UIManager.playAnimShow(gameObject, true);
	}

	private void OnEnterBegin()
	{
		// Normal tollgates show only the wave bar, mining tollgates show neither bar, and other
		// types keep the current state.
		if (TollgateAI.Instance.mTollgateType == TollgateType.Normal || TollgateAI.Instance.mTollgateType == TollgateType.NormalActivity)
		{
			BattleProgress.gameObject.SetActive(true);
			BossHpProgress.gameObject.SetActive(false);
			BossHpAni.gameObject.SetActive(false);
		}

		if (TollgateAI.Instance.mTollgateType == TollgateType.MiningArea || TollgateAI.Instance.mTollgateType == TollgateType.MiningAreaActivity)
		{
			BattleProgress.gameObject.SetActive(false);
			BossHpProgress.gameObject.SetActive(false);
			BossHpAni.gameObject.SetActive(false);
		}
	}
	
	private void OnBossAppear(RoleLogic boss)
	{
		// All bars are hidden here; the boss bars reappear on the next Show.
		_boss = boss;
		BossHpProgress.gameObject.SetActive(false);
		BattleProgress.gameObject.SetActive(false);
		BossHpAni.gameObject.SetActive(false);
	}

	private void OnBossBuffAppear(RoleBuff buffData)
	{
		// A buff with a display id of zero or less gets no icon.
		if (buffData.m_iDisplayID <= 0)
		{
			return;
		}

		// A matching display id updates the existing icon in place, so the list holds at most one
		// icon per display id.
		for (int i = 0; i < _listBossBuffIcon.Count; ++i)
		{
			if (_listBossBuffIcon[i]._data != null && _listBossBuffIcon[i]._data.m_iDisplayID == buffData.m_iDisplayID)
			{
				//这时候表示是更新，只需要修改数据，然后刷新界面就ok
				_listBossBuffIcon[i]._data = buffData;
				_listBossBuffIcon[i].paint();
				return;
			}
		}

		//标准的添加，创建一个icon
		BossBuffIcon tBossBuffIcon = new BossBuffIcon(buffData);
		tBossBuffIcon.SetParent(BuffList);
		_listBossBuffIcon.Add(tBossBuffIcon);
		tBossBuffIcon.paint();
		
		// Enabling the grid and repositioning it lays the new icon out beside the others.
		if (_grid != null) {
			_grid.enabled = true;
			_grid.Reposition();
		}
	}

	private void OnBossBuffDisappear(RoleBuff buffData)
	{
		for (int i = 0; i < _listBossBuffIcon.Count; ++i)
		{
			// Removes the first icon with the same display id; when none matches, nothing is
			// removed but the grid is still repositioned.
			if (_listBossBuffIcon[i]._data.m_iDisplayID == buffData.m_iDisplayID)
			{
				//直接删除
				_listBossBuffIcon[i].RemoveFromParent();
				_listBossBuffIcon.RemoveAt(i);
				break;
			}
		}

		if (_grid != null) {
			_grid.enabled = true;
			_grid.Reposition();
		}
	}
}


public class BossBuffIcon
{
	/// <summary>
	/// Instance of the BuffIcon prefab; the constructor expects its children "icon" and "num".
	/// </summary>
	GameObject _root;

	//Buff相关的ict信息
	public RoleBuff _data;//buffdata伴随着整个战斗时间，即真实的数值

	UITexture _texIcon;
	UILabel _labNum;
	
	public BossBuffIcon(RoleBuff data )
	{
		_data = data;
		
		_root = resourceBundleMgr.myInst.GetPrefab("UI/Prefab/UI_Battle/BuffIcon");
		
		_root.transform.localScale = Vector3.one;
		_root.transform.localPosition = Vector3.zero;
		_root.transform.localRotation = Quaternion.identity;
		
		Transform icon = _root.transform.Find ("icon");
		_texIcon = icon.gameObject.GetComponent<UITexture>();
		
		Transform num = _root.transform.Find ("num");
		_labNum = num.gameObject.GetComponent<UILabel>();
	}
	
	//更改计算方式，将所有的计算信息都存到BossBuffIcon中，包括进入和退出时更新渲染
	public void paint()
	{
		if (_data == null) 
		{
			return;
		}
		
		// The file name comes from the display id, for example id 12 loads "Icon_Buff_12.png"; if
		// no texture is returned, the previous texture stays.
		Texture tex = AssetCacheMgr.AssetMgr.SynLoadAsset("Icon_Buff_" + _data.m_iDisplayID + ".png") as Texture;
		if (tex != null)
		{
			_texIcon.mainTexture = tex;
		}

		// The stack count label appears only for two or more stacks.
		if (_data.m_iBuffStackCount > 1)
		{
			_labNum.enabled = true;
			_labNum.text = _data.m_iBuffStackCount.ToString();
		}
		else
		{
			_labNum.enabled = false;
		}
	}
	
	public void SetParent(GameObject parent)
	{
		// Resetting the local transform after reparenting places the icon at the parent's origin
		// before the grid lays it out.
		_root.gameObject.transform.SetParent(parent.transform);
		_root.gameObject.transform.localPosition = Vector3.zero;
		_root.gameObject.transform.localRotation = Quaternion.identity;
		_root.gameObject.transform.localScale = Vector3.one;
	}
	
	public void RemoveFromParent()
	{
		NGUITools.Destroy(_root);
	}
}
