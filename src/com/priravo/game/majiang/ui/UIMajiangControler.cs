/*
 * Drives the local player's chi, peng, gang, pass and hu actions and the discard that follows a
 * tile pick. Candidate combinations are either computed locally from the hand and a reference
 * tile, or, in remote-data mode, read from PokerCominationData.uiNoteInstance. They are stored in
 * currentSelectPokerTypes and highlighted in both poker lists, and the reference tile is kept in
 * comnicationPokers. A first button press fills the candidates; a second press with the same UI
 * tag, or a single candidate, sends a MsgPokerCombination. A picked tile either completes a
 * matching candidate or is discarded.
 */
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;
using com.priravo.game.poker.majiang;
using com.priravo.game.poker.message;
using com.priravo.net;
using com.priravo.game.poker.ui;
using UnityEngine;

namespace com.priravo.game.majiang.ui
{
	public class UIMajiangControler:MonoBehaviour
	{
        [SerializeField]
	    protected SelectAblePokerList pokerList;//手牌
        [SerializeField]
        protected SelectAblePokerList moPokerList;

        [SerializeField]
        private bool allowGangOnRemote;

        [SerializeField]
        private UIChuPaiControler chuPaiControler;
        [SerializeField]
        protected bool remoteDataCheckMode;
        /// <summary>
        /// Bit mask of player-stat flags for which pass asks for confirmation first; zero disables
        /// the prompt.
        /// </summary>
        [SerializeField]
        private int needAlertConfirmPassStats = 0x4000;

        [SerializeField]
        private string passAlertInfo = "确定要放弃胡吗？";

		/// <summary>
		/// Game data subscribed in init; it stays null and nothing is subscribed if no game exists
		/// when Start runs.
		/// </summary>
		protected GamePokerData current;

        /// <summary>
        /// Stat constant of the button that produced the current candidates; a repeat press with
        /// the same tag confirms the first candidate.
        /// </summary>
        protected int currentUITag;

        /// <summary>
        /// Candidates for the pending action; null means nothing is pending and a tile pick becomes
        /// a discard.
        /// </summary>
        protected PokerType[] currentSelectPokerTypes;
        /// <summary>
        /// Reference tile(s) the candidates were built against: a discard, a drawn tile, a hand
        /// tile added to a peng, or null for a gang from hand alone.
        /// </summary>
        protected short[] comnicationPokers;

		private void Start()
        {
            init();
        }

