/*
 * Turns each incoming gate message into a client-side state change. decode receives the buffer
 * after its short protocol code has been read, switches on that code, and lets the matching
 * message class read its fields from the buffer. It then either writes the result straight into
 * shared stores such as GameDataCenter on the calling thread, or queues the work with
 * LoomRun.QueueOnMainThread. Codes with no case leave the switch without any action. Each queued
 * lambda captures a message that was fully read before queuing, so the main thread sees completed
 * data.
 */
using com.priravo.gate.message;
using com.priravo.net;
using com.priravo.net.handler;
using com.priravo.net.message;
using com.priravo.game;
using com.priravo.gate.user.message;
using com.priravo.game.message;
using com.priravo.game.poker;
using com.priravo.game.reward;
using com.priravo.game.stat;
using com.priravo.net.decoder;
using com.priravo.top;
using com.priravo.room.message;
using com.priravo.game.fisher;
using com.priravo.admin.handler;
using com.priravo.vote;
using com.priravo.spread;
using com.priravo.@record;
using com.priravo.playback;

namespace com.priravo.gate
{
	public class GateDecoder : ChannelHandleContext
	{
		public GateDecoder ()
		{
		}

		public override void decode (ChannelHandleContext ctx, ByteBufferV0 inBuff, short code)
		{
			// In C# all switch sections share one declaration space, so each case gives its
			// message variable a distinct name; a new case needs a fresh name too.
			switch (code) {
			// No payload is read; the return to login runs on the main thread.
			case GameProtocolCode.TO_LOGIN:
				LoomRun.QueueOnMainThread (() => {
					GameControler.instance.backLogin ();
				});
				break;

			case GameProtocolCode.LEAVE:
				MsgTwoInt msg_leave = new MsgTwoInt (code);
				msg_leave.read (inBuff);
				// The first int is the key and the second is the value in userLeaveStat.
				GameDataCenter.userLeaveStat.addData (msg_leave.getValue (), msg_leave.getValue2 ());
				break;

			case GameProtocolCode.CLEAR_LOGIN_DATA:
				LoomRun.QueueOnMainThread (() => {
					GameControler.instance.clearLoginData ();
				});

				break;

			//test connect code start
			case GameProtocolCode.TEST_CONNECT:
				
				MsgOneInt mct = new MsgOneInt (code);
				mct.read (inBuff);

				GameDataCenter.testConnectDic.addData(mct.getValue(), mct.getValue());
				break;

			//test connect code end
			case GameProtocolCode.ONLINE_SWITCH:
				// Set directly on the network thread, with no main-thread queuing.
				GameModel.onlineSwitched = true;
				break;

			case GameProtocolCode.PING:
				if(GLog.printNetCode)
					LoomRun.QueueOnMainThread (() => {
						GLog.log ("ping in!");
					});
				break;

			case GameProtocolCode.TEST:
				com.priravo.net.message.MsgTest mTest = new com.priravo.net.message.MsgTest ();
				mTest.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					GLog.log ("[userID:]" + mTest.userID + " testIndex:" + mTest.testIndex);
				});
				break;

			// No payload; resets the current poker data immediately on the network thread.
			case GameProtocolCode.RESET:
				GamePokerData.getCurrent().newGame ();
				break;

			case GameProtocolCode.REMOTE_LOGGER_CONFIG:
				com.priravo.net.MsgOneInt mlog=new com.priravo.net.MsgOneInt(code);
				mlog.read(inBuff);
				// The single int replaces GLog.SendErrorRemoteAllows as soon as it is read.
				GLog.SendErrorRemoteAllows = mlog.getValue();
				break;


			case GameProtocolCode.TIME:
				  MsgTime msgt = new MsgTime();
                  msgt.read(inBuff);

                  RemoteTimer.setTime(msgt);
				break;

