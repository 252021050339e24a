/*
 * Works out which tiles would complete a winning hand for this seat and publishes them as the
 * seat's can-play pokers in TagPokersDataCenter. On init it builds the candidate tile set once
 * from the serialized ignore lists. It then recomputes whenever this seat's pokers change or its
 * ting flag flips. With needTinged set, no recompute happens until the seat has the ting stat.
 */
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game.poker.majiang;
using com.priravo.game.poker.message;
using com.priravo.game.ui;
using UnityEngine;

namespace com.priravo.game.poker.ui
{
	public class UIMajiangHuPaiChecker:UIBaseSeat
	{

        [SerializeField]
        private int checkHuMode;

        [SerializeField]
        private short[] ignoreNums;

        //是否忽略风牌
        [SerializeField]
        private short[] ignoreFengNums = new short[]{8,9};

        [SerializeField]
        private short[] ignoreStyles;

        [SerializeField]
        private short[] checkMajaings;
        private GamePokerData current;


        [SerializeField]
        private bool needTinged;

        private bool isTinged;

        /// <summary>
        /// ORs the filter value of each entry into one mask; null or empty gives 0.
        /// </summary>
        private int getMajiangs(short[] arr)
        {
            if (arr==null || arr.Length==0)
            {
                return 0;
            }
            int ms = 0;
            for (int i = 0,j=arr.Length; i < j; i++)
            {
                ms |= Poker.getFilterValue(arr[i]);
            }
            return ms;
        }
        protected override void onInit()
        {
			int ignoreNum = 0;
			 int ignoreStyle = 0,ignoreFengNum=0;
             ignoreNum = getMajiangs(ignoreNums);
             ignoreFengNum = getMajiangs(ignoreFengNums);
             ignoreStyle = getMajiangs(ignoreStyles);

            // m1 adds the honor style to the ignored styles and uses the ignoreNums mask. m2 adds
            // the three suits and uses the ignoreFengNums mask. The two are merged into the
            // candidate set.
            var m1 = Majiang.makeMajiangGroup(1,ignoreStyle | Poker.FILTER_STYLE_ZI,ignoreNum);
            var m2 = Majiang.makeMajiangGroup(1,ignoreStyle| Poker.FILTER_STYLE_TIAO| Poker.FILTER_STYLE_TONG | Poker.FILTER_STYLE_WAN,ignoreFengNum);
            checkMajaings = PokerUtils.mergePokers(m1,m2);

            // IDs of the candidate tiles are reset with MajiangDaPaiSelecter.IGNORE_PRE before the
            // base init runs.
            Poker.resetID(checkMajaings,MajiangDaPaiSelecter.IGNORE_PRE);
            base.onInit();

            current = GamePokerData.getCurrent();
			if(current!=null)
            {
				current.onSeatPokersChange += onSeatPokerChange;
                current.onGameStatChange += onGameStatChange;
            }

            // Run once so the current hand is checked at start.
            onSeatPokerChange(getSeatIndex());
        }

        protected override void onClear()
        {
            base.onClear();
            if (current != null)
            {
                current.onSeatPokersChange -= onSeatPokerChange;
                current.onGameStatChange -= onGameStatChange;
            }
     
        }

        private void onGameStatChange(int actionIndex)
        {
            int stat = GamePokerData.getCurrent().getSeatPlayerStat(getSeatIndex());

            bool ted = PokerGamePlayerStat.container(stat, PokerGamePlayerStat.STAT_TING);
            // Recomputes only when the ting flag flips, not on every state change.
            if (ted!=isTinged)
            {
                isTinged = ted;
                onSeatPokerChange(getSeatIndex());
            }
        }
        private void onSeatPokerChange(int seatIndex)
        {
            // Changes for other seats are ignored.
            if (seatIndex == getSeatIndex())
            {
                int stat = GamePokerData.getCurrent().getSeatPlayerStat(seatIndex);
                if (needTinged)
                {
                    if (!PokerGamePlayerStat.container(stat, PokerGamePlayerStat.STAT_TING))
                    {
                        GLog.log("未听牌，不检测");
                        return;
                    }
                }
                updatePokers();   
            }
        }

        /// <summary>
        /// Falls back to the hand-pack tagged pokers when the game data holds none for the seat.
        /// </summary>
        protected short[] getCheckPokers(int seatIndex)
        {
            short[] pokers = GamePokerData.getCurrent().getSeatPokersArray(seatIndex);
            if (pokers == null || pokers.Length == 0)
				return TagPokersDataCenter.instance.getSeatPokerByTag(seatIndex, TagPokersDataCenter.TAG_HAND_PACKS);
            return pokers;
        }
        protected virtual void updatePokers()
        {
            if (GamePokerData.getCurrent()==null)
            {
                return;
            }
            int seatIndex = getSeatIndex();
            short[] pokers = getCheckPokers(seatIndex);

              if (pokers == null)
              {
                  return;
              }
			// Gets the hu-completing tiles from HuPaiCheckerUtils for the hand, the candidate set
			// and the chosen checker.
			short[] canPlayPokers = HuPaiCheckerUtils.getHupaiPokers(pokers, checkMajaings, getChecker(),MajiangSort.majiangSorter);
                    
                MsgPokerUpdatePokers mPS = new MsgPokerUpdatePokers();
                mPS.setPokers(canPlayPokers);
				mPS.tag = TagPokersDataCenter.TAG_CAN_PLAY_PACKS;
                mPS.seatIndex = seatIndex;
                // A null result is still published, with a total of 0.
                mPS.pokersTotal = canPlayPokers == null ? 0 : canPlayPokers.Length;
                TagPokersDataCenter.instance.setUpdatePokers(mPS);
            

        }
        /// <summary>
        /// Subclass hook choosing the hu checker.
        /// </summary>
        protected virtual AbstractPokerTypeChecker getChecker()
        {
            if (checkHuMode==0)
            {
                return MajiangPinHuChecker.instance;
            }
            else
            {
              return  MajiangPinHuChecker.instance;
            }
        }
	}
}
