/*
 * Animated variant of the tagged-card seat. New cards appear at a start point at one tenth of full
 * size, then fly and scale up to a stay point and play a card sound. Clearing shrinks them toward
 * a hide point, and the list is emptied only after the tween finishes. Only one show or hide
 * coroutine runs at a time. With onlyMode, a change to another seat's cards hides this seat's
 * cards.
 */
using UnityEngine;
using System.Collections;
using com.priravo.game.poker.core;
using com.priravo.game.poker;
using com.priravo.game.ui.sound;
using DG.Tweening;

namespace com.priravo.game.poker.ui{

	public class UITagPokersSeatAmin : UITagPokersSeat {
		[SerializeField]
		private bool onlyMode = true;
		[SerializeField]
		private bool playSoundOnShowStay = true;

		[SerializeField]
		private RectTransform startLocation ;
		[SerializeField]
		private RectTransform stayShowLocation ;
		[SerializeField]
		private RectTransform hideLocation ;
		[SerializeField]
		private RectTransform moveObject ;

		[SerializeField]
		private RectTransform rectTransform;
		[SerializeField]
		private float flySpeed = 0.3f;

		private short[] pokers;

		private Coroutine coroutine;

		private Vector3 toPoint;



		/// <summary>
		/// The movable transform and the reference parent are resolved before base.onInit, because
		/// that call loads the cards and may start the show coroutine, which uses both.
		/// </summary>
		protected override void onInit (){
			if (moveObject == null) {
				moveObject = GetComponent<RectTransform>();
			}
			if (rectTransform == null) {
				rectTransform = transform.parent.gameObject.GetComponent<RectTransform>();
			}
			base.onInit ();
		}

		/// <summary>
		/// The object is activated first, since a coroutine can only start on an active object. Any
		/// pending show or hide is stopped so two animations never fight over moveObject.
		/// </summary>
		protected override void updatePokers (short[] pokers){
			this.pokers = pokers;
			gameObject.SetActive (true);
			if (coroutine != null) {
				StopCoroutine (coroutine);
			}
			// Non-null cards go to the list right away and then animate in; null starts the hide
			// animation, and the list is cleared at its end.
			if (pokers != null) {
				base.updatePokers (pokers);
				coroutine = StartCoroutine (toShow ());
			} else if (isActiveAndEnabled) {
				coroutine = StartCoroutine (toHide ());
			}
		}

		protected override void onOtherPokersChange (){
			// This seat hides whenever another seat receives cards under the same tag, so at most
			// one such seat shows cards at a time.
			if (onlyMode) {
				updatePokers (null);
			}
		}

		IEnumerator toShow() {
			if(rectTransform == null){
				yield return new WaitForSeconds(flySpeed);
			}
			// Each anchor's origin is converted to world space and then into rectTransform's local
			// space, giving a localPosition usable for moveObject.
			Vector3 wp = startLocation.TransformPoint (Vector3.zero);
			Vector3 startDragLocation = rectTransform.InverseTransformPoint(wp);
			GLog.log ("wp:" + wp+"  startDragLocation:"+startDragLocation);
			moveObject .localScale = Vector3.one * 0.1f;
			moveObject .localPosition = startDragLocation;
			moveObject.gameObject.SetActive (true);

			wp = stayShowLocation .TransformPoint (Vector3.zero);

			Vector3 stayVec = rectTransform.InverseTransformPoint(wp);

			// Both tweens run for flySpeed seconds, for example 0.3, growing from scale 0.1 to 1
			// while moving to the stay point.
			moveObject.DOScale(Vector3.one , flySpeed);
			moveObject.DOLocalMove(stayVec ,flySpeed);

			if(pokers != null && pokers.Length > 0){
				// The sound is chosen from the seat and the first card only.
				PokerChuPaiSoundPlayer.playPokerSound(getSeatIndex() , pokers[0]);
			}
			// The coroutine handle is cleared right away because the tweens run on their own after
			// being started.
			coroutine = null;
		}

		IEnumerator toHide(){
			if(rectTransform == null){
				yield return new WaitForSeconds(0.1f);
			}
			Vector3 wp = hideLocation .TransformPoint (Vector3.zero);
			Vector3 hideVec = rectTransform.InverseTransformPoint(wp);

			moveObject.DOScale(Vector3.one * 0.001f, flySpeed);
			moveObject.DOLocalMove(hideVec ,flySpeed);

			// Waiting out the tween keeps the cards visible while they shrink; the list is then
			// set from the pokers field, which the hide path had set to null.
			yield return new WaitForSeconds(flySpeed);

			coroutine = null;
			base.updatePokers(pokers); 
		}

	}
}
