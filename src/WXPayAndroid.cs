/*
 * Sends a payment request through the Android payment SDK. WXApi creates the SDK's API object from
 * the current Unity activity on first use and caches it. If creation throws, the error is logged
 * and null is returned, so the next access tries again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class WXPayAndroid{

	private static AndroidJavaObject _wxApi;
	
	private static AndroidJavaObject WXApi
	{
		get {
			if (_wxApi == null) {
				try {
					AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
					AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
					
					AndroidJavaClass wapi = new AndroidJavaClass ("com.tencent.mm.opensdk.openapi.WXAPIFactory");
					_wxApi = wapi.CallStatic<AndroidJavaObject> ("createWXAPI", jo, "YOUR_WECHAT_APP_ID", false);
				} catch (Exception e) {
					GLog.error (e);
				}
			}
			return _wxApi;
		}
	}

	public static bool WXPay(Dictionary<string, string> paras){
		GLog.log ("android WXPay:");
		AndroidJavaObject request = new AndroidJavaObject("com.tencent.mm.opensdk.modelpay.PayReq");
		
		foreach(KeyValuePair<string, string> pair in paras){
			GLog.log("提交数据：" + pair.Key + " => " + pair.Value);
			// Each key must name a field of the Java request class, because Set writes fields by
			// name.
			request.Set(pair.Key,pair.Value);
		}
		
		GLog.log("wxPay:request" + request);
		bool result = WXApi.Call<bool>("sendReq",request);

		return result;
	}
}
