//-----------------------------游戏配置

    using com.priravo.net;
    using UnityEngine;

namespace com.priravo.game {
	public class GameConfig {

		//公共信息类

		public static bool LOCAL_GAME_SERVER = false;//是否通过本地测试服
		public static string LOCAL_GAME_SERVER_IP = "127.0.0.1";
		public static int LOCAL_GAME_SERVER_PORT = 12050;

		public static string VERSION_INFO="2.2.63";//前台版本信息

		public static int VERSION=448;//当前客户端版本


		public static IGameURL gameUrl = new MajiangGameSwitchURL();

		public static int NEW_VERSION = 0;//0 不显示升级窗口 1 下次登录显示升级窗口 2 不升级，不显示升级窗口

		public static string GAME_TYPE = string.Empty;//ddz dntg zjh经典麻将  last_version

		public static string VERSION_FILE = null;

		public static string PLAYBACK_RECORD_DIR = "record/";

		/// <summary>
		/// Read through gameUrl on every access, unlike the plain string fields.
		/// </summary>
		public static string WEB_ROOT{
			get{return gameUrl.WEB_ROOT;}
		}
		public static string WEB_TJ{
			get{return gameUrl.WEB_TJ;}
		}
		public static string WEB_CHECKV = "checkv.php";
		public static string WEB_LOGIN = "login.php";
		public static string WEB_REG = "reg.php";
		public static string WEB_LOGIN_REG = "login_reg.php";


		public static string APP_PAGE
		{ 
			get{return gameUrl.APP_PAGE;}
		}	
		public static string PAY = "pay/index.php";

		/// <summary>
		/// Computed once at class initialisation from gameUrl, declared above; a start that replaces
		/// gameUrl sets ICON_URL again.
		/// </summary>
		public static string ICON_URL = WEB_ROOT + "images/appicon.png";

		public static int protectMoney=0;

	}



}
