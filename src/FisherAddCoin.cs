/*
 * Handles the coin buttons: the paid one only shows an alert, and the free one asks the server for
 * 100000 coins when goods2 is under 100000.
 */
using UnityEngine;
using com.priravo.game.fisher.message;
using com.priravo.gate.message;

public class FisherAddCoin : MonoBehaviour
{

	
	public void addCoin ()
	{
		Alert.alert (GlobalLgConfig.ALERT_EXCHANGE_PLEASE_CONNECT_KEFU);   
	}

	public void addFreeCoin(){
		MsgUserInfo m = GameDataCenter.userDataCenter.getData(GameDataCenter.getUserID());
		if(m.goods2>=100000){
			Alert.alert("体验币少于10万可申请补充");
			return;
		}
		GameSocket.instance.send(new MsgFisherGetFree(100000));
		Alert.alert("体验币少于10万,已经补充10万");

	}

}
