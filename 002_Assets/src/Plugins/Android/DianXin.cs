/*
 * Calls methods on the current Android activity for payment. init and onPay forward through
 * UnityPlayer.currentActivity. paySuccess broadcasts "payment_state" with {true, "success"}.
 * getInstance returns one lazily created static instance.
 */
using UnityEngine;


/**
 * 电信计费省
 */
public class DianXin : MonoBehaviour {

	
	private static DianXin _instance;


	//获取实例
	public static DianXin getInstance(){
		
		if(_instance==null){
			_instance = new DianXin();
		}
		return _instance;
	}
	
	
	/**
	 * 调用计费点接口
	 * */
	public void onPay(string wareId, string state){
		
		// Unlike init, no platform check is made before the Java call.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.Call("onPay",wareId , state);
			}
		}
	}

	public void init(){
		if(Application.platform == RuntimePlatform.Android){
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call("init");
				}
			}
		}
	}

	
	/**
	 * 支付成功
	 * 
	 * */
	public void paySuccess(){

		object[] obj = new object[]{true,"success"};

		MainFacade.instance.SendNotification("payment_state",obj);
	}
	
}
