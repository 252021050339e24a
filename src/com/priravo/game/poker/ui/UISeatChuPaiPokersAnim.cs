/*
 * Animates the played-cards display of UISeatChuPaiPokers. New cards are drawn at once and flown
 * from startLocation to stayShowLocation, growing from 0.1 to full scale, then shrunk away after
 * stayTime unless stayShowMode is set. A clear flies the display to hideLocation and empties the
 * list only when that move ends. Each update first stops the previous animation coroutine.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.priravo.game.poker.message;
using System.Collections;
using DG.Tweening;

namespace com.priravo.game.poker.ui
{
    /// <summary>
    /// 显示出牌
    /// </summary>
    public class UISeatChuPaiPokersAnim : UISeatChuPaiPokers
    {
        [SerializeField]
        private RectTransform startLocation;
        [SerializeField]
        private RectTransform stayShowLocation;
        [SerializeField]
        private RectTransform hideLocation;
        [SerializeField]
        private RectTransform moveObject;
        [SerializeField]
        private RectTransform rectTransform;
        [SerializeField]
        private bool stayShowMode;
        [SerializeField]
        private float flySpeed = 0.1f;
        [SerializeField]
        private float stayTime = 1;
        [SerializeField]
        private float hideSpeed = 0.1f;
        /// <summary>
        /// Cards from the latest update; toHide reads this field at its end to clear the list.
        /// </summary>
        private short[] pokers;
        private Coroutine coroutine;

        private Vector3 toPoint;

        protected override void onInit()
        {

            // Defaults are filled before base.onInit, because base.onInit draws the last play
            // through updatePokers, which starts coroutines that use these transforms.
            if (moveObject == null)
            {
                moveObject = this.GetComponent<RectTransform>();
            }
            if (rectTransform == null)
            {
                // By default rectTransform is this object's parent, whose space the default
                // moveObject's localPosition is measured in.
                rectTransform = this.transform.parent.gameObject.GetComponent<RectTransform>();
            }
            base.onInit();



        }

        protected override void updatePokers(short[] pokers)
        {
            // Unity's equality reports a destroyed component as null, so data events arriving
            // after destruction are ignored.
            if (this == null)
            {
                return;
            }

            this.pokers = pokers;
            if (coroutine != null)
            {
                // Stopping the running coroutine keeps a pending hide from clearing cards that
                // have just arrived.
                StopCoroutine(coroutine);
            }
            try
            {


                if (pokers != null)
                {
                    base.updatePokers(pokers);

                    // StartCoroutine needs an active GameObject, so an inactive object gets the
                    // cards without animation.
                    if (gameObject != null && gameObject.activeInHierarchy)
                    {
                        coroutine = StartCoroutine(toShow());
                    }
                }
                else
                {
                    if (gameObject != null && gameObject.activeInHierarchy)
                    {
                        coroutine = StartCoroutine(toHide());
                    }
                }
            }
            catch (Exception ee)
            {
                GLog.error(ee);
            }
        }

        IEnumerator toShow()
        {
            if (rectTransform == null)
            {
                yield return new WaitForSeconds(0.1f);
            }

            // DOKill stops tweens still running on moveObject so the new ones do not compete with
            // them.
            moveObject.DOKill();

            var wp = startLocation.TransformPoint(Vector3.zero);
            // Positions are converted through world space into rectTransform's local space before
            // being applied as localPosition.
            var startDragLocation = rectTransform.InverseTransformPoint(wp);
            


            GLog.log("wp:" + wp + "  startDragLocation:" + startDragLocation);
            moveObject.localScale = Vector3.one * 0.1f;
            moveObject.localPosition = startDragLocation;
            moveObject.gameObject.SetActive(true);
            wp = stayShowLocation.TransformPoint(Vector3.zero);
            var stayVec = rectTransform.InverseTransformPoint(wp);
            moveObject.DOScale(Vector3.one, flySpeed);
            moveObject.DOLocalMove(stayVec, flySpeed);
            if (!stayShowMode)
            {
                // The wait starts together with the fly tween: with flySpeed 0.1, stayTime 1 and
                // hideSpeed 0.1, the cards arrive at 0.1 s, start shrinking at 1 s and are gone at
                // 1.1 s.
                yield return new WaitForSeconds(stayTime);
                moveObject.DOScale(Vector3.zero, hideSpeed);
                yield return new WaitForSeconds(hideSpeed);
            }
            coroutine = null;
        }

        IEnumerator toHide()
        {
            if (rectTransform == null)
            {
                yield return new WaitForSeconds(0.1f);
            }
            moveObject.DOKill();

            var wp = hideLocation.TransformPoint(Vector3.zero);
            var hideVec = rectTransform.InverseTransformPoint(wp);

            moveObject.DOScale(Vector3.one * 0.001f, flySpeed);
            moveObject.DOLocalMove(hideVec, flySpeed);
            yield return new WaitForSeconds(flySpeed);

            coroutine = null;
            // Runs after the move, so the list empties only once the cards are out of view.
            base.updatePokers(pokers);
        }
    }
}
