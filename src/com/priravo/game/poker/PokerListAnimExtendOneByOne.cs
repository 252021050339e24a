/*
 * Reveals the cards of a dealt hand one at a time. As each cell is positioned it is hidden and
 * queued (only code-0 cells while onlyCloseCode is set); once the hand is set, a coroutine chain
 * shows the first queued cell every spaceTime seconds with showSound until the queue is empty. A
 * new hand or a clear empties the queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.priravo.game.poker
{

    /**
     * 发牌动画扩展一张一张出现;
     * */
    public class PokerListAnimExtendOneByOne : AbstractPokerListAnimExtend
    {

        [SerializeField]
        float
        spaceTime = 0.2f;

        [SerializeField]
        bool
        onlyCloseCode = true;

        [SerializeField]
        AudioClip
        showSound;

        /// <summary>
        /// Cells waiting to be shown, in the order they were positioned.
        /// </summary>
        ArrayList
        cellList = new ArrayList();

        Coroutine
        runCore;

        void OnEnable()
        {
            checkRun();
        }

        void setCellShow(AbstractPokerCell cell, bool show) 
        {
            if (cell != null && cell.gameObject != null) 
            {
                cell.gameObject.SetActive(show);
            }
        }

        public override void onSetPokersBefore(short[] pokers, short[] oldPokers)
        {
            cellList.Clear();
        }

        public override void onSetPokersLater(short[] pokers)
        {
            checkRun();
        }

        /// <summary>
        /// Stops any running chain before starting a new one, so only one reveals cards at a time;
        /// nothing starts while inactive, and OnEnable resumes it.
        /// </summary>
        void checkRun()
        {
            if (runCore != null)
            {
                StopCoroutine(runCore);
                runCore = null;
            }
            if (gameObject != null && gameObject.activeInHierarchy)
            {
                runCore = StartCoroutine(run());
            }
        }

        /// <summary>
        /// Each step waits spaceTime, shows one cell and calls checkRun for the next, so three
        /// queued cells with spaceTime 0.2 appear at about 0.2, 0.4 and 0.6 seconds; an empty queue
        /// ends the chain.
        /// </summary>
        IEnumerator run()
        {
            runCore = null;
            yield return new WaitForSeconds(spaceTime);
            try
            {
                if (cellList != null && cellList.Count > 0) 
                {
                    AbstractPokerCell cell = (AbstractPokerCell)cellList[0];
                    cellList.RemoveAt(0);
                    if (cell != null) 
                    {
                        cell.gameObject.SetActive(true);
                        if (showSound != null)
                        {
                            SoundPlayer.getInstance().playUISound(showSound);
                        }
                    }
                    checkRun();
                }
            }
            catch (Exception ex)
            {
                GLog.error(ex);
            }
        }

        public override void onSetCellLocation(AbstractPokerCell cell, RectTransform rt, bool foceFly)
        {
            if (cell != null) 
            {
                if (!onlyCloseCode || cell.getPokerCode() == 0)
                {
                    cellList.Add(cell);
                    setCellShow(cell,false);
                }
            }
        }

        public override void onClear()
        {
            cellList.Clear();
        }


    }
}
