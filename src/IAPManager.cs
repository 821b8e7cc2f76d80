/*
 * Forwards diamond and on-sale purchase requests to the IAPAndroid singleton; the iOS receipt
 * method does nothing.
 */
using UnityEngine;

public class IAPManager : MonoBehaviour {
	static private IAPManager _ins = null;
	#region 单例接口

	static public IAPManager Ins	{
		
		get {
			if(null == _ins)
			{
				_ins = new IAPManager();
			}
			return _ins;
		}

	}
	
	
	#endregion

	public void InitBuyDiamond(int id)
	{
		IAPAndroid.Ins.go_android_in_app_purchase (id);
	}

	public void InitOnSale(int id,string channel)
	{
		IAPAndroid.Ins.go_android_in_app_purchase (id,channel);
	}

	public void InitRemedyIOSReceipt()
	{
	}
}
