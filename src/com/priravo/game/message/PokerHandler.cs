/*
 * Dispatches incoming poker and majiang messages by protocol code: each case builds the matching
 * message object, reads its fields from inBuff, and passes the parsed values to a shared data
 * center or to GamePokerData.getCurrent(). Any read from inBuff happens in decode itself. Cases
 * that go through LoomRun.QueueOnMainThread put only the apply step into the lambda, which
 * captures the parsed message or locals and never the buffer. All other cases apply the update
 * directly on the thread that called decode.
 */
using com;
using com.priravo.game.poker;
using com.priravo.game.poker.ddz;
using com.priravo.game.poker.message;

using com.priravo.net;

namespace com.priravo.game.message
{
	public class PokerHandler:ChannelHandleContext
	{
		public PokerHandler ()
		{
		}
		

		/// <summary>
		/// There is no default branch, so a code with no case leaves inBuff unread and changes no
		/// state.
		/// </summary>
		public override void decode(ChannelHandleContext ctx, ByteBufferV0 inBuff, short code){
			
			
			switch(code){
			case PokerProtocalCode.X_POKERS:
				MsgXPokers msgXp = new MsgXPokers();
				msgXp.read(inBuff);

				PokerGameControler.setXPoker(msgXp.gameType, msgXp.xPokers);
				break;
			case PokerProtocalCode.NEW_GAME:
				GLog.log("newGame!");
				// Bit 0 of GameTestConfig.testNewGameLevel suppresses the reset. A level of 3
				// gives 3 & 1 = 1 and only logs, while a level of 2 gives 0 and calls newGame.
				// Other bits are not looked at here.
				if((GameTestConfig.testNewGameLevel & 1) == 1){

					GLog.log("跳过。GamePokerData.getCurrent ().newGame ()");
					
				}else{
					GamePokerData.getCurrent ().newGame ();
				}
				break;
			case PokerProtocalCode.GAME_STAT:
				MsgPokerGameStat stats = new MsgPokerGameStat ();
				stats.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					GamePokerData.getCurrent ().setGameStat (stats);
				});
				break;
			case PokerProtocalCode.DDZ_JIAO_FEN_UI_STAT:
				// MsgOneInt, MsgTwoInt and MsgIntArray take the protocol code in their
				// constructor, so the same reader types serve many cases below.
				MsgOneInt jfUIStats = new MsgOneInt(code);
				jfUIStats.read(inBuff);
				LoomRun.QueueOnMainThread(() => {
					DDZGameData.instance.setJiaoFenUIStats(jfUIStats.getValue());
				});
				break;
			case PokerProtocalCode.CHU_PAI:
				MsgPokerChuPai msgPokerChuPai = new MsgPokerChuPai ();
				msgPokerChuPai.read (inBuff);
				// Unlike GAME_STAT above, this is applied directly, so setChuPaiData runs on the
				// thread that called decode.
				GamePokerData.getCurrent ().setChuPaiData (msgPokerChuPai);
				break;
			case PokerProtocalCode.CLEAR_CHU_PAI:
				GamePokerData.getCurrent ().clearLastChupai ();
				break;
			case PokerProtocalCode.UPDATE_POKERS:
				MsgPokerUpdatePokers msgPokerUpdatePokers = new MsgPokerUpdatePokers ();
				msgPokerUpdatePokers.read (inBuff);
				GLog.log ("+seatIndex:" + msgPokerUpdatePokers.seatIndex + " UPDATE_POKERS:" + msgPokerUpdatePokers.seatIndex + " "+ msgPokerUpdatePokers.getPokers()+ " tag:" + msgPokerUpdatePokers.tag +  " total:"+msgPokerUpdatePokers.pokersTotal);
				
				// There are three routes by tag. TAG_CURRENT_CHECK_DO goes to
				// setCurrentCheckDoPokers exactly as read, tag 0 updates a seat's hand in
				// GamePokerData, and any other tag goes to TagPokersDataCenter.
				if (msgPokerUpdatePokers.tag == TagPokersDataCenter.TAG_CURRENT_CHECK_DO) {
					GamePokerData.getCurrent().setCurrentCheckDoPokers(msgPokerUpdatePokers);
				} else {
					// A null card list is replaced by a pokersTotal-long array of zeros, so
					// setSeatPokers and setUpdatePokers get a non-null array; for example,
					// pokersTotal 13 gives 13 zero entries.
					if (msgPokerUpdatePokers.getPokers () == null) {
						msgPokerUpdatePokers.setPokers(new short[msgPokerUpdatePokers.pokersTotal]);
					}
					if (msgPokerUpdatePokers.tag == 0) {
						GamePokerData.getCurrent ().setSeatPokers (msgPokerUpdatePokers);
					} else {
						TagPokersDataCenter.instance.setUpdatePokers (msgPokerUpdatePokers);
					}
				}
				break;
			case PokerProtocalCode.UPDATE_POKERS_COUNT:
				MsgIntArray msgPokerCounts = new MsgIntArray (code);
				msgPokerCounts.read (inBuff);
				// Each of the three UPDATE_POKERS_* cases passes its raw int array to a static
				// PokerStatDataCenter setter without queuing.
				PokerStatDataCenter.SetPokerCount (msgPokerCounts.getValue());
				break;
			case PokerProtocalCode.UPDATE_POKERS_STAT:
				MsgIntArray pokerCountJuJue = new MsgIntArray (code);
				pokerCountJuJue.read (inBuff);
				int[] pokerJuJueArr = pokerCountJuJue.getValue ();
				
