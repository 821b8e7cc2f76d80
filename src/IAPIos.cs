/*
 * Connects the native iOS store plugin to the game server. An order reply starts the native
 * BuyProduct. The native completion callback then stores a receipt and reports it to the server.
 * Each done reply removes the confirmed receipt and resends the next stored one until the list is
 * empty. Receipts live in the same LocalDoc IAPReceipt list IAPAndroid uses, and the static
 * lastOrderNo and P_M carry the current order between calls.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Collections.Generic;

public class IAPIos : MonoBehaviour {
    /// <summary>
    /// These entry points are resolved from code linked into the app itself ("__Internal"), as iOS
    /// native plugins are.
    /// </summary>
    [DllImport("__Internal")]
	public static extern void InitIAPManager();
	[DllImport("__Internal")]
	public static extern bool IsProductAvailable();
	[DllImport("__Internal")]
	public static extern void RequstProductInfo(string s);
	[DllImport("__Internal")]
	public static extern void BuyProduct(string s);
	[DllImport("__Internal")]
	public static extern void TransactionProved(int iTransactionId);

	static private IAPIos _ins;
	
	#region 单例接口
	
	static public IAPIos Ins	{
		
		get {
			if (_ins == null) {

				_ins = new IAPIos();
			}
			
			return _ins;
		}
	}
	
	
	#endregion

	public static string lastOrderNo=string.Empty;

	public static string P_M = "Shop";

	/// <summary>
	/// Takes productId and orderNo from the top level of netMsg when productId is present,
	/// otherwise from its nested order dictionary, then starts the native purchase. A nonzero code
	/// only closes the loading box. Either way the reply goes to the do_ios_in_app_purchase
	/// callback.
	/// </summary>
	public void do_ios_in_app_purchase(int succ,IDictionary netMsg,packItem pack){
		Debuger.Log("22222222222222dev");
		if(succ==0){
			string productId = string.Empty;

			if(netMsg["productId"]!=null){
				productId = Convert.ToString(netMsg["productId"]);
					lastOrderNo = Convert.ToString(netMsg["orderNo"]);
				Debuger.Log("3333333333333dev");
			}else{
				
				IDictionary order = netMsg["order"] as IDictionary;
				productId = Convert.ToString(order["productId"]);
				lastOrderNo = Convert.ToString (order["orderNo"]);
				Debuger.Log("productId:"+productId);
			}
			
			BuyProduct(productId);
			
		}else{
			
			SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_loadingBoxClose);
		}

		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_ios_in_app_purchase")){
			packItemCallback func = gameServerLinker.Ins.netPackItemCallBackList["do_ios_in_app_purchase"];
			func(succ,netMsg,pack);
		}
	}


	/// <summary>
	/// Expects at least two comma-separated fields: a numeric transaction index, then the receipt.
	/// Fewer fields or a non-numeric index throws. Setting IAPIosYy's state to 3 stops that class's
	/// polling. The stored entry is "order|receipt|mode|seconds", so here the second field is the
	/// receipt.
	/// </summary>
	public void BuyProductCompleted(string s)
	{
		IAPIosYy.Ins.state = 3;
		Debuger.Log("444444444444444444dev");
		Debuger.Log ("IAP BuyProductCompleted : " + s);
		string[] arrResponse = s.Split (',');
		string index = arrResponse [0];
		string receipt = arrResponse [1];
		Debuger.Log ("aaaaaaaaaaaaaaa= "+index);
		int iTransactionId = int.Parse(index);
		Debuger.Log ("bbbbbbbbbbbbbb");
		string tempReceipt = string.Format ("{0}|{1}|{2}|{3}", lastOrderNo, receipt, P_M, CurrentTime.instance.NowSeconds);
		AddReceipt (tempReceipt);
		Debuger.Log ("ccccccccccccccccc");
		gameServerLinker.Ins.ask_ios_in_app_purchase_done(lastOrderNo,receipt, P_M);
		Debuger.Log ("dddddddddddddddddd");
	}

	public void BuyProductFailed(string s)
	{
		Debuger.Log ("IAP BuyProductFailed!");
		SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_loadingBoxClose);
	}

	public void ShowProductList(string s)
	{
		Debuger.Log ("IAP ShowProductList!");
		Debuger.Log ("IAP ShowProductList : " + s);
		SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_loadingBoxClose);
	}

	/// <summary>
	/// Code 2 closes the box, notifies the callback and drops the oldest receipt if it is over 120
	/// s old. Every other code, 0 included, removes the receipt named by clientId. While any
	/// receipt remains, it then resends the oldest one instead of notifying. For example, with
	/// receipts A and B stored, the reply for A sends B, and the reply for B empties the list and
	/// fires the callback. If clientId matches nothing, the same first receipt is sent again.
	/// </summary>
	public void do_ios_in_app_purchase_done(int succ,IDictionary netMsg,packItem pack){
		Debuger.Log("555555555555555dev");
		if(succ == 0 && netMsg["diamond_total"]!= null){

			int clientId = Convert.ToInt32(netMsg["diamond_total"]);

			Debuger.Log(string.Format("clientId = {0}",clientId));



		}

		if(succ==2){
			Debuger.Log("do_ios_in_app_purchase_done 333");
			SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_loadingBoxClose);
			if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_ios_in_app_purchase_done")){
				packItemCallback func = gameServerLinker.Ins.netPackItemCallBackList["do_ios_in_app_purchase_done"];
				func(succ,netMsg,pack);
			}

			string receipt = GetLocalFristReceipt();
			if(receipt!=string.Empty){
				string[] recSplit = bsStrAnsy.strTrans_Dot_String(receipt,'|');
				int spanTime = CurrentTime.instance.NowSeconds - Convert.ToInt32(recSplit[3]);
				if(spanTime > 120){
					RemoveReceipt(recSplit[1]);
				}
			}


		}else{
			string clientId = Convert.ToString(netMsg["clientId"]);		
			Debuger.Log(string.Format("clientId = {0}",clientId));
			RemoveReceipt(clientId);

			string receipt = GetLocalFristReceipt();
			if(receipt!=string.Empty){
				string[] recSplit = bsStrAnsy.strTrans_Dot_String(receipt,'|');
				// An entry that does not split into four fields is not resent, and the box and
				// callback are then left untouched.
				if(recSplit.Length==4){
					Debuger.Log(string.Format("kaishi budan orderId = {0}, receipt = {1}",recSplit[0],recSplit[1]));
					gameServerLinker.Ins.ask_ios_in_app_purchase_done(recSplit[0],recSplit[1], recSplit[2]);

				}
			}else{
				Debuger.Log("do_ios_in_app_purchase_done 222");
				SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_loadingBoxClose);
				if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_ios_in_app_purchase_done")){
					packItemCallback func = gameServerLinker.Ins.netPackItemCallBackList["do_ios_in_app_purchase_done"];
					func(succ,netMsg,pack);
				}
			}


		}







	}



	/// <summary>
	/// Same logic as IAPAndroid's receipt helpers, on the same LocalDoc key.
	/// </summary>
	public void AddReceipt(string strReceipt)
	{
		List<string> lstStrings = LocalDoc.instance.GetStrings (LocalDoc.enKey.IAPReceipt);
		for (int i = 0; i < lstStrings.Count; i++) {
			if (lstStrings [i] == strReceipt) {
				return;
			}
		}
		
		lstStrings.Add(strReceipt);
		
		LocalDoc.instance.SetStrings (LocalDoc.enKey.IAPReceipt, lstStrings);  
		LocalDoc.instance.save ();
	}


	public void RemoveReceipt(string strReceipt)
	{
		List<string> lstStrings = LocalDoc.instance.GetStrings (LocalDoc.enKey.IAPReceipt);
		
		for (int i = 0; i < lstStrings.Count; i++) {
			string[] fileArr = bsStrAnsy.strTrans_Dot_String(lstStrings[i], '|');
			if(fileArr.Length == 4)
			{
				if (fileArr[1] != strReceipt) {
					
				}else{
					Debuger.Log(string.Format ("IAPManager RemoveReceipt OK!!! = {0}", fileArr[1]));
					lstStrings.Remove(lstStrings[i]);


					break;
				}
			}

		}
		LocalDoc.instance.SetStrings (LocalDoc.enKey.IAPReceipt, lstStrings);
		LocalDoc.instance.save ();
	}
	
	public static string GetLocalFristReceipt()
	{
		string result = string.Empty;	
		List<string> lstStrings = LocalDoc.instance.GetStrings (LocalDoc.enKey.IAPReceipt);
		
		if(lstStrings.Count > 0)
		{
			result = lstStrings[0];
		}

		return result;
	}


}
