/*
 * Builds and sends a room-creation request from the create-room form. It hashes the password,
 * packs the option toggles into bits and names the room after the current user. The room ID comes
 * from createRoomID or from the selected room toggle. The message type depends on proxy mode and
 * on whether a room ID was found.
 */
using com.priravo.game.poker;
using com.priravo.gate.message;
using com.priravo.net;
using com.priravo.pdp;
using com.priravo.room.message;
using com.priravo.utils;
using System;
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game;

namespace com.priravo.gate.room.ui
{
	public class UIRoomCreate : MonoBehaviour
	{
		[SerializeField]
		private InputField passwordTI;

		[SerializeField]
		private Toggle[] dataToggles;

		[SerializeField]
		private Toggle[] gameRooms;

		[SerializeField]
		private int[] gameRoomIDs;

		[SerializeField]
		private int createRoomID;

		[SerializeField]
		private Toggle daiKaiFangMode;

		[SerializeField]
		private Slider batchKaiFang;
		private void Start()
		{
		}
		/// <summary>
		/// The user's name plus GlobalLgConfig.P_ROOM_NAME_LAST is sent as both name fields.
		/// </summary>
		public void createRoom()
		{
			string text = string.Empty;
			if (this.passwordTI != null)
			{
				text = this.passwordTI.text.Trim();
			}
			// Only a non-empty password is hashed; an empty one is sent as an empty string.
			if (text != string.Empty)
			{
				text = MD5Utils.PHP_MD5(text);
			}
			// Toggle i sets bit i, and a null toggle counts as off. For example, toggles on, off
			// and on set bits 0 and 2.
			int i = 0;
			int num = this.dataToggles.Length;
			PDPBoolean32 toggleBits = new PDPBoolean32();
			while (i < num)
			{
				toggleBits.setBoolean(i, this.dataToggles[i] != null && this.dataToggles[i].isOn);
				i++;
			}
			int[] array = toggleBits.toArray();
			MsgUserInfo myUser = GameDataCenter.getMyUser();
			string value = myUser.name + GlobalLgConfig.P_ROOM_NAME_LAST;
			// A createRoomID of 0 or less falls back to the selected room toggle.
			int roomID = this.createRoomID;
			if (roomID <= 0)
			{
				roomID = this.getRoomID();
			}
			MsgRoomCreate obj;
			// In proxy mode the slider gives the room count, truncated toward zero: 3.7 gives 3.
			// Values of 1 or below, or no slider, give 1.
			if (this.daiKaiFangMode != null && this.daiKaiFangMode.isOn)
			{
				int roomTotal = 1;
				if (this.batchKaiFang != null && this.batchKaiFang.value > 1f)
				{
					roomTotal = (int)this.batchKaiFang.value;
				}
				obj = new MsgRoomCreateMulBat(roomTotal, roomID, 0, value, value, text, -1, array, false);
			}
			else if (roomID == 0)
			{
				obj = new MsgRoomCreate(0, value, value, text, -1, array, true);
			}
			else
			{
				obj = new MsgRoomCreateMul(roomID, 0, value, value, text, -1, array, true);
			}
			GameSocket.instance.send(obj);
		}
		/// <summary>
		/// Returns the ID paired with the first toggle that is on. It returns 0 when the arrays are
		/// empty, differ in length, or no toggle is on.
		/// </summary>
		private int getRoomID()
		{
			if (this.gameRooms != null && this.gameRooms.Length > 0 && this.gameRoomIDs != null && this.gameRoomIDs.Length == this.gameRooms.Length)
			{
				int i = 0;
				int num = this.gameRooms.Length;
				while (i < num)
				{
					if (this.gameRooms[i].isOn)
					{
						return this.gameRoomIDs[i];
					}
					i++;
				}
			}
			return 0;
		}
	}
}
