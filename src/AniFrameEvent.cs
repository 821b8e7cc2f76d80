/*
 * Frame-event handlers for an animated object. Six of them forward their own method name to
 * AniEventNotify, so the callback registered under that name runs. AniFrameEventCallBack3 instead
 * calls LinkObject.SRFC with a panel name and a method name.
 */
using UnityEngine;

public class AniFrameEvent : MonoBehaviour {

	void AniFrameEventCallBack1()
	{
		AniEventNotify.instance.NotifyHotPatch("AniFrameEventCallBack1");
	}


	void AniFrameEventCallBack2()
	{
		AniEventNotify.instance.NotifyHotPatch("AniFrameEventCallBack2");
	}

	void AniFrameEventCallBack3()
	{
		LinkObject.SRFC("Panel_RoleIcon", "CountDownAni");
	}

	void AniFrameEventCallBack4()
	{
		AniEventNotify.instance.NotifyHotPatch("AniFrameEventCallBack4");
	}
	void AniFrameEventCallBack5()
	{
		AniEventNotify.instance.NotifyHotPatch("AniFrameEventCallBack5");
	}

	
	void AniFrameEventCallBack6()
	{
		AniEventNotify.instance.NotifyHotPatch("AniFrameEventCallBack6");
	}

	void AniFrameEventCallBack7()
	{
		AniEventNotify.instance.NotifyHotPatch("AniFrameEventCallBack7");
	}
}
