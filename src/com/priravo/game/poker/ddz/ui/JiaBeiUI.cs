/*
 * Shows, per seat, a jiaBei or buJiaBei marker during the JIA_BEI game stat. gameStatChange shows
 * the panel and rebuilds every marker when that stat is current and hides it otherwise, while
 * onJiaBei updates one seat as each choice arrives. Data seat indices become display slots through
 * SeatUtils, relative to the local seat.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.utils;

namespace com.priravo.game.poker.ddz.ui
{
    public class JiaBeiUI : MonoBehaviour
    {
        /// <summary>
        /// Both arrays are indexed by display slot; buJiaBeiArr must be at least as long as
        /// jiaBeiArr, whose length also serves as the seat count.
        /// </summary>
        [SerializeField]private GameObject[] jiaBeiArr;
        [SerializeField]private GameObject[] buJiaBeiArr;

        public JiaBeiUI()
        {

        }

        // Use this for initialization
        void Start()
        {
            init();
            GameDdz.instance.onJiaBei += onJiaBei;
            GamePokerData.getCurrent().onGameStatChange += gameStatChange;
        }

        void OnDestroy()
        {
            GameDdz.instance.onJiaBei -= onJiaBei;
            GamePokerData.getCurrent().onGameStatChange -= gameStatChange;
        }

        private void gameStatChange(int actionIndex)
        {
            if (GamePokerData.getCurrent().getCurrentGameStat() == PokerDdzGameStat.JIA_BEI)
            {
                this.gameObject.SetActive(true);
                init();
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }

        private void onJiaBei(int seatIndex)
        {
            // maxIndex holds the local seat index, used as the reference seat for the mapping.
            int maxIndex = GameTable.instance.getMySeatIndex();
            int showIndex = SeatUtils.getDisplayIndexBySeatIndex(seatIndex, maxIndex, jiaBeiArr.Length);
            int index = GameDdz.instance.getJiaBei(seatIndex);
            // A negative value means the seat has not chosen; 0 shows the buJiaBei marker and any
            // other value the jiaBei marker.
            if (index >= 0)
            {
                jiaBeiArr[showIndex].SetActive(index != 0);
                buJiaBeiArr[showIndex].SetActive(index == 0);
            }
        }

        private void init()
        {
            int i = 0;
            int max = jiaBeiArr.Length;
            // Every marker is cleared first so seats with no recorded choice show nothing.
            for (; i < max; i++)
            {
                jiaBeiArr[i].SetActive(false);
                buJiaBeiArr[i].SetActive(false);
            }

            int jiabeistat = GameDdz.instance.getJiaBeiStat();
            // A negative jiaBei stat skips the rebuild, leaving all markers hidden.
            if (jiabeistat >= 0)
            {
                i = 0;
                int mySeatIndex = GameTable.instance.getMySeatIndex();
                for (; i < max; i++)
                {
                    int showIndex = SeatUtils.getDisplayIndexBySeatIndex(i, mySeatIndex, max);
                    int jiaber = GameDdz.instance.getJiaBei(i);
                    if (jiaber >= 0)
                    {
                        jiaBeiArr[showIndex].SetActive(jiaber != 0);
                        buJiaBeiArr[showIndex].SetActive(jiaber == 0);
                    }
                }
            }
        }
    }
}
