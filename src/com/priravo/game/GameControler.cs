	/*
	 * Singleton that drives scene flow and room requests. init builds the scene manager,
	 * initialises GameDataCenter and subscribes to room changes. Room requests are sent to the
	 * server and remember lastIntoRoomID; when the local user is reported in a new room,
	 * onChangeRoom looks up its type, resets and prepares the matching game data, and loads that
	 * type's scene. load tracks currentScene so a request for the scene already recorded is
	 * skipped, and reload or checkLoadError clear that record to force a load.
	 */
	using UnityEngine;
	using com.priravo.net;
	using com.priravo.game.poker.ddz;
	using com.priravo.game.poker;
	using com.priravo.room.message;
	using com.priravo.game.reward;
	using com.priravo.gate;
	using com.priravo.gate.room;
	using com.priravo.game.poker.thirtween;

namespace com.priravo.game {
	public class GameControler {

		/// <summary>
		/// Built by the static initialiser, whose constructor calls init.
		/// </summary>
		public static readonly GameControler instance = new GameControler();


		/// <summary>
		/// Starts as "login", so a first toLogin returns false without loading anything.
		/// </summary>
		private string currentScene="login";

		public OnEvent onLoadScene;

		SMSceneManager sm;

		/// <summary>
		/// Guards init so a second call keeps the existing scene manager and does not subscribe
		/// onChangeRoom twice.
		/// </summary>
		private bool inited;

		private int lastIntoRoomID;

		public GameControler() {
			init ();
		}

		public void init() {
			if (inited) {
				return;
			}
			inited = true;
			//生成一个新的类实例来管理场景
			sm = new SMSceneManager (SMSceneConfigurationLoader.LoadActiveConfiguration ("SMSceneConfiguration"));
			//创建进度记录
			sm.LevelProgress = new SMLevelProgress (sm.ConfigurationName);

			LoomRun loom = LoomRun.Current; //初始化loom线程


			GameDataCenter.init ();

			// Nothing in this class removes this subscription.
			GateEventCenter.instance.onChangeRoom += new GateEventCenter.OnChangeRoom(onChangeRoom);

		}

		//SMSceneManager实例
		public SMSceneManager SMSceneMgr{
			get{ return sm; }
		}


		public void getReward(int id) {
			GameSocket.instance.send(new MsgReward(id));
			// The reward leaves the local store as soon as the request is sent, without waiting
			// for a reply.
			RewardDataCenter.instance.removeData (id);
		}

		/// <summary>
		/// Saved login data is cleared and the socket closed before the data centres are emptied
		/// and the login menu is shown.
		/// </summary>
		public void logout(){
			LocalGameData.instance.clearLoginData ();

			GameSocket.instance.close ();

			GameDataCenter.logout ();
			RewardDataCenter.instance.clear ();


			instance.backLogin ();
		}


		public void reset(){
			if (GamePokerData.getCurrent () != null) {
				GamePokerData.getCurrent ().reset ();
			}
			GameDdz.instance.reset ();
		}

		public int getLastIntoRoomID() {
			return lastIntoRoomID;
		}
			
		/// <summary>
		/// Each room request records its target first, so toLastRoom can repeat it.
		/// </summary>
		public void toGameRoom(int roomID) {
			lastIntoRoomID = roomID;
			GameSocket.instance.send(new MsgRoomIntoGame (roomID));
		}

		public void toRoom(int roomID) {
			lastIntoRoomID = roomID;
			GameSocket.instance.send(new MsgRoomInto (roomID));
		}

		public void toRoom(int roomID,int seatIndex) {
			lastIntoRoomID = roomID;
			GameSocket.instance.send(new MsgRoomInto (roomID,seatIndex));
		}

		public void toRoom(int roomID,string password) {
			lastIntoRoomID = roomID;
			GameSocket.instance.send(new MsgRoomInto (roomID,password));
		}

		public void toLastRoom() {
			// 0 is the field's default, so before any room request this does nothing.
			if (lastIntoRoomID != 0) {
				toRoom (lastIntoRoomID);
			}
		}

		public void sendTableMsg(TableChatData chat) {
			if (chat != null) {
				GameSocket.instance.send (new MsgTableChatCode (chat.getCode ()));
			}
		}

