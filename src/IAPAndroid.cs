/*
 * Runs the Android purchase flow as a per-frame state machine. A go_ call asks the game server for
 * an order. The order reply passes a packed pay string to the current Java activity and sets state
 * 2. While in state 2, Update keeps asking the server to confirm until an apply-finish reply or
 * the attempt limit ends it. Only states 1 and 2 block a new purchase. Pending purchases are kept
 * as '|'-joined strings in the LocalDoc IAPReceipt list, the same list IAPIos reads and writes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class IAPAndroid : MonoBehaviour {
	/// <summary>
	/// Purchase mode tag, set to "Shop" or "Sale" by the order replies. It is static, so every
	/// instance shares it, and it is written into each stored receipt and sent with each finish
	/// request.
	/// </summary>
	public static string P_M = string.Empty;
	private static IAPAndroid _ins;
	public float askFinshTime = 5f;
	public int askFinshTimes = 10;
	/// <summary>
	/// Seconds since the last finish request; Update sends another once this reaches askFinshTime.
	/// </summary>
	private float curAskFinshAge;
	/// <summary>
	/// Finish requests sent for the current order; Update gives up once this exceeds askFinshTimes.
	/// </summary>
	private float curaAskFinshTimes;
	private int state;
	private int onSale_state;
	/// <summary>
	/// Product id and order number of the order being confirmed. Both are cleared at each new
	/// purchase and after a finishing reply.
	/// </summary>
	private int nei_id;
	private string nei_udid = string.Empty;

	#region 单例接口

	/// <summary>
	/// Reuses a GameObject named IAPAndroidObj if one exists, otherwise creates it. It then
	/// attaches this component and runs init, so Update ticks on that object.
	/// </summary>
	public static IAPAndroid Ins {

		get {
			if (_ins == null) {

				GameObject obj = GameObject.Find ("IAPAndroidObj");
				if (obj == null) {
	
					obj = new GameObject ("IAPAndroidObj");
				}

				_ins = obj.AddComponent<IAPAndroid> ();

				_ins.init ();

			}


			return _ins;
		}
	}


	#endregion

	/// <summary>
	/// Resets the poll counters and order fields; state is left unchanged.
	/// </summary>
	public void init ()
	{

		curAskFinshAge = 0f;
		curaAskFinshTimes = 0f;

		nei_id = 0;
		nei_udid = string.Empty;
	}

	/// <summary>
	/// Ignored while state is 1 or 2. Otherwise it sets state 1, clears the previous order and asks
	/// the server for an order for goodId.
	/// </summary>
	public void go_android_in_app_purchase (int goodId)
	{
		if (state == 1 || state == 2) {
			return;
		}
		
		state = 1;
		
		nei_id = 0;
		nei_udid = string.Empty;
		
		gameServerLinker.Ins.ask_android_in_app_purchase (goodId);
		
	}

	/// <summary>
	/// Same as the single-argument overload, but passes channel on to the server request.
	/// </summary>
	public void go_android_in_app_purchase (int goodId, string channel)
	{
		if (state == 1 || state == 2) {
			return;
		}
		
		state = 1;
		
		nei_id = 0;
		nei_udid = string.Empty;
		
		gameServerLinker.Ins.ask_android_in_app_purchase (goodId,channel);
		
	}

	/// <summary>
	/// Sets state 3 rather than 1, so it neither blocks a later purchase nor starts Update's
	/// polling.
	/// </summary>
	public void go_android_windows_in_app_purchase (int goodId)
	{
		if (state == 1 || state == 2) {
			return;
		}
		
		state = 3;
		
		nei_id = 0;
		nei_udid = string.Empty;
		
		gameServerLinker.Ins.ask_android_windows_in_app_purchase (goodId);
	}

	#region socket

	/// <summary>
	/// Code 0 keeps state 3, forwards the reply to the callback registered under
	/// do_android_apply_finish and clears the order fields; other codes change nothing.
	/// </summary>
	public void do_android_windows_in_app_purchase (int succ, IDictionary netMsg, packItem pack)
	{
		
		if (succ == 0) {
			state = 3;
			
			if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey ("do_android_apply_finish")) {
				packItemCallback func = gameServerLinker.Ins.netPackItemCallBackList ["do_android_apply_finish"];
				func (succ, netMsg, pack);
			}
			
			nei_id = 0;
			nei_udid = string.Empty;
			
		} else {
			switch (succ) {
			case 1:
				{
					
				}
				break;
			case 2:
				{
					
				}
				break;
			case 3:
				{
					
				}
				break;
			}
		}
	}

	/// <summary>
	/// Code 0 means an order came back: it shows the loading box, launches payment through the
	/// current activity and starts polling. Any other code resets state to 0 and closes the box. In
	/// both cases the reply then goes to the callback registered under do_android_in_app_purchase.
	/// </summary>
	public void do_android_in_app_purchase (int succ, IDictionary netMsg, packItem pack)
	{


		Debuger.LogError ("准备支付paramPay::0000000000000000--"+succ);
		if (succ == 0) {
			state = 2;


			SpySceneManager.instance.changeUI (SpySceneManager.e_spyCode.e_loadingBoxShow);
			IDictionary order = netMsg ["order"] as IDictionary;
			
			string orderNo = Convert.ToString (order ["orderNo"]);
			string price = Convert.ToString (order ["price"]);
			string product_id = Convert.ToString (order ["product_id"]);
			string productionId = Convert.ToString (order ["productionId"]);
			string product_name = Convert.ToString (order ["product_name"]);
			string product_desc = Convert.ToString (order ["product_desc"]);
			string diamond = Convert.ToString (order ["diamond"]);
			string server_id = Convert.ToString (order ["server_id"]);
			string currency = Convert.ToString (order ["currency"]);


			// Ten comma-joined fields, with product_id both third and last. For example, price 6,
			// product_id 12 and diamond 60 give
			// "6,1,12,60,<name>,<server>,<orderNo>,<currency>,<desc>,12".
			string paramPay = price + ",1," + product_id + "," + diamond + "," + product_name + "," + server_id + "," + orderNo + "," + currency + "," + product_desc+ "," + product_id;
		
			Debuger.LogError ("准备支付paramPay::" + paramPay);

			AndroidJavaClass jc = null;
			AndroidJavaObject jo = null;
			jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			if (jo == null) {
				Debuger.LogError ("javaO null");
			}
			Debuger.LogError ("准备支付paramPay::222222222222");
			// Calls game_calroTecPay on the current Unity activity with the product code,
			// currency, price and the packed string.
			jo.Call ("game_calroTecPay", productionId, currency, price, paramPay);
			
			// Convert.ToInt32 throws on a product_id that is not an integer, which stops the rest
			// of this handler.
			nei_id = Convert.ToInt32 (product_id);
			nei_udid = orderNo;
			P_M = "Shop";

			// Starts the age 0.2 s short of askFinshTime. With the default 5 s it begins at 4.8,
			// so the first finish request goes out about 0.2 s later and then every 5 s.
			curAskFinshAge = askFinshTime - 0.2f;
			curaAskFinshTimes = 0;
			
		} else {
			switch (succ) {
			case 1:
				{
					
				}
				break;
			case 2:
				{
					
				}
				break;
			case 3:
				{
					
				}
				break;
			}

			state = 0;
			SpySceneManager.instance.changeUI (SpySceneManager.e_spyCode.e_loadingBoxClose);
		}
		
		if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey ("do_android_in_app_purchase")) {
			packItemCallback func = gameServerLinker.Ins.netPackItemCallBackList ["do_android_in_app_purchase"];
			func (succ, netMsg, pack);
		}
	}


	/// <summary>
	/// Works like do_android_in_app_purchase, but for sale items. Name and description come from
	/// bsIdBuildingMan's on-sale template for product_id, productionId may be absent, payment goes
	/// through doPay, and P_M becomes "Sale". The reply is forwarded under the same
	/// do_android_in_app_purchase key.
	/// </summary>
	public void do_android_in_app_purchase_sale (int succ, IDictionary netMsg, packItem pack)
	{
		if (succ == 0) {
			state = 2;
			string productionId = string.Empty;
			
			IDictionary order = netMsg ["order"] as IDictionary;
			
			string orderNo = Convert.ToString (order ["orderNo"]);
			string price = Convert.ToString (order ["price"]);
			string product_id = Convert.ToString (order ["product_id"]);
			if (order ["productionId"] != null) {
				productionId = Convert.ToString (order ["productionId"]);
			}

			int tempid = Convert.ToInt32 (product_id);
			string product_name = bsIdBuildingMan.getOnSaleTplList (tempid).name;
			string product_desc = bsIdBuildingMan.getOnSaleTplList (tempid).describe;
			string diamond = Convert.ToString (order ["diamond"]);
			string server_id = Convert.ToString (order ["server_id"]);
			string currency = Convert.ToString (order ["currency"]);
			
			string paramPay = price + ",1," + product_id + "," + diamond + "," + product_name + "," + server_id + "," + orderNo + "," + currency + "," + product_desc+ "," + product_id;
			
			AndroidJavaClass jc = null;
			AndroidJavaObject jo = null;
			jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			if (jo == null) {
				Debuger.LogError ("javaO null");
			}
			jo.Call ("doPay", paramPay);
			
			nei_id = Convert.ToInt32 (product_id);
			nei_udid = orderNo;
			P_M = "Sale";
			
			// The age is set to askFinshTime, so Update sends the first finish request on its very
			// next frame.
			curAskFinshAge = askFinshTime;
			curaAskFinshTimes = 0;
			
		} else {
			switch (succ) {
			case 1:
				{
					
				}
				break;
			case 2:
				{
					
				}
				break;
			case 3:
				{
					
				}
				break;
			}

			state = 0;
			SpySceneManager.instance.changeUI (SpySceneManager.e_spyCode.e_loadingBoxClose);
		}
		
		if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey ("do_android_in_app_purchase")) {
			packItemCallback func = gameServerLinker.Ins.netPackItemCallBackList ["do_android_in_app_purchase"];
			func (succ, netMsg, pack);
		}
	}

	/// <summary>
	/// Codes 0, 1 and 3 end the purchase: state becomes 3, the box closes, the first stored receipt
	/// is removed, the callback runs and the order fields are cleared. Code 2 drops the first
	/// receipt only if it is over 120 s old and ends polling without a callback. Any other code
	/// leaves state at 2, so Update keeps polling.
	/// </summary>
	public void do_android_apply_finish (int succ, IDictionary netMsg, packItem pack)
	{
		
		if (succ == 0 || succ == 1 || succ == 3) {
			state = 3;

			SpySceneManager.instance.changeUI (SpySceneManager.e_spyCode.e_loadingBoxClose);
			// Removes the oldest stored receipt by its second field, whichever order it belongs
			// to. For receipts stored by paymentSuccess, that field is the order number.
			string receipt = IAPIos.GetLocalFristReceipt ();
			if (receipt != string.Empty) {
				string[] recSplit = bsStrAnsy.strTrans_Dot_String (receipt, '|');
				RemoveReceipt (recSplit [1]);
			}
			
			if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey ("do_android_apply_finish")) {
				packItemCallback func = gameServerLinker.Ins.netPackItemCallBackList ["do_android_apply_finish"];
				func (succ, netMsg, pack);
			}
			
			nei_id = 0;
			nei_udid = string.Empty;
			
		} else {
			switch (succ) {
			case 1:
				{
					
				}
				break;
			case 2:
				{
					string receipt = IAPIos.GetLocalFristReceipt ();
					if (receipt != string.Empty) {
						string[] recSplit = bsStrAnsy.strTrans_Dot_String (receipt, '|');
						// A receipt stored at second 1000 is dropped when now is 1150 (150 > 120),
						// but kept at 1100.
						int spanTime = CurrentTime.instance.NowSeconds - Convert.ToInt32 (recSplit [3]);
						if (spanTime > 120) {
							RemoveReceipt (recSplit [1]);
						}
					}
					state = 3;
				
					SpySceneManager.instance.changeUI (SpySceneManager.e_spyCode.e_loadingBoxClose);
				}
				break;
			case 3:
				{
					
				}
				break;
			case 4:
				{
				}
				break;
			}
		}
		
		
		
	}

	/// <summary>
	/// Records the current order as "id|orderNo|mode|seconds", for example "12|A7|Shop|1000", so it
	/// outlives a restart. It then sends a finish request at once and restarts the interval, so the
	/// next poll comes a full askFinshTime later.
	/// </summary>
	public void paymentSuccess ()
	{
		
		string tempReceipt = string.Format ("{0}|{1}|{2}|{3}", nei_id, nei_udid, P_M, CurrentTime.instance.NowSeconds);
		AddReceipt (tempReceipt);
		curAskFinshAge = 0f;
		curaAskFinshTimes++;
		gameServerLinker.Ins.ask_android_apply_finish (nei_id, nei_udid, P_M);

	}

	/// <summary>
	/// Returns state to 0 so a new purchase can start; any stored receipt is left in place.
	/// </summary>
	public void paymentCancel ()
	{
		state = 0;
		SpySceneManager.instance.changeUI (SpySceneManager.e_spyCode.e_loadingBoxClose);
	}



	#endregion


	/// <summary>
	/// Only state 2 polls. With the defaults of 5 s and 10 attempts and a 4.8 s starting age,
	/// requests go out at about 0.2 s, 5.2 s, and so on up to 50.2 s. That eleventh request pushes
	/// the count past 10, so the next frame sets state 3 and reports code 4 with a null message and
	/// pack.
	/// </summary>
	void Update ()
	{
		if (state == 2) {
			if (curaAskFinshTimes > askFinshTimes) {
				
				state = 3;
				
				SpySceneManager.instance.changeUI (SpySceneManager.e_spyCode.e_loadingBoxClose);
				
				if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey ("do_android_apply_finish")) {
					packItemCallback func = gameServerLinker.Ins.netPackItemCallBackList ["do_android_apply_finish"];
					func (4, null, null);
				}
			}

			if (curAskFinshAge >= askFinshTime) {
				curAskFinshAge = 0f;
				curaAskFinshTimes++;
				Debuger.LogError ("ask_android_apply_finish----------------------" + curaAskFinshTimes);
				gameServerLinker.Ins.ask_android_apply_finish (nei_id, nei_udid, P_M);
			}
			// The check runs before the increment, so an age already at askFinshTime fires in the
			// next Update.
			curAskFinshAge += Time.deltaTime;
		}
	}


	/// <summary>
	/// Returns without saving on an exact duplicate; otherwise it appends the entry and saves the
	/// list.
	/// </summary>
	public void AddReceipt (string strReceipt)
	{
		List<string> lstStrings = LocalDoc.instance.GetStrings (LocalDoc.enKey.IAPReceipt);
		for (int i = 0; i < lstStrings.Count; i++) {
			if (lstStrings [i] == strReceipt) {
				return;
			}
		}
	
		lstStrings.Add (strReceipt);
	
		LocalDoc.instance.SetStrings (LocalDoc.enKey.IAPReceipt, lstStrings);  
		LocalDoc.instance.save ();
	}

	/// <summary>
	/// Removes only the first entry whose second '|' field equals strReceipt, skipping entries that
	/// do not split into exactly four fields. The list is saved even when nothing matched.
	/// </summary>
	public void RemoveReceipt (string strReceipt)
	{
		List<string> lstStrings = LocalDoc.instance.GetStrings (LocalDoc.enKey.IAPReceipt);
	
		for (int i = 0; i < lstStrings.Count; i++) {
			string[] fileArr = bsStrAnsy.strTrans_Dot_String (lstStrings [i], '|');
			if (fileArr.Length == 4) {
				if (fileArr [1] != strReceipt) {
				
				} else {
					Debuger.Log (string.Format ("IAPManager RemoveReceipt OK!!! = {0}", fileArr [1]));
					lstStrings.Remove (lstStrings [i]);
					break;
				}
			}
		}
		LocalDoc.instance.SetStrings (LocalDoc.enKey.IAPReceipt, lstStrings);  
		LocalDoc.instance.save ();
	}

	/// <summary>
	/// Returns the oldest entry, or an empty string when the list is empty.
	/// </summary>
	public static string GetLocalFristReceipt ()
	{
		string result = string.Empty;
		List<string> lstStrings = LocalDoc.instance.GetStrings (LocalDoc.enKey.IAPReceipt);
	
		if (lstStrings.Count > 0) {
			result = lstStrings [0];
		}
	
		return result;
	}
}