		private void OnDestroy()
        {
            clear();
        }
        protected virtual void init()
        {
            current = GamePokerData.getCurrent();
            if (current!=null)
            {
                current.onGameStatChange += onGameStatChange;
                current.onChuPai += onChuPai;
            }
            else
            {
                return;
            }
           
            // Applied once at start so a state that already exists when the object appears is
            // handled.
            onGameStatChange(current.getCurrentActionIndex());
        }
        protected virtual void clear()
        {
            if (current!=null)
            {
                current.onGameStatChange -= onGameStatChange;
                current.onChuPai -= onChuPai;
            }
        }
        private void onGameStatChange(int actionIndex)
        {
            int seatIndex = GameTable.instance.getMySeatIndex();
            int playerStat = GamePokerData.getCurrent().getSeatPlayerStat(seatIndex);
            // Candidates survive a state change only while the local stat still contains the chi
            // flag; otherwise they and the hand highlights are cleared.
            if (currentSelectPokerTypes != null)
            {
                if (!PokerGamePlayerStat.container(playerStat,MajiangConsts.GAME_STAT_CHI))
                {
                    currentSelectPokerTypes = null;
                    if (pokerList != null)
                    {
                        pokerList.setSelectedPokers(null);
                    }
                }
               
            }
        }
        private void onChuPai(MsgPokerChuPai msg)
        {
      
        }
        #region 扑克事件
        /// <summary>
        /// A picked tile that lies in a candidate completes that candidate. Otherwise it is
        /// discarded through chuPaiControler when one is assigned, or sent straight to the socket.
        /// </summary>
        protected void onPokerSelect(short poker)
        {
            short[] pokers = new short[] {poker};
            if (currentSelectPokerTypes!=null)
            {
                for (int i = 0,j=currentSelectPokerTypes.Length; i < j; i++)
                {
                    var pT = currentSelectPokerTypes[i];
                    // Candidates are checked in array order, and the first one containing the tile
                    // wins.
                    if (pT!=null && PokerUtils.contianer(pT.pokers,pokers))
                    {
                        onSelectPokerType(pT);
                        return;
                    }
                }
            }

         
            GLog.log("打出牌:"+poker);
            if (chuPaiControler!=null)
            {
                chuPaiControler.chuPai(pokers);
            }
            else
            {
                GameSocket.instance.send(new MsgPokerChuPai(pokers, 0));
            }
            
            currentSelectPokerTypes = null;
     
        }
        /// <summary>
        /// Subclass hook to remap the UI tag sent with a combination; here it returns the tag
        /// unchanged.
        /// </summary>
        protected virtual int checkUITag(int uiTag)
        {
            return uiTag;
        }
        /// <summary>
        /// With a reference tile, the pokers sent are PokerUtils.getSubPokers2 of the candidate and
        /// that tile; without one, the whole candidate is sent.
        /// </summary>
        protected virtual short[] getSubPokers(PokerType pT, short[] comnicationPokers)
        {
            short[] pokers;
            if (comnicationPokers != null)
            {
                pokers = PokerUtils.getSubPokers2(pT.pokers,comnicationPokers);
            }
            else
            {
                pokers = pT.pokers;
            }
            return pokers;
        }
        protected void onSelectPokerType(PokerType pT)
        {
            if (pT != null)
            {
                short[] pokers = getSubPokers(pT, comnicationPokers);
                currentSelectPokerTypes = null;
       
                // Maps the candidate's action type to the matching game-stat constant; a type not
                // listed passes through unchanged.
                int type = pT.type;
                switch (pT.type)
                {
                    case Majiang.ACTION_CHI:
                        type = MajiangConsts.GAME_STAT_CHI;
                        break;
                    case Majiang.ACTION_PENG:
                        type = MajiangConsts.GAME_STAT_PENG;
                        break;
                    case Majiang.ACTION_GANG:
                        type = MajiangConsts.GAME_STAT_GANG;
                        break;
                    case Majiang.CCG_MICRO_ACTION_CHI:
                        type = MajiangConsts.GAME_STAT_CHI_AFTER_HU;
                        // For this action only the first remaining tile is sent, for example one
                        // tile out of two.
                        if (pokers.Length > 1)
                        {
                            pokers = new short[] { pokers[0] };
                        }
                        break;
                    case Majiang.CCG_MICRO_ACTION_GANG_AFTER_CHI:
                        type = MajiangConsts.GAME_STAT_GANG_AFTER_CHI;
                        break;
                    case Majiang.CCG_MICRO_ACTION_PENG_AFTER_CHI:
                        type = MajiangConsts.GAME_STAT_PENG_AFTER_CHI;
                        break;
                }

                if (type == 0)//无多余的操作
                    return;

                // The mapped type goes through the subclass hook before sending; the original
                // pT.type travels alongside it.
                type = checkUITag(type);

                // Without a connection nothing is sent and an alert shows the type.
                if (GameSocket.instance.isConnected)
                {
                    GameSocket.instance.send(new MsgPokerCombination(pokers, pT.type,type));
                }
                else
                {
                    Alert.alert("网络中断，请重连![" + type + "]");
                }
      
        
                type = 0;
                // Highlights are cleared whether or not the send happened, and the candidates were
                // already dropped, so a failed send needs a new button press.
                showSelectPokers(null);
            }
        }
        /// <summary>
        /// Resolves a multi-tile selection to the candidate that contains it; a null result is
        /// ignored by onSelectPokerType.
        /// </summary>
        public void checkSelectByPoker(short[] selectPokers)
        { 
            onSelectPokerType(PokerTypeUtils.getContainerPokerType(currentSelectPokerTypes, selectPokers));
        }
        #endregion

