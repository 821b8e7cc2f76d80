// Hot-patch script (lspScript): GeneralMessageBox_HotPatch, paired with GeneralMessageBox through HotPatchBase.
using UnityEngine;

public class GeneralMessageBox_HotPatch
{
	/// <summary>
	/// The object given at construction. Awake, Start and Initialize only write a log line naming
	/// it.
	/// </summary>
	GameObject go;

	public GeneralMessageBox_HotPatch(GameObject go)
	{
		this.go = go;
	}

	public void Awake()
	{
		Debuger.Log("GeneralMessageBox_HotPatch.Awake " + go);
	}

	public void Start()
	{
		Debuger.Log("GeneralMessageBox_HotPatch.Start " + go);
	}

	/// <summary>
	/// The box argument is never read.
	/// </summary>
	public void Initialize(GeneralMessageBox box)
	{
		Debuger.Log("GeneralMessageBox_HotPatch.Initialize " + go);
	}
}