			case GameProtocolCode.TOKEN_LOGIN:
				MsgTokenLogin msgToken = new MsgTokenLogin ();
				msgToken.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					// A resultStat of 2 maps to state 11; any other value maps to 10.
					NetEventCenter.instance.dispatchWebStatChangeEvent (msgToken.resultStat == 2 ? 11 : 10);
				});

				break;
			case GameProtocolCode.EXIT_GAME:
				GLog.log("exitGame!");
				GamePokerData.getCurrent().exitGame();
				break;

			// This label also covers USER_LOGIN_INFO, which has the same value, 440.
			case GameProtocolCode.USER_PASSWORD:

				com.priravo.gate.user.message.MsgLoginInfo loginMsg = new MsgLoginInfo ();
				loginMsg.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					GameDataCenter.setLoginInfo (loginMsg);
				});

				break;

			case GameProtocolCode.LOGIN:
				MsgLogin m = new MsgLogin ();
				m.read (inBuff);
				// Login data is stored synchronously before the onLogin listeners are queued, so
				// it is already set by the time they run.
				GameDataCenter.setLoginData (m);
				LoomRun.QueueOnMainThread (()=>{
					GateEventCenter.instance.dispatchOnLogin(m);
				});
				// Sends MsgTime; the reply is handled by the TIME case above and completes the
				// sync in RemoteTimer.setTime.
				RemoteTimer.requestRemoteTime ();
				GLog.log ("login userID:" + m.userID + " " + m.name);
				break;

			case GameProtocolCode.ROOM_INFO:
				MsgRoomInfo mroomInfo = new MsgRoomInfo ();
				mroomInfo.read (inBuff);
				GLog.log ("RoomName:" + mroomInfo.name+"RoomInfo:"+mroomInfo.info+" max:"+mroomInfo.maxPlayerNum+" playerNum:"+mroomInfo.playerNum);
				// Room and table messages of every variant go into the same roomDataCenter, keyed
				// by roomID.
				GameDataCenter.roomDataCenter.addData(mroomInfo.roomID, mroomInfo);
				break;

			case GameProtocolCode.TABLE_INFO:
				MsgTableInfo mtableInfo = new MsgTableInfo ();
				mtableInfo.read (inBuff);
				GameDataCenter.roomDataCenter.addData(mtableInfo.roomID, mtableInfo);
				break;
			case GameProtocolCode.ADMIN_ROOM_INFO:
				MsgAdminRoomInfo mAdminRoomInfo = new MsgAdminRoomInfo ();
				mAdminRoomInfo.read (inBuff);
				GameDataCenter.roomDataCenter.addData(mAdminRoomInfo.roomID, mAdminRoomInfo);
				break;
			case GameProtocolCode.ADMIN_TABLE_INFO:
				MsgAdminTableInfo mAdminTableInfo = new MsgAdminTableInfo ();
				mAdminTableInfo.read (inBuff);
				GameDataCenter.roomDataCenter.addData(mAdminTableInfo.roomID, mAdminTableInfo);
				break;
			case GameProtocolCode.TABLE_STAT:

				MsgTableStat mtable = new MsgTableStat ();
				mtable.read (inBuff);
                // Unlike TABLE_GAME_STAT just below, the table state is applied on the network
                // thread.
                GameTable.instance.setTableStat (mtable);
                break;
			case GameProtocolCode.TABLE_GAME_STAT:

                MsgGameTableStat gameStat = new MsgGameTableStat();
                gameStat.read(inBuff);

                LoomRun.QueueOnMainThread(()=> {
                    GameTable.instance.setTableGameStat(gameStat);
                });
               
                break;

			case GameProtocolCode.ROOM_MY_CREATE_LIST:
				MsgIntArray roomArray = new MsgIntArray (code);
				roomArray.read (inBuff);
				// Passes the whole int array to GameDataCenter.setMyRoomList in one call.
				GameDataCenter.setMyRoomList (roomArray.getValue ());
				break;

			case GameProtocolCode.ROOM_PLAYER_LIST:
				MsgKVIntArray roomPlayerArray = new MsgKVIntArray (code);
				roomPlayerArray.read (inBuff);
				// Stored under the array's key, with the whole message kept as the value.
				GameDataCenter.roomPlayers.addData (roomPlayerArray.getKey (), roomPlayerArray);
				break;
			case GameProtocolCode.ROOM_INTO:
				MsgRoomInto intoMsg = new MsgRoomInto ();
				intoMsg.read (inBuff);
				GameDataCenter.userIntoRoom (intoMsg.roomID, intoMsg.userID);
				break;
				
			case (short)GameProtocolCode.ROOM_SHARE_INFO:
				MsgRoomShareInfo msgRoomShareInfo = new MsgRoomShareInfo ();
				msgRoomShareInfo.read (inBuff);
				GameDataCenter.shareInfoCenter.addData (msgRoomShareInfo.roomID, msgRoomShareInfo);
				break;

			case GameProtocolCode.ROOM_NEED_PSW:
				MsgOneInt msgOneInt = new MsgOneInt (code);
				msgOneInt.read (inBuff);
				// Handed on synchronously to GameEventCenter.setOneIntMsg.
				com.priravo.game.GameEventCenter.instance.setOneIntMsg(msgOneInt); 
				break;
			case GameProtocolCode.PLAYER_ONLINE_STAT:

				MsgPlayerOnLineStat stat = new MsgPlayerOnLineStat ();
				stat.read (inBuff);
				GLog.log("用户ID:"+stat.userID+" 在线状态："+stat.stat);
				// The log line runs on the network thread; only the store update is queued.
				LoomRun.QueueOnMainThread (() => {
					GameDataCenter.setUserOnlineStat (stat.userID, stat.stat);
				});
				break;

			case GameProtocolCode.PLAYER_ADD_REMOVE:

				MsgPlayerAddRemove msg = new MsgPlayerAddRemove ();
				msg.read (inBuff);
				GLog.log("添加、删除用户："+msg.userID+" addMode:"+msg.addMode);
				// Only removals are acted on; an add message is read and logged but changes no
				// data here.
				if(!msg.addMode){
					LoomRun.QueueOnMainThread (() => {
						GameDataCenter.userDataCenter.removeData(msg.userID);
					});
				}
				break;

			case GameProtocolCode.ALERT:
				MsgAlert alert = new MsgAlert ();
				alert.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					ServerAlert.instance.alert (alert.info, alert.channel, alert.title);
				});
				break;

			case GameProtocolCode.USER_INFO:

				MsgUserInfo userInfo = new MsgUserInfo ();
				userInfo.read (inBuff);
				GameDataCenter.userDataCenter.addData(userInfo.userID, userInfo);
				break;

			case GameProtocolCode.TABLE_CHAT_CODE: // 聊天
				MsgTableChatCode chatMsg = new MsgTableChatCode ();
				chatMsg.read (inBuff);
				// Both the chat code and chat text messages go to the same GameTable.setTableChat
				// call.
				LoomRun.QueueOnMainThread(()=>{
					GameTable.instance.setTableChat (chatMsg);
				});
				break;

			case GameProtocolCode.TABLE_CHAT_TEXT:// 聊天
				MsgTableChatText chatTextMsg = new MsgTableChatText ();
				chatTextMsg.read (inBuff);
				LoomRun.QueueOnMainThread(()=>{
					GameTable.instance.setTableChat (chatTextMsg);
				});
				break;

			case GameProtocolCode.TABLE_CHAT_ANIMFACE:// 表情
				MsgAnimFace faceMsg = new MsgAnimFace ();
				faceMsg.read (inBuff);
				LoomRun.QueueOnMainThread(()=>{
					AnimFaceContraler.instance.HanlderPlayFace (faceMsg);
				});

				break;

			case GameProtocolCode.VOICE_CHAT_INIT:// 语音
				MsgVoiceChatInit voiceMsg = new MsgVoiceChatInit ();
				voiceMsg.read (inBuff);
				LoomRun.QueueOnMainThread(()=>{
					ChatLocalData.instance.setVoiceChat (voiceMsg);
				});
				break;

			case GameProtocolCode.UI:
				MsgGameUI ui = new MsgGameUI ();
				ui.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					GameEventCenter.instance.setUIMsg (ui);
				});
				break;
			case GameProtocolCode.POP_TAG_SHOW:
				MsgGamePopTag popTagMsg = new MsgGamePopTag ();
				popTagMsg.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					GameEventCenter.instance.setPopTagShowMsg (popTagMsg);
				});
				break;
			case GameProtocolCode.TOP_ITEM:
				MsgTopItem mti = new MsgTopItem ();
				mti.read (inBuff);
				// Ranking items are added on the network thread, while TOP_REWARD below is queued.
				TopCenter.addTopItem (mti);
				break;

			case GameProtocolCode.TOP_REWARD:
				MsgTopReward topReward = new MsgTopReward ();
				topReward.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					TopCenter.setTopReward (topReward);
				});
				break;

			case GameProtocolCode.TOP_CLEAR:
				MsgOneInt mti1 = new MsgOneInt (code);
				mti1.read (inBuff);
				// The int is narrowed to short, so values outside -32768..32767 wrap; for example,
				// 70000 becomes 4464.
				TopCenter.clearTop ((short)mti1.getValue ());
				break;

			case GameProtocolCode.REWARD:
				MsgReward reward = new MsgReward ();
				reward.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					RewardDataCenter.instance.addData (reward.id, reward);
				});
				break;
			case GameProtocolCode.STATATICS_GAME_SEAT:
				MsgGameSeatStatatics ms = new MsgGameSeatStatatics ();
				ms.read (inBuff);
				// The GameSeatStat is built on the network thread; only adding it is queued.
				GameSeatStat gs = new GameSeatStat (ms.getData ());
				LoomRun.QueueOnMainThread(()=>{
					GameStatatics.instance.addGameSeatStat (gs);
				});
				break;
			case GameProtocolCode.STATATICS_SETTLEMENT:
				LoomRun.QueueOnMainThread(()=>{
					GameStatatics.instance.gameStataticsSettlement ();
				});
				break;
			case GameProtocolCode.STATATICS_CLEAR:
				// Queued like settlement, so a clear that arrives after a settlement runs after it.
				LoomRun.QueueOnMainThread(()=>{
					GameStatatics.instance.reset ();
				});
				break;

			case GameProtocolCode.SEAT_TAG_COUNT:
				MsgGameSeatTagCount mstc = new MsgGameSeatTagCount ();
				mstc.read (inBuff);
				LoomRun.QueueOnMainThread(()=>{
					// Seat index, tag and count are read from the message before queuing and
					// passed together.
					GameTagCount.instance.setTagCount (mstc.getSeatIndex (), mstc.getTag (), mstc.getCount ());
				});
				break;
			case GameProtocolCode.SEAT_TAG_COUNT_RESET:
				LoomRun.QueueOnMainThread(()=>{
					GameTagCount.instance.reset ();
				});
				break;

			case GameProtocolCode.GAME_SWITCH:
				MsgGameSwitch switchMsg = new MsgGameSwitch ();
				switchMsg.read (inBuff);
				// Runs synchronously, with no main-thread queuing.
				GameSwitch.getInstance ().switchGame (switchMsg.getRoomType ());
				break;

			case GameProtocolCode.VOTE:
				MsgVote msgVote = new MsgVote ();
				msgVote.read (inBuff);
				// Vote data and the vote end are both passed to VoteCenter directly on the network
				// thread.
				VoteCenter.setVoteData (msgVote);
				break;
			case GameProtocolCode.VOTE_END:
				MsgOneInt votMess = new MsgOneInt (code);
				votMess.read (inBuff);
				VoteCenter.endVote (votMess.getValue());
				break;

			case (short)GameProtocolCode.GAME_RECORD:
				MsgRecordItem mm = new MsgRecordItem ();
				mm.read (inBuff);
				RecordDataCenter.addMatchData (mm);
				break;
			
			// Each of the six SHARE_ codes copies one string into its matching GameShareData
			// field.
			case (short)GameProtocolCode.SHARE_TITLE:
				MsgOneString su = new MsgOneString (code);
				su.read (inBuff);
				GameShareData.SHARE_TITLE = su.getValue ();
				break;
			case (short)GameProtocolCode.SHARE_INFO:
				MsgOneString svf = new MsgOneString (code);
				svf.read (inBuff);
				GameShareData.SHARE_INFO = svf.getValue ();
				break;
			case (short)GameProtocolCode.SHARE_PAGE:
				MsgOneString sp = new MsgOneString (code);
				sp.read (inBuff);
				GameShareData.SHARE_WEB_PAGE = sp.getValue ();
				break;
			case (short)GameProtocolCode.SHARE_AD:
				MsgOneString sa = new MsgOneString (code);
				sa.read (inBuff);
				GameShareData.SHARE_AD = sa.getValue ();
				break;
			case (short)GameProtocolCode.SHARE_AD1:
				MsgOneString sa1 = new MsgOneString (code);
				sa1.read (inBuff);
				GameShareData.SHARE_AD1 = sa1.getValue ();
				break;
			case (short)GameProtocolCode.SHARE_AD2:
				MsgOneString sa2 = new MsgOneString (code);
				sa2.read (inBuff);
				GameShareData.SHARE_AD2 = sa2.getValue ();
				break;
			case (short)GameProtocolCode.FLY_SCORE:
				MsgGameFlyScore flyScore = new MsgGameFlyScore ();
				flyScore.read (inBuff);
				GameFlyScoreDataCenter.instance.addData(flyScore);
				break;
			case GameProtocolCode.PLAYBACK_GET_SHARE:
				MsgOneString playbackShareUrl = new MsgOneString (code);
				playbackShareUrl.read (inBuff);
				string sharePBUrl = playbackShareUrl.getValue ();
				LoomRun.QueueOnMainThread (() => {
					// The address is WEB_ROOT + PLAYBACK_RECORD_DIR + the received value, with no
					// separator added; a root "a/", dir "b/" and value "c" give "a/b/c".
					PlaybackDataCenter.getInstance().setPlaybackUrl(GameConfig.WEB_ROOT + GameConfig.PLAYBACK_RECORD_DIR + sharePBUrl);
				});
				break;
			case GameProtocolCode.BET_CHIPS_SHOW:
				MsgGameChipsShow msgGameChipsShow = new MsgGameChipsShow ();
				msgGameChipsShow.read (inBuff);
				GameChipsShowDataCenter.instance.addData (msgGameChipsShow);
				break;
			case (short)GameProtocolCode.SYS_MSG:
				MsgSysMsg sysMsg = new MsgSysMsg ();
				sysMsg.read (inBuff);
				// The id is cast to int so it can serve as the key.
				GameDataCenter.sysMsgCenter.addData((int)sysMsg.id,sysMsg);
				break;
			case (short)GameProtocolCode.SPREAD_INFO_V2:
				MsgSpreadInfoV2 spreadv2 = new MsgSpreadInfoV2 ();
				spreadv2.read (inBuff);
				// Both spread versions share spreadDataCenter keyed by uid, so a V2 and a V1
				// message for the same uid use the same key.
				GameDataCenter.spreadDataCenter.addData((int)spreadv2.uid,spreadv2);
				break;
			case (short)GameProtocolCode.SPREAD_INFO:
				MsgSpreadInfo spread = new MsgSpreadInfo ();
				spread.read (inBuff);
				GameDataCenter.spreadDataCenter.addData((int)spread.uid,spread);
				break;
                case (short)GameProtocolCode.SYS_CONFIG_MONEY_RATE:
                    MsgOneFloat m_money_rate = new MsgOneFloat(code);
                    m_money_rate.read(inBuff);
						// Rates and names arrive as separate messages and are set independently in
						// GameUnitConversion.
						GameUnitConversion.moneyScale = m_money_rate.getValue();
                    break;
                case (short)GameProtocolCode.SYS_CONFIG_SCORE_RATE:
                    MsgOneFloat m_score_rate = new MsgOneFloat(code);
                    m_score_rate.read(inBuff);
                    GameUnitConversion.scoreScale = m_score_rate.getValue();
                    break;
                
                case (short)GameProtocolCode.SYS_CONFIG_MONEY_NAME:
                    MsgOneString m_money_name = new MsgOneString(code);
                    m_money_name.read(inBuff);
                    GameUnitConversion.moneyName = m_money_name.getValue();
					// The money name is also copied into GlobalLgConfig.P_MONEY; the score name
					// has no such copy.
					GlobalLgConfig.P_MONEY = GameUnitConversion.moneyName;
                    break;
                
                       case (short)GameProtocolCode.SYS_CONFIG_SCORE_NAME:
                    MsgOneString m_score_name = new MsgOneString(code);
                    m_score_name.read(inBuff);
					GameUnitConversion.scoreName = m_score_name.getValue();
                    break;

			case GameProtocolCode.GAME_SETTING:
				
				MsgTwoInt md = new MsgTwoInt (code);
				md.read (inBuff);

				// The key comes from the first int and the value from the second.
				GameDataCenter.gameSetting.addData(md.getValue(), md.getValue2());
				break;
			
			
			
			case GameProtocolCode.GAME_SETTING_LONG:
				
				MsgIntLongKV ml = new MsgIntLongKV (code);
				ml.read (inBuff);

				// Follows the same pattern with an int key and a long value, in a separate table.
				GameDataCenter.gameSettingLong.addData(ml.getValue(), ml.getValue2());
				break;
			
			case GameProtocolCode.PLAYER_DATA:
				
				MsgTwoInt pdmt = new MsgTwoInt (code);
				pdmt.read (inBuff);

				GameDataCenter.playerData.addData(pdmt.getValue(), pdmt.getValue2());
				break;


			case GameProtocolCode.REWARD_DYNAMIC_ADD:
				
				MsgIntArray mad = new MsgIntArray (code);
				mad.read (inBuff);

				// Adds the whole array in one call; remove and clear below operate on
				// dynamicRewardDic directly.
				GameDataCenter.addDynamicReward(mad.getValue());
				break;
			
			case GameProtocolCode.REWARD_DYNAMIC_REMOVE:
				
				MsgOneInt mrd = new MsgOneInt (code);
				mrd.read (inBuff);

				GameDataCenter.dynamicRewardDic.removeData(mrd.getValue());
				break;
			
			case GameProtocolCode.REWARD_DYNAMIC_CLEAR:

				// No payload is read for the clear.
				GameDataCenter.dynamicRewardDic.clear();
				break;


			}
		}
	}
}