        #region 吃碰杠
        protected virtual short[] getMyHandPokers()
        {
            int seatIndex = GameTable.instance.getMySeatIndex();
         
            return current.getSeatPokersArray(seatIndex);
        }
        /// <summary>
        /// Subclass hook; here the type is ignored and the game data's current check tile is used.
        /// </summary>
        protected virtual short[] getCPGCheckPokers(int type)
        {
            return current.getCurrentCheckDoPokers();
        }
        private void cpgCheck(int type)
        {
            var cp = getCPGCheckPokers(type);
            comnicationPokers = cp;
            currentSelectPokerTypes = cpgCheck(type, cp);
            showSelectPokers(currentSelectPokerTypes);
        }
        /// <summary>
        /// Remote variant: the candidates come from note data keyed by seat and UI tag instead of
        /// being computed.
        /// </summary>
        private void remoteCPGCheck(int type, int tag)
        {
            var cp = getCPGCheckPokers(type);
            comnicationPokers = cp;
            int seatIndex = GameTable.instance.getMySeatIndex();
            currentSelectPokerTypes = PokerCominationData.uiNoteInstance.getSeatPokerTypes(seatIndex,tag);
            showSelectPokers(currentSelectPokerTypes);
        }
        protected virtual short[] getMoPaiPokers()
        {
            int mySeatIndex = GameTable.instance.getMySeatIndex();
            return TagPokersDataCenter.instance.getSeatPokerByTag(mySeatIndex, TagPokersDataCenter.TAG_MO_PAI);
        }
        /// <summary>
        /// Drawn tile plus hand as a gang. A missing drawn tile clears the candidates. It does not
        /// update the highlights; gangCheck does that afterwards.
        /// </summary>
        private bool moGangCheck()
        {
            var pokers = getMoPaiPokers();
            if (pokers==null)
            {
                currentSelectPokerTypes = null;
                return false;
            }
            comnicationPokers = pokers;
            currentSelectPokerTypes = cpgCheck(Majiang.ACTION_GANG, pokers);
            return currentSelectPokerTypes!=null;
        }
        /// <summary>
        /// Tries each hand tile in turn as the tile added to an existing peng. The first one that
        /// forms a gang becomes the reference tile, and the candidates set inside moOpenGangCheck
        /// are kept.
        /// </summary>
        private bool handOpenGangCheck()
        {
             short[] hps = getMyHandPokers();
             if (hps!=null)
             {
                 short[] moPai = new short[1];
                 for (int i = 0,j=hps.Length; i < j; i++)
                 {
                     moPai[0] = hps[i];
                     if (moOpenGangCheck(moPai))
                     {
                         comnicationPokers = moPai;
                         return true;
                     }
                 }
             }
            return false;
        }
        private bool moOpenGangCheck()
        {
             short[] moPai = TagPokersDataCenter.instance.getSeatPokerByTag(GameTable.instance.getMySeatIndex(), TagPokersDataCenter.TAG_MO_PAI);
            comnicationPokers = moPai;
            return moOpenGangCheck(moPai);
        }
        /// <summary>
        /// For each stored combination whose type has the peng bit, merges its pokers with the tile
        /// and runs the gang checker with intersection. The first non-null result becomes the
        /// candidate set; otherwise the candidates are left as they were.
        /// </summary>
        private bool moOpenGangCheck(short[] moPai)
        {

            var mineCombinations = PokerCominationData.instance.getSeatPokerCombinations(GameTable.instance.getMySeatIndex());
            if (mineCombinations!=null)
            {
                for (int i = 0,j=mineCombinations.Length; i < j; i++)
                {
                    var combo = mineCombinations[i];
                    if ((combo.type&Majiang.ACTION_PENG)>0)
                    {
                        if (combo.pokers!=null)
                        {
                            short[] ccgType = PokerUtils.mergePokers(combo.pokers, moPai);
                            var checker = MajiangTypeChecker.instance.getChecker(Majiang.ACTION_GANG);
                            PokerType[] checks = PokerCheckerUtils.getAllTypeIntersection(checker, ccgType, MajiangSort.majiangSorter);
                            if (checks!=null)
                            {
                                currentSelectPokerTypes = checks;
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Gang from tiles already in hand, with no reference tile.
        /// </summary>
        private bool handGangCheck()
        {
            currentSelectPokerTypes = cpgCheck(Majiang.ACTION_GANG, null);
            comnicationPokers = null;
            showSelectPokers(currentSelectPokerTypes);
            return currentSelectPokerTypes!=null;
        }
        private void gangCheck()
        {
            // In remote mode the gang candidates are read from note data keyed by the gang stat,
            // and the local checks below are skipped.
            if (remoteDataCheckMode)
            {
                     int seatIndex = GameTable.instance.getMySeatIndex();
            comnicationPokers = getCPGCheckPokers(MajiangConsts.GAME_STAT_GANG);
            currentSelectPokerTypes = PokerCominationData.uiNoteInstance.getSeatPokerTypes(seatIndex,MajiangConsts.GAME_STAT_GANG);
            showSelectPokers(currentSelectPokerTypes);
                return;
            }
            int playerStat = GamePokerData.getCurrent().getSeatPlayerStat(GameTable.instance.getMySeatIndex());
            // With this bit set, four sources are tried in order, each only if the previous found
            // nothing: drawn tile with the hand, drawn tile on a peng, any hand tile on a peng,
            // then a gang from hand alone.
            if ((playerStat&2)>0)//可杠自己摸的牌
            {
                if (!moGangCheck())
                {
                    if (!moOpenGangCheck() && !handOpenGangCheck())
                    {
                         handGangCheck();
                    }
                }   
            }
            else
            {
                cpgCheck(Majiang.ACTION_GANG);
            }
            showSelectPokers(currentSelectPokerTypes);
        }
        /// <summary>
        /// With a reference tile, all combinations of hand plus tile are collected and duplicates
        /// are filtered out; for chi the hand is first narrowed by PokerUtils.getSubSamePokers
        /// against the tile. Without one, only combinations inside the hand itself are returned.
        /// </summary>
        protected virtual PokerType[] cpgCheck(int type, short[] chuPai)
        {
            int seatIndex = GameTable.instance.getMySeatIndex();
            int playerStat = GamePokerData.getCurrent().getSeatPlayerStat(seatIndex);
            var checker = MajiangTypeChecker.instance.getChecker(type);
      
            short[] myhPokers = getMyHandPokers();
            if (chuPai != null)
            {
                if (type == Majiang.ACTION_CHI)
                {
                    myhPokers = PokerUtils.getSubSamePokers(myhPokers, chuPai,MajiangSort.majiangSorter);
                }
        
                PokerType[] checkPokerTypes = MajiangCheckerUtils.getAllCheckPokerTypes(checker, MajiangSort.majiangSorter, myhPokers, chuPai);
                return PokerCheckerUtils.filterSame(checkPokerTypes, MajiangSort.majiangSorter);
            }
            else
            {
                return PokerCheckerUtils.getAllTypeIntersection(checker, myhPokers, MajiangSort.majiangSorter);
            }
        }
        #endregion
        /// <summary>
        /// Highlights every tile of every candidate in both the hand list and the drawn-tile list;
        /// null clears both.
        /// </summary>
        protected virtual void showSelectPokers(PokerType[] pTypes)
        {

            showSelectPokers(pTypes,pokerList);
            showSelectPokers(pTypes,moPokerList);
        }
        private void showSelectPokers(PokerType[] pTypes,SelectAblePokerList pList)
        {
            if (pList==null)
            {
                return;
            }
            // Clearing first keeps highlights from piling up across calls.
            pList.setSelectedPokers(null);
            if (pTypes != null)
            {
                for (int i = 0, j = pTypes.Length; i < j; i++)
                {
                    pList.addSelectPokers(pTypes[i].pokers);
                }
            }
        }

    	#region 指令发送
    	public void chi()
    	{
            // A second press while chi candidates are shown confirms the first one.
            if (currentSelectPokerTypes != null && currentUITag == MajiangConsts.GAME_STAT_CHI)
            {
                onSelectPokerType(currentSelectPokerTypes[0]);
                return;
            }
            currentUITag = MajiangConsts.GAME_STAT_CHI;
            if (remoteDataCheckMode)
            {
                // The UI tag selects the note data here; the action type is only passed to
                // getCPGCheckPokers.
                remoteCPGCheck(Majiang.ACTION_PENG, MajiangConsts.GAME_STAT_CHI);
            }
            else
            {
                cpgCheck(Majiang.ACTION_CHI);  
            }
            
            
    	    // With a single candidate the method calls itself once; currentUITag now matches, so
    	    // that call sends it straight away.
    	    if (currentSelectPokerTypes!=null && currentSelectPokerTypes.Length==1)
    	    {
    		    chi();
    	    }
    	}
    	
    	public void peng()
    	{
            if (currentSelectPokerTypes != null && currentUITag == MajiangConsts.GAME_STAT_PENG)
            {
                onSelectPokerType(currentSelectPokerTypes[0]);
                return;
            }
            currentUITag = MajiangConsts.GAME_STAT_PENG;
            if (remoteDataCheckMode)
            {
                remoteCPGCheck(Majiang.ACTION_PENG, MajiangConsts.GAME_STAT_PENG);
            }
            else
            {
                cpgCheck(Majiang.ACTION_PENG);
            }
    	    if (currentSelectPokerTypes != null && currentSelectPokerTypes.Length == 1)
    	    {
    		    peng();
    	    }
    	}
    	
    	public void gang()
    	{
            if (currentSelectPokerTypes != null && currentUITag == MajiangConsts.GAME_STAT_GANG)
            {
                onSelectPokerType(currentSelectPokerTypes[0]);
                return;
            }
            currentUITag = MajiangConsts.GAME_STAT_GANG;
            gangCheck();
    	    // When there is not exactly one candidate and allowGangOnRemote is set, a gang request
    	    // is sent with no tiles and action type 0.
    	    if (currentSelectPokerTypes!=null && currentSelectPokerTypes.Length==1)
    	    {
    		    gang();
    	    }
            else if (allowGangOnRemote)
            {
                if (GameSocket.instance.isConnected)
                {
                    GameSocket.instance.send(new MsgPokerCombination(null,0, MajiangConsts.GAME_STAT_GANG));
                }
                else
                {
                    Alert.alert("网络中断，杠操作未成功,请重新连接！");
                }
            }
    	}    	
    	public void pass()
    	{
    	    pass(true);
    	}
    	/// <summary>
    	/// If the local stat has any bit of needAlertConfirmPassStats, the player is asked first,
    	/// and the method repeats with alert false only on YES. Otherwise it sends the pass with
    	/// the current check tile and the initial-wait stat.
    	/// </summary>
    	private void pass(bool alert)
    	{
    	    if (alert && needAlertConfirmPassStats>0)
    	    {
    		    int playerStat = GamePokerData.getCurrent().getSeatPlayerStat(GameTable.instance.getMySeatIndex());
    		    if ((playerStat&needAlertConfirmPassStats)>0)
    		    {
    			    Alert.alert(passAlertInfo,delegate(int yn)
    		        {
    			        if (yn==Alert.YES)
    				    {
    					    pass(false);
    				    }
    			    });
    			    return;
    		    }
    	    }
    	    short[] pokers = current.getCurrentCheckDoPokers();
    	    GameSocket.instance.send(new MsgPokerCombination(pokers,0,MajiangConsts.GAME_STAT_INIT_WAIT));
    	}

    	/// <summary>
    	/// Sends a hu request with no tiles and action type 0, or alerts when disconnected.
    	/// </summary>
    	public void hu()
    	{
            if (GameSocket.instance.isConnected)
            {
                GameSocket.instance.send(new MsgPokerCombination(null,0, MajiangConsts.GAME_STAT_HU));
            }
            else
            {
                Alert.alert("网络中断，胡操作未成功,请重新连接！");
            }
    	}
    	#endregion
   
	}
}
