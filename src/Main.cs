/*
 * Boot component. It hides ca and shows ca_An, and creates the SDKMSG and AppInst objects from
 * Resources when their singletons are absent. If AppInst already exists, it attaches SceneLaunch
 * to LoginScene instead. It then sets quality and frame rate.
 */
using UnityEngine;

public class Main : MonoBehaviour {

	public GameObject ca;
	public GameObject ca_An;

	void Awake()
	{
		ca.SetActive(false);
		ca_An.SetActive(true);

		if (SDKMSG.Instance == null)
		{
			GameObject sdkMsgPrefab = Resources.Load<GameObject>("UI/Prefab/GeneralUI/SDKMSG");
			GameObject sdkMsg = Instantiate<GameObject>(sdkMsgPrefab);
			sdkMsg.name = "SDKMSG";
			Extensions.SetLayer(sdkMsg, LayerMask.NameToLayer("sysTip"));
		}

		if (AppInst.Instance == null)
		{
			GameObject appInstPrefab = Resources.Load<GameObject>("UI/Prefab/GeneralUI/Public/AppInst");
			Instantiate<GameObject>(appInstPrefab);
		}
		else
		{
			GameObject loginScene = GameObject.Find("LoginScene");
			if (loginScene != null)
			{
				loginScene.AddComponent<SceneLaunch>();
			}
		}

		Application.targetFrameRate = 60;
		QualitySettings.SetQualityLevel(1, true);
		Shader.globalMaximumLOD = 200;
		Debug.Log("============" + QualitySettings.GetQualityLevel());
		// This overrides the 60 set above, so the frame-rate target ends at 45.
		Application.targetFrameRate = 45;
	}
}
