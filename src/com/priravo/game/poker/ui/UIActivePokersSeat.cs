/*
 * Seat view that feeds the cards stored under showTag for its own seat into every configured card
 * list and poker type list as their active cards. It subscribes to TagPokersDataCenter in onInit
 * and unsubscribes in onClear. A change for this seat reloads the lists, while a change for
 * another seat goes to the onOtherPokersChange hook. updateShow also reloads whenever the seat
 * index differs from the one last loaded.
 */
using UnityEngine;
using com.priravo.game.ui;

namespace com.priravo.game.poker.ui
{
    /// <summary>
    /// 座位上，牌列表不为空可主动激活列表显示
    /// 若牌列表发生改变非激活态的列表也会更新数据
    /// </summary>
    public class UIActivePokersSeat : UIBaseSeat
    {

        [SerializeField]
        AbstractPokerList[] pokerLists;

        [SerializeField]
        PokerTypeListActiveAble[] pokerTypeList;


        /// <summary>
        /// Only data-center changes carrying this tag are acted on, and loads read only this tag.
        /// </summary>
        int showTag = 105;
        /// <summary>
        /// Seat index used by the last load, or -1 before the first load; updateShow compares
        /// against it to detect a seat change.
        /// </summary>
        int lastSeatIndex = -1;
        protected override void onInit()
        {
            base.onInit();

            TagPokersDataCenter.instance.onTagPokersChange += onSeatPokerChange;

            updatePokers();
        }

        protected override  void onClear()
        {
            base.onClear();
            TagPokersDataCenter.instance.onTagPokersChange -= onSeatPokerChange;
        }



        void onSeatPokerChange(int seatIndex,int tag) {
            if (tag == showTag) {
                if (seatIndex == getSeatIndex())
                {
                    updatePokers();
                }
                else
                {
                    onOtherPokersChange(); 
                }
            }
        }

        /// <summary>
        /// Empty hook for subclasses that react to other seats' cards under the same tag.
        /// </summary>
        protected virtual void onOtherPokersChange() { 
        
        }

        protected override void updateShow()
        {
            base.updateShow();
            if (lastSeatIndex != getSeatIndex()) {
                updatePokers();
            }
        }

        protected void updatePokers()
        {
            // With no card lists this returns before touching pokerTypeList and before recording
            // lastSeatIndex.
            if (pokerLists==null)
            {
                return;
            }
            int seatIndex = lastSeatIndex = getSeatIndex();
            short[] pokers = TagPokersDataCenter.instance.getSeatPokerByTag(seatIndex, showTag);

            // An empty array becomes null, so every list sees null both when there is no data and
            // when there are no cards.
            if (pokers!=null&&pokers.Length==0)
            {
                pokers = null;
            }

            updatePokers(pokers);
        }

        protected virtual void updatePokers(short[] pokers) {
            if (pokerLists!=null)
            {
                for (int i = 0, n = pokerLists.Length; i < n; i++)
                {
                    AbstractPokerList pList = pokerLists[i];
                    pList.setActivePokers(pokers, 90);
                }
            }
           
            if (pokerTypeList != null)
            {
                for (int i = 0, n = pokerTypeList.Length; i < n; i++)
                {
                    PokerTypeListActiveAble pList = pokerTypeList[i];
                    pList.setActivePokers(pokers, 90);
                }
            }
        }
    }
}
