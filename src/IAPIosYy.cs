/*
 * Tracks an iOS purchase placed through the game server and polls the server until it completes.
 * go_iosyy_in_app_purchase asks for an order, and the order replies record it and set state 2.
 * Update then sends a finish request every askFinshTime seconds until an apply-finish reply or the
 * attempt limit sets state 3. The state field is public because IAPIos.BuyProductCompleted also
 * sets it to 3. Only states 1 and 2 block a new purchase.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class IAPIosYy : MonoBehaviour {
	
	private static IAPIosYy _ins = null;
	private float curAskFinshAge;
	private float curaAskFinshTimes;
	/// <summary>
	/// 1 while an order is awaited, 2 while polling, 3 after success, failure or timeout.
	/// </summary>
	public int state;
	
	private int nei_id;
	private string nei_udid = string.Empty;
	
	/// <summary>
	/// The defaults send a request every 7 s and give up after more than 10 attempts.
	/// </summary>
	public float askFinshTime = 7f;
	public int askFinshTimes = 10;
	
	#region 单例接口
	
	/// <summary>
	/// Finds or creates IAPIosYyObj, attaches this component to it and runs init.
	/// </summary>
	public static IAPIosYy Ins	{
		
		get {
			if (_ins == null) {


				
				GameObject obj = GameObject.Find ("IAPIosYyObj");
				if (obj == null) {
					
					obj = new GameObject ("IAPIosYyObj");
				}
				
				_ins = obj.AddComponent<IAPIosYy> ();
				
				_ins.init();

				
			}
			
			
			return _ins;
		}
	}
	
	
	#endregion
	
	public void init(){
		
		curAskFinshAge = 0f;
		curaAskFinshTimes = 0f;
		
		nei_id = 0;
		nei_udid = string.Empty;
	}
	
	/// <summary>
	/// Ignored in states 1 and 2; an earlier result of 3 does not block.
	/// </summary>
	public void go_iosyy_in_app_purchase (int goodId){
		if(state==1 || state == 2){
			return;
		}
		
		state = 1;
		
		nei_id = 0;
		nei_udid = string.Empty;
		
		gameServerLinker.Ins.ask_iosyy_in_app_purchase(goodId);
		
	}

	public void paySuccess(string msg){

		Debug.Log("paySuccesspaySuccesspaySuccesspaySuccesspaySuccesspaySuccesspaySuccess------------");

	}

	public void appstore_paySuccess(string msg){
		
		Debug.Log("appstore_paySuccessappstore_paySuccessappstore_paySuccessappstore_paySuccess------------");
		
	}
	
	/// <summary>
	/// Ends the purchase with state 3 and closes the box, which also stops polling.
	/// </summary>
	public void payFailed(string msg){
		state = 3;
		SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_loadingBoxClose);
		Debug.Log("payFailedpayFailedpayFailedpayFailedpayFailedpayFailedpayFailedpayFailed------------");
		
	}
	
	/// <summary>
	/// Code 0 records the product id and order number and starts polling at once, since the age
	/// begins at askFinshTime. Other codes set state 3 and close the box. Either way the reply goes
	/// to the do_iosyy_in_app_purchase callback.
	/// </summary>
	public void do_iosyy_in_app_purchase(int succ,IDictionary netMsg,packItem pack){
	
		if(succ==0){
			state = 2;
			
			IDictionary order = netMsg["order"] as IDictionary;
			
			string orderNo = Convert.ToString (order["orderNo"]);
			string price = Convert.ToString (order["price"]);
			string product_id = Convert.ToString (order["product_id"]);
			string productionId = Convert.ToString (order["productionId"]);
			string product_name = Convert.ToString (order["product_name"]);
			string product_desc = Convert.ToString (order["product_desc"]);
			string diamond = Convert.ToString (order["diamond"]);
			string server_id = Convert.ToString (order["server_id"]);
			string currency = Convert.ToString (order["currency"]);
			
			
			string paramPay = price + ",1," + product_id + "," + productionId + "," + diamond + "," + product_name + "," + server_id + "," + orderNo + "," + currency+"," + product_desc;

			// Convert.ToInt32 throws if product_id is not an integer.
			nei_id = Convert.ToInt32(product_id);
			nei_udid = orderNo;

			curAskFinshAge = askFinshTime;
			curaAskFinshTimes = 0;

		}else{
			
			switch(succ){
			case 1:
				{
					
				}
				break;
			case 2:
				{
					
				}
				break;
			case 3:{
				
			}break;
			}
			
			state = 3;
			SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_loadingBoxClose);
		}
		
		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_iosyy_in_app_purchase")){
			packItemCallback func = gameServerLinker.Ins.netPackItemCallBackList["do_iosyy_in_app_purchase"];
			func(succ,netMsg,pack);
		}
	}

	/// <summary>
	/// Same as do_iosyy_in_app_purchase, but it also stores the order number in IAPIos.lastOrderNo,
	/// so IAPIos.BuyProductCompleted files its receipt under this order. The reply is forwarded
	/// under the do_iosyy_in_app_purchase key as well.
	/// </summary>
	public void do_ios_blend_in_app_purchase(int succ,IDictionary netMsg,packItem pack){
		if(succ==0){
			Debuger.Log("do_ios_blend_in_app_purchase success");
			state = 2;
			
			IDictionary order = netMsg["order"] as IDictionary;
			
			string orderNo = Convert.ToString (order["orderNo"]);
			string price = Convert.ToString (order["price"]);
			string product_id = Convert.ToString (order["product_id"]);
			string productionId = Convert.ToString (order["productionId"]);
			string product_name = Convert.ToString (order["product_name"]);
			string product_desc = Convert.ToString (order["product_desc"]);
			string diamond = Convert.ToString (order["diamond"]);
			string server_id = Convert.ToString (order["server_id"]);
			string currency = Convert.ToString (order["currency"]);
			
			
			string paramPay = price + ",1," + product_id + "," + productionId + "," + diamond + "," + product_name + "," + server_id + "," + orderNo + "," + currency+"," + product_desc;
			IAPIos.lastOrderNo = orderNo;

			nei_id = Convert.ToInt32(product_id);
			nei_udid = orderNo;

			curAskFinshAge = askFinshTime;
			curaAskFinshTimes = 0;
			
		}else{
			
			switch(succ){
			case 1:
				{
					
				}
				break;
			case 2:
				{
					
				}
				break;
			case 3:{
				
			}break;
			}
			
			state = 3;
			SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_loadingBoxClose);
		}
		
		if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_iosyy_in_app_purchase")){
			packItemCallback func = gameServerLinker.Ins.netPackItemCallBackList["do_iosyy_in_app_purchase"];
			func(succ,netMsg,pack);
		}
	}
	
	
	/// <summary>
	/// Codes 0, 1 and 3 end polling with state 3, close the box, notify the callback and clear the
	/// order. Any other code leaves state at 2, so Update keeps asking.
	/// </summary>
	public void do_iosyy_apply_finish(int succ,IDictionary netMsg,packItem pack){
		
		if(succ==0 || succ == 1 || succ == 3){
			state = 3;
			
			SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_loadingBoxClose);
			if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_iosyy_apply_finish")){
				packItemCallback func = gameServerLinker.Ins.netPackItemCallBackList["do_iosyy_apply_finish"];
				func(succ,netMsg,pack);
			}

			nei_id = 0;
			nei_udid = string.Empty;

		}else{
			switch(succ){
			case 1:{
				
			}break;
			case 2:
			{

			}
				break;
			case 3:{
				
			}break;
			case 4:{
			}break;
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Here the age grows before the check, so after a reply sets it to askFinshTime the first
	/// request goes out on the next frame. With 7 s and 10 attempts, requests go out at about 0, 7,
	/// and so on up to 70 s. The frame after the eleventh request sets state 3 and reports code 4
	/// with a null message and pack.
	/// </summary>
	void Update(){
		if(state == 2){
			if(curaAskFinshTimes>askFinshTimes){
				state = 3;
				
				SpySceneManager.instance.changeUI(SpySceneManager.e_spyCode.e_loadingBoxClose);
				
				if(gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_iosyy_apply_finish")){
					packItemCallback func = gameServerLinker.Ins.netPackItemCallBackList["do_iosyy_apply_finish"];
					func(4,null,null);
				}
			}
			
			curAskFinshAge += Time.deltaTime;
			if(curAskFinshAge>=askFinshTime){
				curAskFinshAge = 0f;
				curaAskFinshTimes++;
				// Unlike the Android poll, this request carries no P_M.
				gameServerLinker.Ins.ask_iosyy_apply_finish(nei_id,nei_udid);
			}		
				
		}	
	
	}


}
