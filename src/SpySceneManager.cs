/*
 * Maps each UI action code to a method name on the script class ExternSceneManager. The table is
 * built once, when the lazily created singleton is first accessed. changeUI creates a fresh
 * ExternSceneManager instance on every call, looks up the method for the code and invokes it with
 * the given arguments.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpySceneManager{
	public enum e_spyCode
	{
		/// <summary>
		/// None has no table entry, so changeUI with None only logs an error.
		/// </summary>
		None = 0,
		e_BattleLevel = 1, //副本选择界面
		e_BattleMap = 2,	//世界地图界面
		e_PVPMain = 3,		//PVP explore界面
		e_MainGameCover = 4,	//血条界面
		e_MainGameCoverStartCD = 5, //血条界面StartCD
		e_MainGameCoverStopCD = 6,	//血条界面StopCD
		e_MainGameCoverSetActive = 7,	//血条界面SetActive
		e_MainGameStreamer = 8,		 //程序界面
		e_MainGamePVPPracticeSuccess = 9, //战斗胜利界面 练习赛 
		e_MainGamePVPPracticeFailed = 10, //战斗失败界面 练习赛 
		e_MainGamePVPPracticeDogfall = 11, //战斗平局界面 练习赛 
		e_MainGamePVPRankSuccess = 12, //战斗胜利界面 排位赛
		e_MainGamePVPRankFailed = 13, //战斗失败界面 排位赛
		e_MainGamePVPRankDogfall = 14, //战斗平局界面 排位赛
		e_loadingBoxShow = 15, //loadingbox
		e_loadingBoxClose = 16, //loadingbox
		e_SDKLogOut = 17,
		e_PlotStart = 18, //剧情开始
		e_QuitGameBox = 19, //退出游戏确认框
		e_QuitPVPMain = 20, //PVP 退出
		e_MainGameShowTips = 21, //主线战斗中显示tips
		
	};
	private static SpySceneManager _instance;
	public static SpySceneManager instance
	{
		get {
			if (_instance == null) {
				_instance = new SpySceneManager();
				_instance.init();
			}
			return _instance;
		}
	}
	
	Dictionary<e_spyCode, string> _dicCodeData;
	
	/// <summary>
	/// All 21 non-None codes are registered here. A new code needs a line here too, or changeUI
	/// rejects it. Add throws on a repeated key, so each code may appear only once. Method names
	/// are matched exactly, including case, so GotoMainGameStreamer differs in casing from the
	/// other goto names.
	/// </summary>
	private void init()
	{
		_dicCodeData = new Dictionary<e_spyCode, string>();
		_dicCodeData.Add(e_spyCode.e_BattleLevel, "gotoBattleLevel");
		_dicCodeData.Add(e_spyCode.e_BattleMap, "gotoBattleMap");
		_dicCodeData.Add(e_spyCode.e_PVPMain, "gotoPVPMain");
		_dicCodeData.Add(e_spyCode.e_MainGameCover, "gotoMainGameCover");
		_dicCodeData.Add(e_spyCode.e_loadingBoxShow, "loadingBoxShow");
		_dicCodeData.Add(e_spyCode.e_loadingBoxClose, "loadingBoxClose");
		_dicCodeData.Add(e_spyCode.e_SDKLogOut, "SdkLogout");
		_dicCodeData.Add(e_spyCode.e_MainGameStreamer, "GotoMainGameStreamer");
		_dicCodeData.Add(e_spyCode.e_MainGameCoverStartCD, "MainGameCoverStartCD");
		_dicCodeData.Add(e_spyCode.e_MainGameCoverStopCD, "MainGameCoverStopCD");
		_dicCodeData.Add(e_spyCode.e_MainGameCoverSetActive, "MainGameCoverSetActive");
		_dicCodeData.Add(e_spyCode.e_PlotStart, "PlotStart");
		_dicCodeData.Add(e_spyCode.e_QuitGameBox, "QuitGameBox");
		_dicCodeData.Add(e_spyCode.e_MainGamePVPPracticeSuccess, "gotoMainGamePVPPracticeSuccess");
		_dicCodeData.Add(e_spyCode.e_MainGamePVPPracticeFailed, "gotoMainGamePVPPracticeFailed");
		_dicCodeData.Add(e_spyCode.e_MainGamePVPPracticeDogfall, "gotoMainGamePVPPracticeDogfall");
		_dicCodeData.Add(e_spyCode.e_MainGamePVPRankSuccess, "gotoMainGamePVPRankSuccess");
		_dicCodeData.Add(e_spyCode.e_MainGamePVPRankFailed, "gotoMainGamePVPRankFailed");
		_dicCodeData.Add(e_spyCode.e_MainGamePVPRankDogfall, "gotoMainGamePVPRankDogfall");
		_dicCodeData.Add(e_spyCode.e_QuitPVPMain, "QuitPVPMain");
		_dicCodeData.Add(e_spyCode.e_MainGameShowTips, "MainGameShowTips");
	}
	
	/// <summary>
	/// The script instance is created before the code is checked, so even an unmapped code creates
	/// one. objs is passed straight through as the target method's argument list, and is an empty
	/// array when no extra arguments are given.
	/// </summary>
	public void changeUI(e_spyCode es, params object[] objs)
	{
		object re_obj;
		var className = "ExternSceneManager";
		re_obj = LSharpScriptMgr.Instance.createInst(className, null);
		if (re_obj == null)
		{
			Debuger.LogError("HotPatch_Obj is null");
			return;
		}
		if(_dicCodeData.ContainsKey(es) == false)
		{
			Debuger.LogError("_dicCodeData not ContainsKey" + es);
			return;
		}
		string methodName = _dicCodeData[es];
		LSharpScriptMgr.Instance.callFunc(re_obj, methodName, objs);
	}
}
