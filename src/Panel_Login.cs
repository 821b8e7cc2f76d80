/*
 * Restores up to four partner entries from PlayerPrefs when the panel starts, then on a click of
 * the connect button validates them, saves them back and starts a network connection for a numeric
 * room id. Start calls GameNetManager.Instance.Init, so Start must run before ConnectServer is
 * reached from a click. Each failure shows a message on Lab_ErrorContent and stops before
 * connecting, and that label hides itself once a tween on it finishes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;


public class Panel_Login : BaseItem
{
	
	public GameObject Partners;
	public UILabel Lab_ErrorContent;
	public GameObject Btn_LinkServer;
	public GameObject RoomID;
	/// <summary>
	/// Rebuilt on each connect click with only the non-empty, valid entries in field order; cleared
	/// again on the first invalid entry.
	/// </summary>
	public List<string> mPartnerInfoList = new List<string>();
	
	
	private static Panel_Login _instance = null;
	public static Panel_Login Instance
	{
		get
		{
			return _instance;
		}
	}
	
	protected override void Awake()
	{
		base.Awake();
		
		// Instance is null until Awake runs and afterwards points at the most recently awakened
		// panel.
		_instance = this;
	}
	
	protected override void Start()
	{
		base.Start();
		GameNetManager.Instance.Init();
		// Each field reads key PVP1 to PVP4, the same keys the click handler writes; the defaults
		// are three comma-separated numbers, the shape CheckValidation accepts.
		Partners.GetChild("Partner1").GetComponent<UIInput>().value = PlayerPrefs.GetString("PVP1", "1035,5,5");
		Partners.GetChild("Partner2").GetComponent<UIInput>().value = PlayerPrefs.GetString("PVP2", "1036,5,5");
		Partners.GetChild("Partner3").GetComponent<UIInput>().value = PlayerPrefs.GetString("PVP3", "1037,5,5");
		Partners.GetChild("Partner4").GetComponent<UIInput>().value = PlayerPrefs.GetString("PVP4", "1038,5,5");
	}
	
	public override void OnItemClick(GameObject go, string pathInHierarchy)
	{
		if (go == Btn_LinkServer)
		{
			mPartnerInfoList.Clear();
			// i runs 1 to 4 to match child names Partner1 to Partner4; an empty field is skipped
			// rather than treated as an error.
			for (int i = 1; i < 5; i++)
			{
				string tempStr = Partners.GetChild("Partner" + i).GetComponent<UIInput>().value;
				if (!string.IsNullOrEmpty(tempStr))
				{
					if (!CheckValidation(tempStr))
					{
						Lab_ErrorContent.text = "第" + i + "个伙伴的格式错误！";
						Lab_ErrorContent.gameObject.SetActive(true);
						mPartnerInfoList.Clear();
						return;
					}
					else
					{
						mPartnerInfoList.Add(tempStr);
					}
				}
			}
			string testStr1 = RoomID.GetComponent<UIInput>().value;
			if (string.IsNullOrEmpty(testStr1))
			{
				Lab_ErrorContent.text = "请输入房间号！";
				Lab_ErrorContent.gameObject.SetActive(true);
			}
			else
			{
				// Saved before the room id is parsed, so partner fields persist even when the room
				// id then fails to parse; raw field text is stored, empty fields included.
				PlayerPrefs.SetString("PVP1", Partners.GetChild("Partner1").GetComponent<UIInput>().value);
				PlayerPrefs.SetString("PVP2", Partners.GetChild("Partner2").GetComponent<UIInput>().value);
				PlayerPrefs.SetString("PVP3", Partners.GetChild("Partner3").GetComponent<UIInput>().value);
				PlayerPrefs.SetString("PVP4", Partners.GetChild("Partner4").GetComponent<UIInput>().value);

				int iRoomID = 0;
				// For example "123" stores 123 on PVPManager and connects, while "12a" or a value
				// beyond int range shows the error and does not connect.
				if (Int32.TryParse(testStr1, out iRoomID))
				{
					PVPManager.Instance.m_iRoomID = iRoomID;
					GameNetManager.Instance.ConnectServer();
				}
				else
				{
					Lab_ErrorContent.text = "请输入正确的房间号！";
					Lab_ErrorContent.gameObject.SetActive(true);
				}
			}
		}
	}
	
	protected override void TweenFinish(UITweener tweener)
	{
		// Only the tween on the object named Lab_ErrorContent hides its target; other tweens pass
		// straight to the base handler.
		if (tweener.gameObject.name == "Lab_ErrorContent")
		{
			tweener.gameObject.SetActive(false);
		}
		
		base.TweenFinish(tweener);
	}

	private bool CheckValidation(string value)
	{
		try
		{
			// Rejects an entry only if parsing throws or yields a non-empty array whose length is
			// not 3: "1035,5,5" gives 3 values and passes, "1035,5" gives 2 and fails; a null or
			// empty result passes.
			int[] arr = bsStrAnsy.strTrans_Dot_Int(value, ',');
			if (arr != null && arr.Length > 0 && arr.Length != 3)
			{
				return false;
			}
		}
		catch (System.Exception)
		{
			return false;
		}
		return true;
	}
}