		/// <summary>
		/// Resets the current game data, then prepares data for the new game type; DDZ_JD and any
		/// type without a case get only the reset, and the MAJIANG and ZIPAI types both use
		/// DefaultMajiangGameData.
		/// </summary>
		private void switchGame(int roomType) {
			if (GamePokerData.getCurrent () != null) {
				GamePokerData.getCurrent ().reset ();
			}
			switch (roomType) {
			case GameRoomConfig.DDZ_JD_GAME_TYPE:
				break;
			case GameRoomConfig.BETPOKER_GAME_TYPE:
				DefaultBetPokerGameData.instance.init ();
				break;
			case GameRoomConfig.MAJIANG_GAME_TYPE:
				DefaultMajiangGameData.instance.init ();
				break;
			case GameRoomConfig.ZIPAI_GAME_TYPE:
				DefaultMajiangGameData.instance.init ();
				break;
			case GameRoomConfig.POKER13SHUI_GAME_TYPE:
				ThirtweenGameData.instance.init ();
				break;
			}
		}



		//根据roomID让游戏去加载不同的场景
		private void onChangeRoom(int roomID, int userID, int oldRoom) {
			// Only the local user's moves change scenes.
			if (userID == GameDataCenter.getUserID ()) {
				MsgRoomInfo roomInfo = GameDataCenter.roomDataCenter.getData (roomID);
				// An unknown room ID is ignored; a known room whose type has no case still gets
				// switchGame but loads no scene.
				if (roomInfo != null) {
					switchGame (roomInfo.type);

					switch (roomInfo.type) {
					case GameRoomConfig.ROOM_TYPE_LOGIN:
						toLogin ();
						break;
					case GameRoomConfig.ROOM_TYPE_HALL: //系统大厅
						load ("hall");
						break;
					case GameRoomConfig.ROOM_TYPE_MATCH: //大厅
						load ("match");
						break;
					case GameRoomConfig.ROOM_TYPE_MATCH_BLACK:
						load ("RoomList"); //房间列表
						break;
					case GameRoomConfig.ROOM_TYPE_MATCH_ACHIEVEMENT:
						load ("match_achievement"); //比赛成绩
						break;
					case GameRoomConfig.ROOM_TYPE_MATCH_ENTER:
						load ("match_entered"); //比赛信息
						break;
					case GameRoomConfig.ROOM_TYPE_MATCH_AD:
						load ("match_ad"); //比赛广告
						break;

					case GameRoomConfig.ROOM_TYPE_APPLET_NEW_TEST: //创建房间
						load ("RoomCreate");
						break;
					case GameRoomConfig.ROOM_TYPE_APPLET_NEW_DOUDIZHU:
						load ("RoomCreate1");
						break;
					case GameRoomConfig.ROOM_TYPE_APPLET_NEW_ZHAJINHUA:
						load ("RoomCreate2");
						break;
					case GameRoomConfig.ROOM_TYPE_APPLET_NEW_BAIJIALE:
						load ("RoomCreate3");
						break;
					case GameRoomConfig.ROOM_TYPE_APPLET_NEW_MAJIANG:
						load ("RoomCreate4");
						break;
					case GameRoomConfig.ROOM_TYPE_APPLET_NEW_ZIPAI:
						load ("RoomCreate5");
						break;
					case GameRoomConfig.ROOM_TYPE_APPLET_NEW_QIANGDIZHU:
						load ("RoomCreate6");
						break;
					case GameRoomConfig.ROOM_TYPE_APPLET_NEW_PAODEKUAI:
						load ("RoomCreate7");
						break;
					case GameRoomConfig.ROOM_TYPE_APPLET_NEW_13SHUI:
						load ("RoomCreate8");
						break;
					case GameRoomConfig.ROOM_TYPE_APPLET_NEW_SNG:
						load ("RoomCreate9");
						break;

					case GameRoomConfig.ROOM_TYPE_LEIDOUZHU:
						load ("ddzHall");
						break;
					case GameRoomConfig.ROOM_TYPE_LEIDOUZHU_GAME: //雷
						load ("ddz");
						break;
					case GameRoomConfig.ROOM_TYPE_WDMATCH:
						load ("ddzMatch");
						break;
					case GameRoomConfig.ROOM_TYPE_CAIJIN:
						load ("fisher");
						break;
					case GameRoomConfig.ROOM_TYPE_CAIJIN_HALL:
						load ("fisherHall");
						break;
					case GameRoomConfig.ROOM_TYPE_LUCK:
						load ("roulette");
						break;
					case GameRoomConfig.ROOM_TYPE_LUCK_HALL:
						load ("rouletteHall");
						break;
					case GameRoomConfig.ROOM_TYPE_BETPOKER:
						load ("zjh");
						break;
					case GameRoomConfig.ROOM_TYPE_POKER13SHUI:
						load ("poker13shui");
						break;
					case GameRoomConfig.ROOM_TYPE_MAJIANG:
						load ("majiang");
						break;
					case GameRoomConfig.ROOM_TYPE_MAJIANG3:
						load ("majiang3");
						break;
					case GameRoomConfig.ROOM_TYPE_MAJIANG4:
						load ("majiang4");
						break;
					case GameRoomConfig.ROOM_TYPE_MAJIANG5:
						load ("majiang5");
						break;
					case GameRoomConfig.ROOM_TYPE_MAJIANG6:
						load ("majiang6");
						break;
					case GameRoomConfig.ROOM_TYPE_ZIPAI:
						load ("zipai");
						break;
					case GameRoomConfig.ROOM_TYPE_PHZ:
						load ("phz");
						break;
					case GameRoomConfig.ROOM_TYPE_PAODEKUAI:
						load ("pdk");
						break;
					case GameRoomConfig.ROOM_TYPE_NIUNIU:
						load ("niuniu");
						break;
					case 888: //推筒子
						load ("tuitongzhi");
						break;
					case GameRoomConfig.ROOM_TYPE_ADMIN:
						load ("admin");
						break;
					case GameRoomConfig.ROOM_TYPE_ADMIN_FISHER_TEST:
						load ("AdminFisher");
						break;
					case GameRoomConfig.ROOM_TYPE_ADMIN_MONITORING:
						load ("AdminMonitoring");
						break;
					case GameRoomConfig.ROOM_TYPE_ADMIN_ROULETTE:
						load ("AdminRoulette");
						break;
					case GameRoomConfig.ROOM_TYPE_USER_CENTER:
						load ("UserCenter");
						break;
					case GameRoomConfig.ROOM_TYPE_ADMIN_ROOM:
						load ("AdminRoom");
						break;
					case GameRoomConfig.ROOM_TYPE_TOP_ADMIN_ROOM:
						load ("TopAdminRoom");
						break;
					}
				}
			}
		}

