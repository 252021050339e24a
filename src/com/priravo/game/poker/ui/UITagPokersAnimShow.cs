/*
 * Animates cards marked with one tag. When TagPokersDataCenter reports a change for showTag, it
 * records the seat and loads that seat's cards for the tag into pokerList. If there are any, it
 * flies moveObject from startLocation to stayShowLocation and then to that seat's place on screen,
 * where it is hidden.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using DG.Tweening;
using com.priravo.utils;

namespace com.priravo.game.poker.ui
{
    /// <summary>
    /// 标记扑克区位置动画
    /// </summary>
    public class UITagPokersAnimShow : MonoBehaviour
    {
        [SerializeField]
        private int showTag;
        [SerializeField]
        private AbstractPokerList pokerList;
        [SerializeField]
        private int seatTotal = 4;
        /// <summary>
        /// Seat of the last matching change; it is 0 until one arrives, so the first draw in Start
        /// reads seat 0.
        /// </summary>
        private int seatIndex;
        [SerializeField]
        private RectTransform[] toSeatLocations;
        [SerializeField]
        private RectTransform startLocation;
        [SerializeField]
        private RectTransform stayShowLocation;
        [SerializeField]
        private float stayTime = 1;
        private Vector3 toPoint;
        [SerializeField]
        private RectTransform moveObject;

        void Start()
        {
            TagPokersDataCenter.instance.onTagPokersChange += new OnInt2Event(onSeatPokerChange);
            updatePokers();

        }

        void OnDestroy()
        {
            TagPokersDataCenter.instance.onTagPokersChange -= new OnInt2Event(onSeatPokerChange);
        }

        private void onSeatPokerChange(int seatIndex, int tag)
        {
            if (tag == this.showTag)
            {
                this.seatIndex = seatIndex;
                updatePokers();
            }
        }


        protected void updatePokers()
        {
            if (pokerList == null)
            {
                return;
            }
            var pokers = TagPokersDataCenter.instance.getSeatPokerByTag(seatIndex, this.showTag);
            pokerList.setPokers(pokers);
            if (pokers != null)
            {
                // The data seat is turned into a screen position relative to the local player, so
                // toSeatLocations needs an entry for each of the seatTotal positions.
                int displayIndex = SeatUtils.getDisplayIndexBySeatIndex(seatIndex, GameTable.instance.getMySeatIndex(), seatTotal);
                this.toPoint = toSeatLocations[displayIndex].localPosition;
                gameObject.SetActive(true);
                StartCoroutine(playAnim());
            }
        }

        IEnumerator playAnim()
        {
            moveObject.localScale = Vector3.one * 0.1f;
            // Local positions are copied without conversion, so startLocation, stayShowLocation
            // and the seat locations must share moveObject's parent space.
            moveObject.localPosition = startLocation.localPosition;
            moveObject.gameObject.SetActive(true);
            moveObject.DOScale(Vector3.one, 0.2f);
            moveObject.DOLocalMove(stayShowLocation.localPosition, 0.2f);
            // The stay starts together with the 0.2 s grow, so with stayTime 1 the cards leave at
            // 1 s and disappear at 1.3 s.
            yield return new WaitForSeconds(stayTime);
            moveObject.DOLocalMove(this.toPoint, 0.3f);
            moveObject.DOScale(Vector3.one * 0.1f, 0.3f);

            yield return new WaitForSeconds(0.3f);
            moveObject.gameObject.SetActive(false);
        }
    }
}