				PokerStatDataCenter.SetPokerStat (pokerJuJueArr);
				break;
			case PokerProtocalCode.UPDATE_POKERS_WEIPAI_SEAT:
				MsgIntArray pokerCountWeiPai = new MsgIntArray (code);
				pokerCountWeiPai.read (inBuff);

				PokerStatDataCenter.SetPokerWeiPaiSeat (pokerCountWeiPai.getValue ());
				break;
			case PokerProtocalCode.GAME_ACCOUNT:
				MsgGameAccount msgGameAccount = new MsgGameAccount ();
				msgGameAccount.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					GamePokerData.getCurrent ().setGameAccount (msgGameAccount);
				});
				break;
			
			case PokerProtocalCode.GAME_ACCOUNT_MUL:
				MsgGameAccountMul msgGameAccountMul = new MsgGameAccountMul ();
				msgGameAccountMul.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					GamePokerData.getCurrent ().setGameAccountMul (msgGameAccountMul);
				});
				break;
			case PokerProtocalCode.PK_RESULT:
				MsgPKResult pk = new MsgPKResult ();
				pk.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					GamePokerData.getCurrent().setPKResult(pk);
				});
				break;
			case PokerProtocalCode.POKER_BET_INFO:
				MsgPokerBetTableInfo betInfo = new MsgPokerBetTableInfo ();
				betInfo.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					// Bet info is stored under the roomID carried in the message itself.
					PokerBetDataCenter.instance.addData (betInfo.roomID, betInfo);
				});
				break;
			case PokerProtocalCode.COMBINATION:
				// COMBINATION and COMBINATION_UI_NOTE share the message type and the null-pokers
				// fill and differ only in target: PokerCominationData.instance versus
				// uiNoteInstance. The two remove cases split the same way.
				MsgPokerCombination msg = new MsgPokerCombination ();
				msg.read (inBuff);
				if(msg.pokers == null){
					msg.pokers = new short[msg.pokerTotal];
				}
				PokerCominationData.instance.setData (msg);
				break;
			case PokerProtocalCode.COMBINATION_REMOVE:
				MsgPokerCombinationRemove rMsg = new MsgPokerCombinationRemove ();
				rMsg.read (inBuff);
				PokerCominationData.instance.removeData (rMsg);
				break;
			case PokerProtocalCode.COMBINATION_UI_NOTE:
				MsgPokerCombination cmoMsg = new MsgPokerCombination ();
				cmoMsg.read (inBuff);
				if(cmoMsg.pokers == null){
					cmoMsg.pokers = new short[cmoMsg.pokerTotal];
				}
				PokerCominationData.uiNoteInstance.setData (cmoMsg);
				break;
			case PokerProtocalCode.COMBINATION_REMOVE_UI_NOTE:
				MsgPokerCombinationRemove removeMsg = new MsgPokerCombinationRemove ();
				removeMsg.read (inBuff);
				PokerCominationData.uiNoteInstance.removeData (removeMsg);
				break;
			case PokerProtocalCode.COMBINATION_RESET_UI_NOTE:
				PokerCominationData.uiNoteInstance.reset ();
				break;
			case PokerProtocalCode.POKER_BET_APPAND_STAT:
				MsgOneInt stast = new MsgOneInt(code);
				stast.read(inBuff);
				PokerAppandBetDataCenter.instance.setStats(stast.getValue());
				break;
			case PokerProtocalCode.POKER_BET_APPAND:
				MsgTwoInt data = new MsgTwoInt(code);
				data.read(inBuff);
				PokerAppandBetDataCenter.instance.addData(data.getValue(), data.getValue2());
				break;
			case PokerProtocalCode.MAJIANG_QUE_UI_STAT:
				MsgOneInt queMenStast = new MsgOneInt(code);
				queMenStast.read(inBuff);
				MajiangQueMenDataCenter.instance.setStats(queMenStast.getValue());
				break;
			case PokerProtocalCode.MAJIANG_QUE:
				MsgTwoInt queMenAddData = new MsgTwoInt(code);
				queMenAddData.read(inBuff);
				MajiangQueMenDataCenter.instance.addData(queMenAddData.getValue(), queMenAddData.getValue2());
				break;
			case PokerProtocalCode.MAJIANG_SWITCH_POKER_START:
				MajiangSwitchPokerDataCenter.instance.start();
				break;
			case PokerProtocalCode.MAJIANG_SWITCH_POKER_UI_STAT:
				MsgOneInt switchPokerStast = new MsgOneInt(code);
				switchPokerStast.read(inBuff);
				MajiangSwitchPokerDataCenter.instance.setStats(switchPokerStast.getValue());
				break;
			case PokerProtocalCode.MAJIANG_SWITCH_POKER:
				MsgTwoInt switchPokerAddData = new MsgTwoInt(code);
				switchPokerAddData.read(inBuff);
				MajiangSwitchPokerDataCenter.instance.addData(switchPokerAddData.getValue(), switchPokerAddData.getValue2());
				break;
			case PokerProtocalCode.SEZI_UI_STAT:
				MsgTwoInt seziUiStats = new MsgTwoInt(code);
				seziUiStats.read(inBuff);
				// Both values are copied to locals before queuing, and the lambda calls setUIStat
				// before setSendTag.
				int ui = seziUiStats.getValue();
				int tag = seziUiStats.getValue2();
				LoomRun.QueueOnMainThread(() => {
					SeziDataCenter.instance.setUIStat(ui);
					SeziDataCenter.instance.setSendTag(tag);
				});
				break;
			case PokerProtocalCode.SEZI_THROW:
				MsgOneInt sezi = new MsgOneInt(code);
				sezi.read(inBuff);
				int throwTotal = sezi.getValue();
				LoomRun.QueueOnMainThread(() => {
					SeziDataCenter.instance.setThrowTotal(throwTotal);
				});
				break;
			case PokerProtocalCode.SEZI_RESULT:
				MsgTwoInt seziData = new MsgTwoInt(code);
				seziData.read(inBuff);
				SeziDataCenter.instance.addData(seziData.getValue(), seziData.getValue2());
				break;
			case PokerProtocalCode.MAJIANG_CONFIG_HU_CHECKER_INDEX:
				MsgOneInt fFV = new MsgOneInt(code);
				fFV.read(inBuff);
				int hcIndex = fFV.getValue();
				// This writes the static MajiangConfig.HuCheckIndex immediately rather than
				// through the queue, so readers see it as soon as decode returns.
				MajiangConfig.HuCheckIndex = hcIndex;
				break;
			case PokerProtocalCode.MAJIANG_GS_FILTER31:
				MsgOneInt filter = new MsgOneInt(code);
				filter.read(inBuff);
				int f33 = filter.getValue();
				LoomRun.QueueOnMainThread(() => {
					// The full namespace is written out because this file does not import
					// com.priravo.game.poker.ui.
					com.priravo.game.poker.ui.GanShuUIFilterMajiangHuPaiChecker.setFilter31(f33);
				});
				break;
			// POKER_MAX_ADD_BET, POKER_ADD_BET_STEP and POKER_ADD_BET_CONFIG all configure
			// PokerBetDataCenter.instance through the queue. Here the message object itself is
			// captured, and getValue is called only inside the lambda.
			case PokerProtocalCode.POKER_MAX_ADD_BET:
				MsgOneInt maxBetMsg = new MsgOneInt (code);
				maxBetMsg.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					com.priravo.game.poker.PokerBetDataCenter.instance.setAddBetMax(maxBetMsg.getValue ());
				});
				break;
			case PokerProtocalCode.POKER_ADD_BET_STEP:
				MsgOneInt betStepMsg = new MsgOneInt (code);
				betStepMsg.read (inBuff);
				
				LoomRun.QueueOnMainThread (() => {
					com.priravo.game.poker.PokerBetDataCenter.instance.setBetStep(betStepMsg.getValue ());
				});
				break;
			case PokerProtocalCode.POKER_ADD_BET_CONFIG:
				MsgIntArray addBetConfigsMsg = new MsgIntArray (code);
				addBetConfigsMsg.read (inBuff);
				
				LoomRun.QueueOnMainThread (() => {
					com.priravo.game.poker.PokerBetDataCenter.instance.setAddBetConfigs(addBetConfigsMsg.getValue ());
				});
				break;
			}
			
			
		}
	}
}
