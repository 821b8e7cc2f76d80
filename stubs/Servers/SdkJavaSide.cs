// Stand-in for the SDK's Java side (the Android activity behind com.unity3d.player.UnityPlayer.currentActivity): sign-in and
// billing, answering as UnitySendMessage does, to the "SDKMSG" object on a later frame. No payment ever succeeds.
using System.Collections.Generic;
using UnityEngine;

namespace Servers
{
	public static class SdkJavaSide
	{
		const string UnityPlayerClass = "com.unity3d.player.UnityPlayer";
		const string ActivityClass = "com.unity3d.player.UnityPlayerActivity";
		const string DeviceId = "loopback-device";

		static string s_Account, s_Password;
		static AndroidJavaObject s_Activity;
		static readonly Queue<KeyValuePair<float, KeyValuePair<string, string>>> s_Outbox = new Queue<KeyValuePair<float, KeyValuePair<string, string>>>();
		const float SignInSeconds = 2f; // the time a person takes at the SDK's sign-in screen, in game time
		static Pump s_Pump;

		// Delivers the queued messages each frame once SDKMSG exists.
		class Pump : MonoBehaviour
		{
			void Update() { Deliver(); }
		}

		/// <summary>Answers the SDK calls from now on; the sign-in gives this account and password.</summary>
		public static void Register(string account, string password)
		{
			s_Account = account;
			s_Password = password;
			s_Activity = null;
			s_Outbox.Clear();
			AndroidJavaHost.Register(UnityPlayerClass, OnUnityPlayer);
			AndroidJavaHost.Register(ActivityClass, OnActivity);
		}

		static object OnUnityPlayer(AndroidJavaObject target, string kind, string member, object[] args)
		{
			if (kind != "GetStatic" || member != "currentActivity") return null;
			if (s_Activity == null)
			{
				s_Activity = new AndroidJavaObject(ActivityClass);
				Send("initPingTaiChoose", ""); // the started activity asks the game to choose the platform
			}
			return s_Activity;
		}

		// SDKMSG: game_initPingTaiChoose, then game_initHaiYou and game_initHaiYouPay, game_LoginOut, game_updateHtPlayerPay,
		// doQuitGame; IAPAndroid: game_calroTecPay, doPay; bsLocalNotification: ScheduleLocalNotification, CancelNotification, CancelAll.
		static object OnActivity(AndroidJavaObject target, string kind, string member, object[] args)
		{
			if (kind != "Call") return null;
			switch (member)
			{
				case "game_initHaiYou": Send("InitSucceeded", "0"); break;
				// Sign-in follows the SDK's init; SDKMSG.LoginSucceeded reads "password,account,device id".
				case "game_initHaiYouPay": Send("LoginSucceeded", s_Password + "," + s_Account + "," + DeviceId, SignInSeconds); break;
				case "game_LoginOut": Send("LogoutSucceeded", s_Account); break;
				case "game_calroTecPay": Send("PayCancel", "cancel"); break;
				case "doPay": Send("PayFailed", "failed"); break;
				case "doQuitGame": Send("QuitGame", ""); break;
			}
			return null;
		}

		static void Send(string method, string arg, float delay = 0f)
		{
			s_Outbox.Enqueue(new KeyValuePair<float, KeyValuePair<string, string>>(Time.time + delay, new KeyValuePair<string, string>(method, arg)));
			if (s_Pump == null)
			{
				GameObject go = new GameObject("SdkJavaSide");
				Object.DontDestroyOnLoad(go);
				s_Pump = go.AddComponent<Pump>();
			}
		}

		static void Deliver()
		{
			GameObject sdk = GameObject.Find("SDKMSG");
			if (sdk == null) return;
			while (s_Outbox.Count > 0 && s_Outbox.Peek().Key <= Time.time)
			{
				KeyValuePair<string, string> m = s_Outbox.Dequeue().Value;
				sdk.SendMessage(m.Key, m.Value);
			}
		}
	}
}
