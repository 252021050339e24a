/*
 * Write-only USER_SET_FRIEND_ID request whose body is the new friend id followed by the user id,
 * as two ints.
 */
using UnityEngine;
using com.priravo.net;

namespace com.priravo.admin.message{
public class AdminMsgSetFriendID:OnlyWriteMessage
{
	private int friendID;
	private int userID;
	public AdminMsgSetFriendID(int newFriendID,int userID){
		this.protocalCode = AdminProtocalCode.USER_SET_FRIEND_ID;
		this.friendID = newFriendID;
		this.userID = userID;
	}
	
	public override byte[] write(ByteBufferV0 buf){
		buf.WriteInt(this.friendID);
		buf.WriteInt(this.userID);
		return buf.ToArray();
	}
}
}
