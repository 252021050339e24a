/*
 * Shares the current room as a WeChat webpage link. share() looks up the room by the current room
 * ID and fills the title and description templates through getInfo. It then takes the icon and
 * page URLs from the inspector fields or from game-wide defaults, and passes the result to the
 * share tool for either Moments or a chat share. getInfo substitutes placeholders from the global
 * share data, the room and the current table's round total.
 */
using System;
using cn.sharesdk.unity3d;
using com.priravo.game;
using com.priravo.room.message;
using UnityEngine;

public class BTNShareRoomNumber:MonoBehaviour
{
		[SerializeField]
		private UIShareTool shareTool;
		
    [SerializeField]
    private string shareTitle = "房间号{roomID}";
		[SerializeField]
		private string shareInfo = string.Empty;
		
    [SerializeField]
    private string pageURL = string.Empty;
    [SerializeField]
    private string iconURL = string.Empty;
    [SerializeField]
    private PlatformType platform = PlatformType.WeChat;
		
		
		public void share(){
				// The inspector reference wins, and the singleton is used only when none is
				// assigned.
				if(shareTool==null) shareTool = UIShareTool.instance;
				MsgRoomInfo room  = GameDataCenter.roomDataCenter.getData(GameDataCenter.getCurrentRoomID());
				if(room!=null){
						// The templates are filled each call; an empty shareInfo falls back to room.info.
						string title = getInfo(this.shareTitle,room);
						string info = this.shareInfo;
						if(info==null || info.Trim().Equals(string.Empty)){
								info = room.info;
						}
						info = getInfo(info,room);
						
	
						// The fallback is written back into the field, so after the first share an
						// empty icon setting stays replaced by the config icon.
						if(iconURL.Trim().Equals(string.Empty)){
								iconURL = GameConfig.ICON_URL;
						}
						string appPageURL = this.pageURL;
						// An empty pageURL uses the server share page when it is non-blank, else
						// the app page.
						if(pageURL.Trim().Equals(string.Empty)){
								if(GameShareData.SHARE_WEB_PAGE!=null && !GameShareData.SHARE_WEB_PAGE.Trim().Equals(string.Empty)){
										appPageURL = GameShareData.SHARE_WEB_PAGE;
								}else{
										appPageURL = GameConfig.APP_PAGE;
								}
						}else{
							// The check ignores case, and any other value is taken as a path under
							// the web root, e.g. "share.html" becomes WEB_ROOT + "share.html".
							if(!pageURL.ToLower().StartsWith("http")){
								appPageURL = GameConfig.WEB_ROOT+pageURL;
							}							
						}
						
						
						GLog.log(" 分享 PlatformType.WeChat:"+PlatformType.WeChat + " title:"+title+" info:"+info+" icon:"+iconURL+" appPageUrl"+appPageURL);
						// Only WeChatMoments goes to Moments, and every other platform value goes
						// to the friend or group share.
						if(platform == PlatformType.WeChatMoments){
								shareTool.WeChatMomentsShareWebpage(title,info,appPageURL,iconURL);
							    GLog.log("分享朋友圈");
						}else{
								shareTool.WXShareWebpage(title,info,appPageURL,iconURL);
						}
						GLog.log("分享好友群组");
				}else{
						Alert.alert("未找到房间信息！");
				}
				
				
		}
		
		public void test(){
				shareTool.WXShareWebpage("测试，","测试内容","test.com","text.png");
				GLog.log(">>>>>>");
				shareTool.test();
		}
		
		private static string getInfo(string str,MsgRoomInfo room){
				if(str!=null){
						// Replacements run in this order, so text inserted earlier is still
						// scanned by later ones, e.g. a SHARE_TITLE containing {roomID} ends up
						// with the room number.
						str = str.Replace("{shareTitle}",GameShareData.SHARE_TITLE);
						str = str.Replace("{shareInfo}",GameShareData.SHARE_INFO);
						str = str.Replace("{AD}",GameShareData.SHARE_AD);
						str = str.Replace("{AD1}",GameShareData.SHARE_AD1);
						str = str.Replace("{AD2}",GameShareData.SHARE_AD2);
						str = str.Replace("{roomID}",room.roomID+"");
						str = str.Replace("{roomInfo}",room.info);
						MsgGameTableStat tableStat = GameTable.instance.getTableGameStat();
						string roundTotalStr = string.Empty;
						// With no table stats yet, {roundTotal} is replaced with an empty string.
						if(tableStat!=null) roundTotalStr = tableStat.getGameRoundTotal()+"";
						str = str.Replace("{roundTotal}",roundTotalStr);
				return str;
				}else{
						return null;
				}
		}
}
