// Hot-patch script (lspScript): ExternSceneManager, the UI methods SpySceneManager.changeUI calls by name.
public class ExternSceneManager
{
	/// <summary>
	/// Each of these UI methods only writes its own name to Debuger.Log, followed by any arguments
	/// separated by spaces. None of them changes any state, so a call through changeUI leaves just
	/// a log line.
	/// </summary>
	public void gotoBattleLevel() { Debuger.Log("ExternSceneManager.gotoBattleLevel"); }
	public void gotoBattleMap() { Debuger.Log("ExternSceneManager.gotoBattleMap"); }
	public void gotoPVPMain() { Debuger.Log("ExternSceneManager.gotoPVPMain"); }
	/// <summary>
	/// limitTime is logged as given, so gotoMainGameCover(30) logs
	/// "ExternSceneManager.gotoMainGameCover 30".
	/// </summary>
	public void gotoMainGameCover(int limitTime) { Debuger.Log("ExternSceneManager.gotoMainGameCover " + limitTime); }
	public void loadingBoxShow() { Debuger.Log("ExternSceneManager.loadingBoxShow"); }
	public void loadingBoxClose() { Debuger.Log("ExternSceneManager.loadingBoxClose"); }
	/// <summary>
	/// The arguments are joined by string concatenation, so GotoMainGameStreamer("Go", 1) logs
	/// "…GotoMainGameStreamer Go 1". A null text adds nothing, which leaves two spaces side by
	/// side.
	/// </summary>
	public void GotoMainGameStreamer(string text, int pvp) { Debuger.Log("ExternSceneManager.GotoMainGameStreamer " + text + " " + pvp); }
	public void MainGameCoverStartCD() { Debuger.Log("ExternSceneManager.MainGameCoverStartCD"); }
	public void MainGameCoverStopCD() { Debuger.Log("ExternSceneManager.MainGameCoverStopCD"); }
	/// <summary>
	/// The booleans print through their ToString as "True" or "False", as in
	/// "…MainGameCoverSetActive True False".
	/// </summary>
	public void MainGameCoverSetActive(bool active, bool all) { Debuger.Log("ExternSceneManager.MainGameCoverSetActive " + active + " " + all); }
	public void PlotStart(int storyId) { Debuger.Log("ExternSceneManager.PlotStart " + storyId); }
	public void QuitGameBox() { Debuger.Log("ExternSceneManager.QuitGameBox"); }
	public void QuitPVPMain() { Debuger.Log("ExternSceneManager.QuitPVPMain"); }
	public void MainGameShowTips(string tip) { Debuger.Log("ExternSceneManager.MainGameShowTips " + tip); }
	/// <summary>
	/// The success handlers, for practice and rank, log three numbers, while the failed and dogfall
	/// ones log only the kill count.
	/// </summary>
	public void gotoMainGamePVPPracticeSuccess(int killed, int honor, int boxId) { Debuger.Log("ExternSceneManager.gotoMainGamePVPPracticeSuccess " + killed + " " + honor + " " + boxId); }
	public void gotoMainGamePVPPracticeFailed(int killed) { Debuger.Log("ExternSceneManager.gotoMainGamePVPPracticeFailed " + killed); }
	public void gotoMainGamePVPPracticeDogfall(int killed) { Debuger.Log("ExternSceneManager.gotoMainGamePVPPracticeDogfall " + killed); }
	public void gotoMainGamePVPRankSuccess(int killed, int honor, int boxId) { Debuger.Log("ExternSceneManager.gotoMainGamePVPRankSuccess " + killed + " " + honor + " " + boxId); }
	public void gotoMainGamePVPRankFailed(int killed) { Debuger.Log("ExternSceneManager.gotoMainGamePVPRankFailed " + killed); }
	public void gotoMainGamePVPRankDogfall(int killed) { Debuger.Log("ExternSceneManager.gotoMainGamePVPRankDogfall " + killed); }

	// After the SDK signs out, the game session is closed as well.
	public void SdkLogout()
	{
		// The log line is written before the logout ask, so it appears even when that call throws.
		Debuger.Log("ExternSceneManager.SdkLogout");
		gameServerLinker.Ins.ask_login_out();
	}
}
