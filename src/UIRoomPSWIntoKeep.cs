/*
 * Waits for one-int event code 211, keeps its value as a room ID and asks the player for a room
 * password. When the player confirms, it joins that room with the MD5-hashed password.
 */
using com.priravo.game;
using com.priravo.utils;
using UnityEngine;

public class UIRoomPSWIntoKeep : MonoBehaviour
{
	private int roomID;
	private void Start()
	{
		GameEventCenter.instance.onOneIntMsgEvent += new OnInt2Event(this.onOneIntEvent);
	}
	private void OnDestroy()
	{
		GameEventCenter.instance.onOneIntMsgEvent -= new OnInt2Event(this.onOneIntEvent);
	}
	private void onOneIntEvent(int code, int value)
	{
		if (code == 211)
		{
			// The ID is kept in a field between the prompt and the answer; a second 211 event
			// before the answer replaces it.
			this.roomID = value;
			AlertInput.alert(GlobalLgConfig.ALERT_ROOM_INPUT_PASSWORD, new AlertInputCallBack(this.onInput));
		}
	}
	private void onInput(int code, string input)
	{
		// Cancelling or any answer other than YES leaves the room unjoined.
		if (code == AlertInput.YES)
		{
			GameControler.instance.toRoom(this.roomID, MD5Utils.PHP_MD5(input));
		}
	}
}
