/*
 * Drives the local player's zipai response buttons. On Start it subscribes to the current game
 * data and on destroy it unsubscribes. The check methods build candidate combinations from the
 * seat's hand and the pokers under check, keep them in currentSelectPokerTypes and pass them to
 * showSelectPokers. A chosen candidate is sent to the server as a combination message. When the
 * player's stat has the HU flag, selecting and passing first ask for confirmation. Subclasses
 * display the candidates by overriding showSelectPokers.
 */
using UnityEngine;
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;
using com.priravo.game.poker.message;
using com.priravo.game.poker.zipai;
using com.priravo.game.poker.ui;

namespace com.priravo.game.majiang.ui
{
	public class UIZipaiControler : MonoBehaviour
	{
		[SerializeField]
		UIChiBiSelector chiBiSelector;
		
		/// <summary>
		/// Captured in init; handlers are added to this object and removed from it in clear, so it
		/// must not be reassigned in between.
		/// </summary>
		GamePokerData current;

		/// <summary>
		/// Records which button (PENG or 4096) produced the pending candidates; pressing the same
		/// button again submits the first candidate.
		/// </summary>
		int currentUITag;
		
		/// <summary>
		/// Candidate combinations from the last check; null means nothing is pending. Cleared on
		/// every send and whenever the seat stat loses flag 1024.
		/// </summary>
		PokerType[] currentSelectPokerTypes;
		
		/// <summary>
		/// The pokers the candidates were checked against, passed with the chosen combination to
		/// getSubPokers; null sends the combination's pokers unchanged.
		/// </summary>
		short[] comnicationPokers;
		
		void Start ()
		{
			init();
		}
		
		void OnDestroy(){
			clear();
		}
		
		/// <summary>
		/// Without current game data nothing is subscribed and the initial stat sync is skipped;
		/// otherwise one immediate onGameStatChange call drops any stale candidates.
		/// </summary>
		protected virtual void init(){
			current = GamePokerData.getCurrent();
			if(current != null){
				current.onGameStatChange += onGameStatChange;
				current.onChuPai += onChuPai;
			} else {
				return;
			}
			onGameStatChange(current.getCurrentActionIndex());
		}
		
		protected virtual void clear ()
		{
			if(current != null){
				current.onGameStatChange -= onGameStatChange;
				current.onChuPai -= onChuPai;
			}
		}
		
		void onGameStatChange(int actionIndex){
			int mySeatIndex = GameTable.instance.getMySeatIndex();
			int playerStat = GamePokerData.getCurrent().getSeatPlayerStat(mySeatIndex);
			if(currentSelectPokerTypes != null && !PokerGamePlayerStat.container(playerStat, 1024)){
				currentSelectPokerTypes = null;
			}
		}
		
		void onChuPai(MsgPokerChuPai msg){}
		
		/// <summary>
		/// A click on a poker inside a pending candidate selects that candidate, e.g. candidates
		/// [{3,4,5}] and a click on 4. Any other poker is sent as a plain play with type 0, and the
		/// candidates are dropped.
		/// </summary>
		protected void onPokerSelect(short poker){
			short[] pokers = new short[]{poker};
			if(currentSelectPokerTypes != null){
				for(int i = 0, l = currentSelectPokerTypes.Length; i < l; i++){
					PokerType pT = currentSelectPokerTypes[i];
					if(pT != null && PokerUtils.contianer(pT.pokers, pokers)){
						onSelectPokerType(pT);
						return;
					}
				}
			}
			GLog.log("打出牌:"+poker);
			GameSocket.instance.send(new MsgPokerChuPai(pokers, 0));
			currentSelectPokerTypes = null;
		}
		
		protected void onSelectPokerType (PokerType pT)
		{
			int mySeatIndex = GameTable.instance.getMySeatIndex();
			int playerStat = GamePokerData.getCurrent().getSeatPlayerStat(mySeatIndex);
			if((playerStat & PokerGamePlayerStat.HU) == PokerGamePlayerStat.HU){
				Alert.alert(GlobalLgConfig.ALERT_ZIPAI_PASS_HU, (int ynCode)=>{
					if(ynCode == Alert.YES){
						_onSelectPokerType(pT);
					}
				});
			} else {
				_onSelectPokerType(pT);
			}

		}
		
