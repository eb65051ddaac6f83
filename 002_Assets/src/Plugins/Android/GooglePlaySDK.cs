/*
 * Bridges Google Play purchases to methods on the current Android activity: init, OnPay with a
 * SKU, and getPrice, which returns a string from Java. paySuccess sends "payment_state" with
 * {true, sku}, so listeners learn which product was bought, unlike DianXin's fixed "success".
 * getInstance hands out one lazily created shared instance.
 */
using UnityEngine;


/**
 * Google Play 计费
 */
public class GooglePlaySDK : MonoBehaviour {


	private static GooglePlaySDK _instance;


	//获取实例
	public static GooglePlaySDK getInstance(){
		
		if(_instance==null){
			_instance = new GooglePlaySDK();
		}
		return _instance;
	}


	//发起购买
	public void OnPay(string sku){
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.Call("OnPay",sku);
			}
		}
	}

	/**
	 * 支付成功
	 * 
	 * */
	public void paySuccess(string sku){
		
		object[] obj = new object[]{true,sku};
		
		MainFacade.instance.SendNotification("payment_state",obj);
	}

	public void init(){
			// No platform check is made here, unlike DianXin.init.
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call("init");
				}
			}
	}
	
	public string getPrice(string list){

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				// Returning inside the using blocks still disposes both Java handles before the
				// value reaches the caller.
				return	jo.Call<string>("getPrice",list);
			}
		}
	}
	
}
