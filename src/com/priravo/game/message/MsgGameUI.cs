/*
 * Two-way message for protocol code 232. When received, it reads the user ID, seat index and UI
 * value as three ints in that order. When sent, it writes only the UI value.
 */
using com.priravo.net;
using UnityEngine;

namespace com.priravo.game.message
{
	//用户操作，不包括发牌。包括要不起、不出牌、叫地主、抢地主、出牌
	public class MsgGameUI : AbstratMessage
	{
		
		private int seatIndex;
		
		private int ui;
		
		private int userID;
		
		public MsgGameUI() 
		{
			protocalCode = 232;
		}
		
		public MsgGameUI(int ui) 
		{
			this.ui = ui;
			protocalCode = 232;
		}
		
		public int getSeatIndex()
		{
			return seatIndex;
		}
		
		public int getUI()
		{
			return this.ui;
		}
		
		public int getUserID() 
		{
			return userID;
		}
		
		public override void read(ByteBufferV0 buf)
		{
			userID = buf.ReadInt();
			seatIndex = buf.ReadInt();
			ui = buf.ReadInt();
		}
		
		/// <summary>
		/// Only ui goes out, and the parameterless constructor leaves it at 0, so a message meant
		/// for sending is built with the constructor that takes ui.
		/// </summary>
		public override byte[] write(ByteBufferV0 buf)
		{
			buf.WriteInt(ui);
			return buf.ToArray();
		}

	}
	

}