		/// <summary>
		/// Null does nothing. Chi types, 64, PASS and CHI_BI_PAI map to tag 1024, type 32 to 2048,
		/// MO_GANG to its own flag; any other type returns unsent.
		/// </summary>
		void _onSelectPokerType(PokerType pT){
			if(pT != null){
				short[] comnication;
				if(comnicationPokers != null){
					comnication = PokerUtils.getSubPokers(pT.pokers, comnicationPokers);
				} else {
					comnication = pT.pokers;
				}
				// Cleared before the switch, so a type that is not sent still uses up the
				// candidates.
				currentSelectPokerTypes = null;
				int tag = 0;
				switch(pT.type){
				case ZipaiPokerTypes.CHI_SHANG:
					case ZipaiPokerTypes.CHI_ZHONG:
					case ZipaiPokerTypes.CHI_XIA:
					case ZipaiPokerTypes.CHI_YOU:
					case 64:
					case ZipaiPokerTypes.PASS:
					case ZipaiPokerTypes.CHI_BI_PAI:
					tag = 1024;
					break;
				case 32:
					tag = 2048;
					break;
				case ZipaiPokerTypes.MO_GANG:
					tag = PokerGamePlayerStat.MO_GANG;
					break;
				}
				if(tag == 0) {
					return;
				}
				GameSocket.instance.send(new MsgPokerCombination(comnication, pT.type, tag));
				tag = 0;
				showSelectPokers(null);
			}
		}
		
		/// <summary>
		/// If no candidate contains the selection, a null type reaches _onSelectPokerType and
		/// nothing is sent.
		/// </summary>
		public void checkSelectByPoker(short[] selectPokers){
			onSelectPokerType(PokerTypeUtils.getContainerPokerType(currentSelectPokerTypes, selectPokers));
		}
		
		void cpgCheck(int type){

			// The pokers awaiting a response are remembered so the sent combination can be
			// narrowed to them.
			short[] checkPokers = current.getCurrentCheckDoPokers();
			comnicationPokers = checkPokers;
			currentSelectPokerTypes = cpgCheck(type, checkPokers);
			showSelectPokers(currentSelectPokerTypes);
		}
		
		bool moGangCheck(){
			// Tag 4 pokers of the own seat are checked for MO_GANG; the result is not displayed
			// here.
			short[] handPokers = TagPokersDataCenter.instance.getSeatPokerByTag(GameTable.instance.getMySeatIndex(), 4);
			comnicationPokers = handPokers;
			currentSelectPokerTypes = cpgCheck(ZipaiPokerTypes.MO_GANG, handPokers);
			return currentSelectPokerTypes != null;
		}
		
		/// <summary>
		/// Merges each type 32 combination already on the table with the tagged hand and checks for
		/// MO_GANG; the first hit wins and is not displayed.
		/// </summary>
		bool moOpenGangCheck(){
			//检查组合牌
			short[] handPokers = TagPokersDataCenter.instance.getSeatPokerByTag(GameTable.instance.getMySeatIndex(), 4);
			comnicationPokers = handPokers;
			MsgPokerCombination[] msgs = PokerCominationData.instance.getSeatPokerCombinations(GameTable.instance.getMySeatIndex());
			if(msgs != null){
				for(int i = 0, l = msgs.Length; i < l; i++){
					MsgPokerCombination msg = msgs[i];
					if(msg.type == 32 && msg.pokers != null){
						short[] handPeng = PokerUtils.mergePokers(msg.pokers, handPokers);
						IPokerTypeChecker checker = ZipaiTypeChecker.instance.getChecker(ZipaiPokerTypes.MO_GANG);
						PokerType[] checkResult = PokerCheckerUtils.getAllTypeIntersection(checker, handPeng, ZipaiSort.ZipaiSorter);
						if(checkResult != null){
							currentSelectPokerTypes = checkResult;
							return true;
						}
					}
				}
			}
			return false;
		}
		
		bool handGangCheck(){
			// Null pokers make cpgCheck search the whole hand alone, and comnicationPokers is
			// cleared so full combinations are sent.
			currentSelectPokerTypes = cpgCheck(ZipaiPokerTypes.MO_GANG, null);
			comnicationPokers = null;
			showSelectPokers(currentSelectPokerTypes);
			return currentSelectPokerTypes != null;
		}
		
