/*
 * Fills share-text placeholders from a room and a supplied share-info message, the same
 * substitution as the button's getInfo but without {roundTotal}.
 */
using com.priravo.room.message;
namespace com.priravo.game
{
		public class RoomInfoShareUtils
		{
				public static string GetInfo(string str,MsgRoomInfo room,MsgRoomShareInfo sharInfo){
						// A null template returns null, and any non-null template dereferences
						// both room and sharInfo, so both must be set.
						if(str!=null){
								str = str.Replace("{shareTitle}",sharInfo.shareTitle);
								str = str.Replace("{shareInfo}",sharInfo.shareInfo);
								str = str.Replace("{AD}",sharInfo.shareAD);
								str = str.Replace("{AD1}",sharInfo.shareAD1);
								str = str.Replace("{AD2}",sharInfo.shareAD2);
								str = str.Replace("{roomID}",room.roomID+"");
								str = str.Replace("{roomInfo}",room.info);
								return str;
						}else{
								return null;
						}
				}
								
		}
}