		public string getCurrentScene(){
			return currentScene;
		}

		/// <summary>
		/// With currentScene "hall", load("hall") returns false at once; load("zjh") records "zjh"
		/// before loading and returns true once LoadLevel returns.
		/// </summary>
		private bool load(string scene) {
			GLog.log ("currentScene："+currentScene+"  scene: "+scene);
			if (currentScene == scene) {
				return false;
			}
			// Recorded before LoadLevel, so if LoadLevel throws a UnityException the record
			// already names the failed scene, the method returns false, and checkLoadError will
			// see a mismatch.
			currentScene = scene;
			GLog.log ("加载场景："+scene);
			try {
				
				sm.LoadLevel (scene);
				if (onLoadScene != null) {
					onLoadScene ();
				}
				GLog.log("当前加载的场景:"+Application.loadedLevelName);
				return true;
			} catch (UnityException e) {
				GLog.log(e+"");
			}
			return false;
		}

		public bool reload(string scene) {
			GLog.log ("重新加载：" + scene);
			// Clearing the record makes load's equality test fail, so even the same scene name is
			// loaded again.
			currentScene = null;
			return load (scene);
		}

		//检测场景加载失败
		public bool checkLoadError(){
			GLog.log ("checkLoadError Application.loadedLevelName:"+Application.loadedLevelName+" currentScene:"+currentScene);
			// If "majiang" is recorded while "hall" is still the loaded level, this calls
			// reload("majiang"); if they match it returns false.
			if (Application.loadedLevelName != currentScene) {
				return reload (currentScene);
			}
			return false;
		}

		public bool testLoad(string scene) {
			return load (scene);
		}

		public void clearLoginData(){
			LocalGameData.instance.clearLoginData();
		}

		public bool toLogin() {
			return load("login");
		}

		/// <summary>
		/// Loads first and sets the menu state after, so onLoginMenuStatChange listeners run after
		/// the load call; backLogin does the reverse.
		/// </summary>
		public void toLoginMenu(GLoginMenuStat stat) {
			toLogin();
			GameEventCenter.instance.setLoginMenuStat(stat);
		}

		public void backLogin() {
			GameEventCenter.instance.setLoginMenuStat(GLoginMenuStat.MENU);
			toLogin();
		}
			
		/// <summary>
		/// These send a request and change nothing locally; scene changes follow later through
		/// onChangeRoom.
		/// </summary>
		public void back(){
			GameSocket.instance.send (new EmptyMessage(MsgCode.BACK_ROOM));
		}

		public void backHome(){
			GameSocket.instance.send (new EmptyMessage(MsgCode.BACK_HOME));
		}
	
		public void backHall(){
			GameSocket.instance.send (new EmptyMessage(MsgCode.BACK_TO_HALL));
		}

		public void closeRoom(int id){
			// The single room id is sent inside a one-element int array.
			MsgIntArray msg = new MsgIntArray ((short)MsgCode.CLOSE_ROOM, new int[]{id});
			GameSocket.instance.send (msg);
		}
	}
}
