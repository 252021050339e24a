/*
 * Sends the chosen rate to the server as one int under the qiang-zhuang protocol code.
 */
using UnityEngine;
using com.priravo.net;
using com.priravo.game.poker.message;

public class UIQiangZhuang : MonoBehaviour
{
	public void qiangZhuang(int rate)
	{
		GameSocket.instance.send(new MsgOneInt(PokerProtocalCode.POKER_QIANG_ZHUANG, rate));
	}
}