		void gangCheck(){
			int playerStat = GamePokerData.getCurrent().getSeatPlayerStat(GameTable.instance.getMySeatIndex());
			// With MO_PAI set, the tagged hand, then open combinations, then the whole hand are
			// tried, stopping at the first success; otherwise type 128 is checked against the
			// pokers under check.
			if((playerStat & PokerGamePlayerStat.MO_PAI) > 0){
				if(!moGangCheck() && !moOpenGangCheck()){
					handGangCheck();
				}
			} else {
				cpgCheck(128);
			}
			showSelectPokers(currentSelectPokerTypes);
		}
		
		PokerType[] cpgCheck(int type, short[] chuPai){

			int mySeatIndex = GameTable.instance.getMySeatIndex();
			int playerStat = GamePokerData.getCurrent().getSeatPlayerStat(mySeatIndex);
			IPokerTypeChecker checker = ZipaiTypeChecker.instance.getChecker(type);
			short[] handPokers = current.getSeatPokersArray(mySeatIndex);
			// CHI_BI_PAI has its own search; other types check the hand together with chuPai.
			// Without chuPai, every match of the type within the hand is returned.
			if(chuPai != null){
				if(type == ZipaiPokerTypes.CHI_BI_PAI){
					return ZipaiChiBipaiUtils.getAllChiAblePokerTypes(handPokers, chuPai, ZipaiSort.ZipaiSorter);
				}
				return MajiangCheckerUtils.getAllCheckPokerTypes(checker, ZipaiSort.ZipaiSorter, handPokers, chuPai);
			}
		    return PokerCheckerUtils.getAllTypeIntersection(checker, handPokers, ZipaiSort.ZipaiSorter);
		}
		
		/// <summary>
		/// Hook for subclasses; the base class shows nothing.
		/// </summary>
		protected virtual void showSelectPokers(PokerType[] pTypes){}
		
		void showSelectPokers(PokerType[] pTypes, SelectAblePokerList pList){
			if(pList == null){
				return;
			}
			// Clears the old marks first, so null pTypes leaves the list empty.
			pList.setSelectedPokers(null);
			if(pTypes != null){
				for(int i = 0, l = pTypes.Length; i < l; i++){
					pList.addSelectPokers(pTypes[i].pokers);
				}
			}
		}

		public void peng(){
			// A second press with candidates submits the first one.
			if(currentSelectPokerTypes != null && currentUITag == PokerGamePlayerStat.PENG){
				onSelectPokerType(currentSelectPokerTypes[0]);
				return;
			}
			currentUITag = PokerGamePlayerStat.PENG;
			cpgCheck(32);
			if(currentSelectPokerTypes != null){
				// A single candidate is submitted at once: the recursive call takes the early
				// branch because currentUITag now matches.
				if(currentSelectPokerTypes.Length == 1){
					peng();
				}
			}
		}
		
		public void gang(){
			// Same two-press pattern as peng, using tag 4096 and gangCheck.
			if(currentSelectPokerTypes != null && currentUITag == 4096){
				onSelectPokerType(currentSelectPokerTypes[0]);
				return;
			}
			currentUITag = 4096;
			gangCheck();
			if(currentSelectPokerTypes != null){
				if(currentSelectPokerTypes.Length == 1){
					gang();
				}
			}
		}

		public void pass(){
			int mySeatIndex = GameTable.instance.getMySeatIndex();
			int playerStat = GamePokerData.getCurrent().getSeatPlayerStat(mySeatIndex);
			if((playerStat & PokerGamePlayerStat.HU) == PokerGamePlayerStat.HU){
				Alert.alert(GlobalLgConfig.ALERT_ZIPAI_PASS_HU, (int ynCode)=>{
					if(ynCode == Alert.YES){
						_pass();
					}
				});
			} else {
				_pass();
			}
		}
		
		void _pass(){
			// Pass is sent with the pokers under check, type 0 and the PASS tag, then the display
			// and the chi bi selector are closed.
			short[] chuPai = current.getCurrentCheckDoPokers();
			GameSocket.instance.send(new MsgPokerCombination(chuPai, 0, PokerGamePlayerStat.PASS));
			showSelectPokers(null);
			if(chiBiSelector != null){
				chiBiSelector.close();
			}
		}
		
		public void hu(){
			// Hu carries no pokers, only the HU tag.
			GameSocket.instance.send(new MsgPokerCombination(null, 0, PokerGamePlayerStat.HU));
		}
	}
}
