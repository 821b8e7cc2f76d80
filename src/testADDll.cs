/*
 * Calls into the current Android activity through JNI: on Start it passes the inspector-set key
 * and app id to an init method, runs the payment init, then requests a payment for the
 * inspector-set goods fields. doHtPay sends the same payment call with caller-supplied values.
 */
using UnityEngine;

public class testADDll : MonoBehaviour {
	
	//get demo UI
	private UILabel label;

	//设置海友固定的初始化参数
	public string ht_googlekey = string.Empty;
	public string ht_appid = string.Empty;
	public string ht_key = string.Empty;

	//设置物品的价格信息
	public string ht_goods_id = string.Empty;
	public string ht_currency = string.Empty;
	public string ht_gold = string.Empty;
	public string ht_gameGoodsInfo = string.Empty;

	// Use this for initialization
	void Start () {
	
		// GetComponent returns null when this object has no UILabel, and setMsg would then throw.
		label = GetComponent<UILabel>();

		MyShowDialog();
	}

	public void MyShowDialog()
	{
		// AndroidJavaClass only works in an Android player.
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");  
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"); 

		//海友初始化参数
		jo.Call("game_initCalroTec",ht_googlekey,ht_appid,ht_key);
		jo.Call("game_initCalroTecPay");

		//调用支付
		jo.Call("game_calroTecPay",ht_goods_id,ht_currency, ht_gold, ht_gameGoodsInfo);
	}


	public void doHtPay(string goods_id,string currency,string gold,string gameGoodsInfo)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");  
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"); 
		// Makes no init calls of its own.
		jo.Call("game_calroTecPay",goods_id,currency, gold, gameGoodsInfo);
	}
		
	private void setMsg(ref string _str)
	{
		label.text = _str;
	}

	// Update is called once per frame
	void Update () {
	}
}
