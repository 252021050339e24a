using UnityEngine;
using com.priravo.net;

namespace com.priravo.game.poker.message
{
	/**
	 * 删除一个牌组合
	 */
	public class MsgPokerCombinationRemove : OnlyReadMessage
	{
		public int id;//请求方返回的ID,用于定位请求
		public int tag;//删除组牌的标签
		public int roomID;//房间ID
		public int seatIndex;//用户的坐位

		public MsgPokerCombinationRemove()
		{
			protocalCode = 1024;
		}

		override
		public void read(ByteBufferV0 inBuf)
		{
			//id, tag, roomID
			this.id = inBuf.ReadInt();// id
			this.tag = inBuf.ReadInt();// tag
			this.roomID = inBuf.ReadInt();// roomID
			this.seatIndex = inBuf.ReadInt ();
		}
	}
}
