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
		/// Routes each server message code to its data store. Cases that touch interface-bound
		/// state are queued to the main thread. The other cases update their stores on the thread
		/// that is decoding.
		/// </summary>
		public override void decode(ChannelHandleContext ctx, ByteBufferV0 inBuff, short code){
			
			
			switch(code){
			case 1006:
				MsgXPokers msgXp = new MsgXPokers();
				msgXp.read(inBuff);

				PokerGameControler.setXPoker(msgXp.gameType, msgXp.xPokers);
				break;
			case 1008:
				GLog.log("newGame!");
				// Bit 1 of the test level skips the new-game reset.
				if((GameTestConfig.testNewGameLevel & 1) == 1){

					GLog.log("跳过。GamePokerData.getCurrent ().newGame ()");
					
				}else{
					GamePokerData.getCurrent ().newGame ();
				}
				break;
			case 1015:
				MsgPokerGameStat stats = new MsgPokerGameStat ();
				stats.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					GamePokerData.getCurrent ().setGameStat (stats);
				});
				break;
			case 2012:
				MsgOneInt jfUIStats = new MsgOneInt(code);
				jfUIStats.read(inBuff);
				LoomRun.QueueOnMainThread(() => {
					DDZGameData.instance.setJiaoFenUIStats(jfUIStats.getValue());
				});
				break;
			case 1020:
				MsgPokerChuPai msgPokerChuPai = new MsgPokerChuPai ();
				msgPokerChuPai.read (inBuff);
				GamePokerData.getCurrent ().setChuPaiData (msgPokerChuPai);
				break;
			case 1026:
				GamePokerData.getCurrent ().clearLastChupai ();
				break;
			case 1010:
				MsgPokerUpdatePokers msgPokerUpdatePokers = new MsgPokerUpdatePokers ();
				msgPokerUpdatePokers.read (inBuff);
				GLog.log ("+seatIndex:" + msgPokerUpdatePokers.seatIndex + " UPDATE_POKERS:" + msgPokerUpdatePokers.seatIndex + " "+ msgPokerUpdatePokers.getPokers()+ " tag:" + msgPokerUpdatePokers.tag +  " total:"+msgPokerUpdatePokers.pokersTotal);
				
				// Tag 11 marks the cards the current player is being checked on, tag 0 sets the
				// cards for a seat, and any other tag goes to the tagged-cards store.
				if (msgPokerUpdatePokers.tag == 11) {
					GamePokerData.getCurrent().setCurrentCheckDoPokers(msgPokerUpdatePokers);
				} else {
					// When no card values are sent, for example for cards hidden from this client,
					// an all-zero array of the announced length is put in instead, so later
					// readers never see null.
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
			case 1011:
				MsgIntArray msgPokerCounts = new MsgIntArray (code);
				msgPokerCounts.read (inBuff);
				PokerStatDataCenter.SetPokerCount (msgPokerCounts.getValue());
				break;
			case 1012:
				MsgIntArray pokerCountJuJue = new MsgIntArray (code);
				pokerCountJuJue.read (inBuff);
				int[] pokerJuJueArr = pokerCountJuJue.getValue ();
				
				PokerStatDataCenter.SetPokerStat (pokerJuJueArr);
				break;
			case 1013:
				MsgIntArray pokerCountWeiPai = new MsgIntArray (code);
				pokerCountWeiPai.read (inBuff);

				PokerStatDataCenter.SetPokerWeiPaiSeat (pokerCountWeiPai.getValue ());
				break;
			case 1050:
				MsgGameAccount msgGameAccount = new MsgGameAccount ();
				msgGameAccount.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					GamePokerData.getCurrent ().setGameAccount (msgGameAccount);
				});
				break;
			
			case 1048:
				MsgGameAccountMul msgGameAccountMul = new MsgGameAccountMul ();
				msgGameAccountMul.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					GamePokerData.getCurrent ().setGameAccountMul (msgGameAccountMul);
				});
				break;
			case 1052:
				MsgPKResult pk = new MsgPKResult ();
				pk.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					GamePokerData.getCurrent().setPKResult(pk);
				});
				break;
			case 1060:
				MsgPokerBetTableInfo betInfo = new MsgPokerBetTableInfo ();
				betInfo.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					PokerBetDataCenter.instance.addData (betInfo.roomID, betInfo);
				});
				break;
			case 1022:
				MsgPokerCombination msg = new MsgPokerCombination ();
				msg.read (inBuff);
				// The combination stores expect a card array of pokerTotal length, even when the
				// values are not sent.
				if(msg.pokers == null){
					msg.pokers = new short[msg.pokerTotal];
				}
				PokerCominationData.instance.setData (msg);
				break;
			case 1024:
				MsgPokerCombinationRemove rMsg = new MsgPokerCombinationRemove ();
				rMsg.read (inBuff);
				PokerCominationData.instance.removeData (rMsg);
				break;
			case 1023:
				MsgPokerCombination cmoMsg = new MsgPokerCombination ();
				cmoMsg.read (inBuff);
				if(cmoMsg.pokers == null){
					cmoMsg.pokers = new short[cmoMsg.pokerTotal];
				}
				PokerCominationData.uiNoteInstance.setData (cmoMsg);
				break;
			case 1025:
				MsgPokerCombinationRemove removeMsg = new MsgPokerCombinationRemove ();
				removeMsg.read (inBuff);
				PokerCominationData.uiNoteInstance.removeData (removeMsg);
				break;
			case 1021:
				PokerCominationData.uiNoteInstance.reset ();
				break;
			case 1064:
				MsgOneInt stast = new MsgOneInt(code);
				stast.read(inBuff);
				PokerAppandBetDataCenter.instance.setStats(stast.getValue());
				break;
			case 1066:
				MsgTwoInt data = new MsgTwoInt(code);
				data.read(inBuff);
				PokerAppandBetDataCenter.instance.addData(data.getValue(), data.getValue2());
				break;
			case 3002:
				MsgOneInt queMenStast = new MsgOneInt(code);
				queMenStast.read(inBuff);
				MajiangQueMenDataCenter.instance.setStats(queMenStast.getValue());
				break;
			case 3000:
				MsgTwoInt queMenAddData = new MsgTwoInt(code);
				queMenAddData.read(inBuff);
				MajiangQueMenDataCenter.instance.addData(queMenAddData.getValue(), queMenAddData.getValue2());
				break;
			case 3003:
				MajiangSwitchPokerDataCenter.instance.start();
				break;
			case 3004:
				MsgOneInt switchPokerStast = new MsgOneInt(code);
				switchPokerStast.read(inBuff);
				MajiangSwitchPokerDataCenter.instance.setStats(switchPokerStast.getValue());
				break;
			case 3006:
				MsgTwoInt switchPokerAddData = new MsgTwoInt(code);
				switchPokerAddData.read(inBuff);
				MajiangSwitchPokerDataCenter.instance.addData(switchPokerAddData.getValue(), switchPokerAddData.getValue2());
				break;
			case 1100:
				MsgTwoInt seziUiStats = new MsgTwoInt(code);
				seziUiStats.read(inBuff);
				// Both values are read before queueing, so the main-thread lambda uses only locals
				// and never touches the message object.
				int ui = seziUiStats.getValue();
				int tag = seziUiStats.getValue2();
				LoomRun.QueueOnMainThread(() => {
					SeziDataCenter.instance.setUIStat(ui);
					SeziDataCenter.instance.setSendTag(tag);
				});
				break;
			case 1102:
				MsgOneInt sezi = new MsgOneInt(code);
				sezi.read(inBuff);
				int throwTotal = sezi.getValue();
				LoomRun.QueueOnMainThread(() => {
					SeziDataCenter.instance.setThrowTotal(throwTotal);
				});
				break;
			case 1104:
				MsgTwoInt seziData = new MsgTwoInt(code);
				seziData.read(inBuff);
				SeziDataCenter.instance.addData(seziData.getValue(), seziData.getValue2());
				break;
			case 3100:
				MsgOneInt fFV = new MsgOneInt(code);
				fFV.read(inBuff);
				int hcIndex = fFV.getValue();
				// Set on the decoding thread, with no main-thread hop. Hu checks read this
				// directly.
				MajiangConfig.HuCheckIndex = hcIndex;
				break;
			case 3101:
				MsgOneInt filter = new MsgOneInt(code);
				filter.read(inBuff);
				int f33 = filter.getValue();
				LoomRun.QueueOnMainThread(() => {
					com.priravo.game.poker.ui.GanShuUIFilterMajiangHuPaiChecker.setFilter31(f33);
				});
				break;
			case 1070:
				MsgOneInt maxBetMsg = new MsgOneInt (code);
				maxBetMsg.read (inBuff);
				LoomRun.QueueOnMainThread (() => {
					com.priravo.game.poker.PokerBetDataCenter.instance.setAddBetMax(maxBetMsg.getValue ());
				});
				break;
			case 1072:
				MsgOneInt betStepMsg = new MsgOneInt (code);
				betStepMsg.read (inBuff);
				
				LoomRun.QueueOnMainThread (() => {
					com.priravo.game.poker.PokerBetDataCenter.instance.setBetStep(betStepMsg.getValue ());
				});
				break;
			case 1074:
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
