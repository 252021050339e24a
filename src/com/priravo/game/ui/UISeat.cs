/*
 * Shows one table seat: who sits there, whether they are ready, and seat-bound children. On top of
 * the base seat handling it also listens for table game-state changes, which refresh only the
 * ready marker and children. A full table update sets the seat's user ID, turns the seat on or
 * off, and then runs the same ready and child refresh. Unusable or empty seats are hidden unless
 * showEmptySeatMode keeps them visible.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using com.priravo.utils;

namespace com.priravo.game.ui
{
	public class UISeat : UIBaseSeat
	{
		[SerializeField]
		private UserInfo userInfo;

		[SerializeField]
		private GameObject readyStat;

		[SerializeField]
		private bool showEmptySeatMode;

		[SerializeField]
		protected UIGameSeatStataticsItem stataticsItem;
		[SerializeField]
		protected UIBaseSeat[] childrenSeatGruop;

        protected override void onInit()
        {
            base.onInit();
        }

        protected override void onClear()
        {
            base.onClear();
        }

		/// <summary>
		/// The table-state handler is attached and removed in step with the base events, so it
		/// lives only as long as they do.
		/// </summary>
		protected override void checkSetEvent(bool addEvent)
		{
			base.checkSetEvent(addEvent);
			if (addEvent)
			{
				GameTable.instance.onTableGameStatChange += new GameTable.OnEvent(this.onGameStatChange);
			}
			else
			{
				GameTable.instance.onTableGameStatChange -= new GameTable.OnEvent(this.onGameStatChange);
			}
		}

        /// <summary>
        /// An unusable seat always loses its user, and disappears unless empty seats are kept
        /// shown.
        /// </summary>
        protected override void onUseAbleChange(bool useAble)
        {
            base.onUseAbleChange(useAble);
            if (!useAble)
            {
                if (this.userInfo != null)
                {
                    this.userInfo.setUserID(0);
                }
                if (!this.showEmptySeatMode)
                {
                    base.gameObject.SetActive(false);
                }
            }
        }
        private void onGameStatChange()
        {
            updateReadyStat(getSeatIndex());
        }

        /// <summary>
        /// A negative index is taken as no seat, and nothing is changed.
        /// </summary>
        private void updateReadyStat(int seatIndex)
        {
            if (seatIndex < 0)
            {
                return;
            }
            if (this.readyStat != null)
            {
                int num = 0;
                if (GameTable.instance.getTableGameStat() != null)
                {
                    num = GameTable.instance.getTableGameStat().getUIStats();
                }
                // The marker needs bit 8 in the UI stats and a ready seat. For example, stats 12
                // (8 | 4) with a ready seat show it, but stats 4 hide it. With no table state, num
                // stays 0 and the marker is hidden.
                this.readyStat.SetActive((num & 8) == 8 && GameTable.instance.isReady(seatIndex));
            }
            if (this.stataticsItem != null)
            {
                this.stataticsItem.setSeatIndex(seatIndex);
            }
            if (this.childrenSeatGruop != null)
            {
                // Any exception, such as a null child, is logged and stops the loop, so later
                // children keep their old index.
                try
                {
                    for (int i = 0, j = this.childrenSeatGruop.Length; i < j; i++)
                    {
                        this.childrenSeatGruop[i].setSeatIndex(seatIndex);
                    }
                }
                catch (Exception e)
                {
                    GLog.error(e);
                }
            }
        }

        protected override void updateShow(com.priravo.room.message.MsgTableInfo tableInfo, int seatIndex)
        {
            base.updateShow(tableInfo, seatIndex);
            if (testMode) GLog.log(seatIndex + " >>>> " + useAble);
            if (!useAble)
            {
                base.gameObject.SetActive(false);
                return;
            }
            // Without a seat total the seat keeps its current user and visibility.
            if (seatTotal <= 0)
            {
                return;
            }
            int num = 0;
            // An index outside seatArray counts as an empty seat, giving user ID 0.
            if (tableInfo.seatArray != null && tableInfo.seatArray.Length > seatIndex && seatIndex > -1)
            {
                num = tableInfo.seatArray[seatIndex];
            }
            if (this.userInfo != null)
            {
                this.userInfo.setUserID(num);
            }
            // User ID 0 means empty: it hides the seat, or with showEmptySeatMode leaves its
            // active state unchanged. Any other ID always activates it.
            if (num == 0)
            {
                if (!this.showEmptySeatMode)
                {
                    base.gameObject.SetActive(false);
                }
            }
            else
            {
                base.gameObject.SetActive(true);
            }
            this.updateReadyStat(seatIndex);
        }
    }
}
