/*
 * Converts between room cards and money at a fixed 100 money per card. Each button reads an
 * amount, asks for confirmation, and on YES sends message 412 carrying the source goods id, the
 * target goods id and the target amount.
 */
using System;
using com.priravo.net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 房卡兑换金币
/// 金币兑换房卡
/// </summary>
public class MySelfGoodsExchange : MonoBehaviour
{
	[SerializeField] InputField RoomCardNum;

	//兼容早期打包窗口
	[SerializeField] Text RoomCardNumText;
    string scanfNum;

    [SerializeField] string MoneyName = "金币";
    [SerializeField] string RoomCardName="房卡";

	public void roomCardToMoney()
	{
        // Falls back to the legacy Text field when no InputField is assigned.
        if(RoomCardNum==null)
        {
            scanfNum = RoomCardNumText.text.Trim();
        }
        else
        {
            scanfNum = RoomCardNum.text.Trim();
        }

		if (scanfNum.Equals(string.Empty)) {
			Alert.alert ("请输入数额！");
		} else {
			// int.Parse throws on non-integer text or out-of-range values. Example: input 3 gives
			// 300 money.
			int roomCard = int.Parse (scanfNum);
			int money = roomCard * 100;
			// Rejects zero and negative amounts.
			if(money>0)
			{
				Alert.alert("确认使用"+roomCard+RoomCardName+"兑换"+money+MoneyName, (int code)=> {
					if(code==Alert.YES)
					{
						goodsExchange (-1, 0, money);
					}
				});

			}
			else
			{
				Alert.alert ("请输入正确数额！");
			}
		}
	}

	public void moneyToRoomCard()
	{
        if (RoomCardNum == null)
        {
            scanfNum = RoomCardNumText.text.Trim();
        }
        else
        {
            scanfNum = RoomCardNum.text.Trim();
        }

        if (scanfNum.Equals(string.Empty))
        {
			Alert.alert ("请输入数额！");
		} else {
			int roomCard = int.Parse (scanfNum);
			int money = roomCard * 100;
			if(money>0)
			{
				Alert.alert("确认使用"+money+MoneyName+"兑换"+roomCard+RoomCardName, (int code)=> {
					if(code==Alert.YES)
					{
						// The amount sent here is the card count, while roomCardToMoney sends the
						// money total.
						goodsExchange (0, -1, roomCard);
					}
				});
			}
			else
			{
				Alert.alert ("请输入正确数额！");
			}

		}
	}


	/**
	 * 兑换消息发送
	 */
	private void goodsExchange (int socGoodsID, int toGoodsID, int toGoodsNum)
	{
		Msg3Int msg = new Msg3Int (412, socGoodsID, toGoodsID, toGoodsNum);
		GameSocket.instance.send (msg);
	}
}
