/*
 * Starts a payment by asking the web backend for payment parameters and passing the parsed reply
 * to the Android bridge. The static paying flag allows one request at a time: pay returns false
 * while it is set, and onLoad or onError clears it when the request ends.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using com.priravo.game;

public class WXPay{
	private static bool paying = false;
	public static bool pay(long uid, int goodsID, int money, string goodsName){
		if(paying){
			return false;
		}

		paying = true;

		getPayData (uid, goodsID, money, goodsName);

		return true;
	}

	private static void getPayData(long uid, int goodsID, int money, string goodsName){
		LLOptions options = new LLOptions();
		options.setOnLoad (onLoad);
		options.setOnError (onError);
		
		options.useCache = false;
		options.useCacheAsBackup = false;

		// Only goodsName is URL-escaped; the numeric values need no escaping.
		string url = GameConfig.WEB_ROOT + "wxpay/wxpay.php?uid=" + uid + "&gid="  + goodsID + "&money="  + money + "&gname="  + WWW.EscapeURL(goodsName);
		LeanLoader.load(url, options);
		GLog.log("load:" + url);
	}
	
	private static void pay(Dictionary<string, string> dic){
		WXPayAndroid.WXPay (dic);
	}

	private static void onLoad(string data){

		try{
			GLog.log("wxPay data:" + data);
			Dictionary<string, string> dic = new Dictionary<string, string>();
			
			// A line such as "[appid] => abc" gives key "appid" and value "abc", because the key's
			// first and last characters are cut off. A repeated key makes Add throw; the error is
			// logged and no payment starts.
			string[] lines = data.Split("\n".ToCharArray());
			for(int i=0,l=lines.Length; i<l; i++){
				string line = lines[i].Trim();
				int d = line.IndexOf("=>");
				if(d != -1){
					string key = line.Substring(0, d).Trim();
					key = key.Substring(1, key.Length - 2);
					string value = line.Substring(d + 2).Trim();
					dic.Add(key, value);
				}
			}

			pay(dic);

		}catch(Exception e){
			GLog.error (e);
		}finally{

			paying = false;
		}

	}
	
	private static void onError(string data){
		GLog.error(data);
		paying = false;
	}
}
