// Hot-patch script (lspScript): LoadingManager_HotPatch, to which LoadingManager forwards Awake and Start.
public class LoadingManager_HotPatch
{
	public void Awake(LoadingManager mgr)
	{
		Debuger.Log("LoadingManager_HotPatch.Awake");
	}

	public void Start(LoadingManager mgr)
	{
		Debuger.Log("LoadingManager_HotPatch.Start");
	}
}
