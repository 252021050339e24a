/*
 * Shared in-room UI. It shows the room name and one of two money labels, fills each seat's score
 * board, and forwards bet changes and auto-play to game logic. It also works out how many points
 * to exchange before handing the signed amount to the local server. Rooms whose last-joined id is
 * below 1200 use a test-currency rule; all others use the room's exchange rule.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using com.priravo.gate;
using com.priravo.gate.message;
using com.priravo.pdp;

public class FisherCommonUI : MonoBehaviour {

    [SerializeField]
    RectTransform addCutRect;
    [SerializeField]
    GameObject[] uInfo;
    [SerializeField]
    GameObject exchangeUI;
    [SerializeField]
    Sprite[] scoreBoardSprites;

    [SerializeField]
    Text roomName;
    [SerializeField]
    Text moneyTxt;//测试币;
    [SerializeField]
    Text money2Txt;

    void Start () {
        roomName.text = GameDataCenter.roomDataCenter.getData(GameDataCenter.getCurrentRoomID()).name;
        if (this.betestMode())
        {
            moneyTxt.gameObject.SetActive(false);
        }
        else
        {
            money2Txt.gameObject.SetActive(false);
        }
	}

    bool betestMode()
    {
        int lastJoinRoomId = com.priravo.game.GameControler.instance.getLastIntoRoomID();
        if (lastJoinRoomId < 1200)
            return true;
        return false;
    }

    /// <summary>
    /// Only seats 1 and 3 move the bet controls; other seats keep the position set in the scene.
    /// </summary>
    public void setAddCutPos(int index)
    {
        if (index == 1 || index == 3) {
            addCutRect.localPosition = new Vector3 (465, -490, 0);
        }
        
    }

    public void seatInfo(int _index,int uid){

        //服务器的和本地的不一样;
        int index = _index;
		if(Configs.Reverse){
            index = Configs.reIndex[_index];
		}


		// A uid of 0 marks an empty seat, so its board is hidden.
		if (uid == 0) {
			uInfo[index].SetActive(false);
			return;
		}
        if (uInfo.Length > index)
        {
            uInfo[index].SetActive(true);
            UserInfo ui = uInfo[index].GetComponent<UserInfo>();
            ui.setUserID(uid);
            uInfo[index].GetComponent<Image>().sprite = scoreBoardSprites[_index];
        }
	}

	public void changeBets(bool b){
		if (b) {
			ManagerComponent<GLogic>.Instance.GetLocalPlayer().addBets();
		} else {
			ManagerComponent<GLogic>.Instance.GetLocalPlayer().cutDownBets();
		}

		G.Ins.gameSound.playSwitchCannon ();
	}

	public void showExchangeScore(){
		exchangeUI.SetActive (true);
		int uid = ManagerComponent<GLogic>.Instance.GetLocalPlayer().getPlayerVo().playId;
		UserInfo ui = exchangeUI.GetComponent<UserInfo> ();
		ui.setUserID (uid);
	}
	public void hideExchangeScore(){
		exchangeUI.SetActive (false);
	}
	/// <summary>
	/// A positive score buys points; zero or negative sells them back. The amount sent is negative
	/// when selling.
	/// </summary>
	public void doExchangeScore(int score ){
       
        int exchange_score = 50000;
        MsgUserInfo myInfo = GameDataCenter.getMyUser();
        if (this.betestMode())
        {
            if (score > 0)
            {
                if (myInfo.score >= GameCfg.MAX_SCORES)
                    return;
                // Test rooms cap a purchase at 50000 and at 500 points per goods2 unit, e.g.
                // goods2 = 40 allows 20000.
                exchange_score = Mathf.Min(exchange_score, myInfo.goods2 * 500);
                // A purchase never lifts the score past GameCfg.MAX_SCORES; with score 880000 and
                // a cap of 900000, at most 20000 is bought.
                if ((myInfo.score + exchange_score) > GameCfg.MAX_SCORES)
                {
                    exchange_score = GameCfg.MAX_SCORES - myInfo.score;
                }
            }
            else
            {
                exchange_score = Mathf.Min(exchange_score, myInfo.score);
                exchange_score = -exchange_score;
            }
            G.Ins.localServer.exchangeScore(exchange_score);
            G.Ins.gameSound.playExchangeGold();

            return;
        }
        com.priravo.room.message.MsgRoomInfo data = GameDataCenter.roomDataCenter.getData(GameDataCenter.getCurrentRoomID());
        GameRoomRuleData roomRule = new GameRoomRuleData();
        roomRule.setData(data.rule);
        // Rule tag 1 is the points-per-money rate, and the cap is that rate times 10000. For
        // example, rate 5 gives a 50000 cap, and 1000 money buys at most 5000.
        int exchangeRule = roomRule.getValueByTag(1);
        exchange_score = exchangeRule * 10000;

        if (score > 0)
        {
            if (myInfo.score >= GameCfg.MAX_SCORES)
                return;
            exchange_score = Mathf.Min(exchange_score, myInfo.money * exchangeRule);
            if ((myInfo.score + exchange_score) > GameCfg.MAX_SCORES)
            {
                exchange_score = GameCfg.MAX_SCORES - myInfo.score;
            }
            
        }
        else {
            // Selling returns at most the cap and never more than the current score.
            exchange_score = Mathf.Min(exchange_score, myInfo.score);
            exchange_score = -exchange_score;
        }
		G.Ins.localServer.exchangeScore (exchange_score);
		G.Ins.gameSound.playExchangeGold ();

	}
	

	public void autoPlay(bool b){
		ManagerComponent<GameData> .Instance.localPlayerData.autoPlay = b;
	}
}
