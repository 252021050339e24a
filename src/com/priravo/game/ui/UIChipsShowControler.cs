/*
 * Animates chip items on the table from GameChipsShowDataCenter messages. Each message becomes a
 * pooled item named by its ID under the container, so later changes move the same item and a
 * removal finds it again. Items in fly mode start at the sender's seat and tween to a target seat
 * or a seeded random spot with sounds, going back to the pool on arrival unless the message says
 * stay; other items are placed at the target directly.
 */
using UnityEngine;
using com.priravo.game.message;
using DG.Tweening;
using com.priravo.uicomp;
using System;
using com.priravo.game.poker.message;
using com.priravo.utils;

namespace com.priravo.game.ui
{
	public class UIChipsShowControler : MonoBehaviour
    {
		[SerializeField]
		private RectTransform container;
		[SerializeField]
		private InstancePool pool;
		[SerializeField]
		private Transform[] seatLoc;

		[SerializeField]
		private AudioClip downSound;
		[SerializeField]
		private AudioClip upSound;
		[SerializeField]
		private AudioClip flySound;

		[SerializeField]
		private float flyTime = 0.2f;
		[SerializeField]
		private float flyTimeRang = 0.2f;

	
		void Start ()
		{
			GameChipsShowDataCenter.instance.onDataChange += onDataChange;
			GameChipsShowDataCenter.instance.onDataRemove += onDataRemove;
			// Messages present before this controller started are shown at once so the table
			// matches the data.
			MsgGameChipsShow []msgs = GameChipsShowDataCenter.instance.getArray ();
			if (msgs != null && msgs.Length > 0) {
				for (int i = 0, len = msgs.Length; i < len; i++) {
					show(msgs[i]);
				}
			}
		}
		void OnDestroy ()
		{
			GameChipsShowDataCenter.instance.onDataChange -= onDataChange;
			GameChipsShowDataCenter.instance.onDataRemove -= onDataRemove;
		}



		private void onDataChange (int id)
		{
			MsgGameChipsShow msg = GameChipsShowDataCenter.instance.getData (id);
			show (msg);
		}

		private void onDataRemove (int id)
		{
			try {
				string name = id.ToString ();
				Transform prevItem = null;
                if (null != (prevItem = container.Find(name)))
                {
                    InstancePoolChild child = prevItem.GetComponent<InstancePoolChild>();
                    // Killing the tween first keeps its completion callback from running after the
                    // item was reused.
                    prevItem.DOKill();
                    if (child != null)
                    {
                        child.backPool();
                    }
                    else
                    {
                        prevItem.SetParent(null);
                        Destroy(prevItem.gameObject);
                    }
                }
			} catch (Exception e) {
                // Errors are only logged, so a failed removal does not reach the caller.
                GLog.error(e);
            }

		}

		private void show (MsgGameChipsShow msg)
		{
			if (msg != null) {
				string name = msg.id.ToString ();
				Transform target = container.FindChild (name);
				InstancePoolChild child = null;
				if (target == null) {
					child = pool.getInstance ();
					child.transform.SetParent (container);
					child.reset ();
					AbstractListItem item = (AbstractListItem)child;
					if(item != null){
						item.setData(msg.score);
					}
					// This name is what later changes and removals look the item up by.
					child.name = name;
					if (msg.flyMode) {
						Vector3 fromPos = getFromLoc (msg);
						// Only a new item jumps to the sender's seat; an existing one flies on
						// from where it is.
						child.transform.localPosition = fromPos;
					} 
				} else {
					child = target.GetComponent<InstancePoolChild> ();
				}

				if (child == null) {
					return;
				}
				Vector3 toPos = getToLoc (msg);
				if (msg.flyMode) {

					child.transform.DOKill();
					// Seeding with randSeed makes the duration repeatable: flyTime 0.2,
					// flyTimeRang 0.2 and a draw of 0.5 give 0.3 seconds. getToLoc uses the same
					// seed, so its x fraction equals this draw.
					System.Random rand = new System.Random(msg.randSeed);
					float chipFlyTime = flyTime + (float)rand.NextDouble() * flyTimeRang;
					child.transform.DOLocalMove (toPos, chipFlyTime).onComplete = () => {
						// Items marked stay remain at the target with the down sound; others play
						// the up sound and return to the pool.
						if(msg.stay){
							if(downSound != null){
								SoundPlayer.getInstance().playUISound(downSound);
							}
						}else{
							if(upSound != null){
								SoundPlayer.getInstance().playUISound(upSound);
							}
							child.backPool();
						}
					};
					if(flySound != null){
						SoundPlayer.getInstance().playUISound(flySound);
					}
				} else {
					child.transform.localPosition = toPos;
				}
			}
		}

		private Vector3 getFromLoc(MsgGameChipsShow msg){
			if(msg != null && msg.seatIndex > -1 && seatLoc.Length > msg.seatIndex){
                // A seat of -1 or one outside seatLoc starts the chip at the container's origin.
                int displayIndex = priravo.utils.SeatUtils.getDisplayIndexBySeatIndex(msg.seatIndex, GameTable.instance.getMySeatIndex(), seatLoc.Length);
                return seatLoc[displayIndex].localPosition;
			}
			return Vector3.zero;
		}
		private Vector3 getToLoc(MsgGameChipsShow msg){
			if(msg != null ){
				// Target seats map to display positions like the source seat; -1 scatters the chip
				// inside the container, and any other value or a seat past seatLoc gives the
				// origin.
				if(msg.toSeatIndex > -1){
					if(seatLoc.Length > msg.toSeatIndex){
                        int displayIndex = priravo.utils.SeatUtils.getDisplayIndexBySeatIndex(msg.toSeatIndex, GameTable.instance.getMySeatIndex(), seatLoc.Length);
                        return seatLoc[displayIndex].localPosition;
					}
				}else if(msg.toSeatIndex == -1){
					System.Random rand = new System.Random(msg.randSeed);
					// Coordinates run from 0 to the container's width and height, measured from
					// its local origin.
					Vector3 pos = new Vector3(((float)rand.NextDouble()) * container.rect.width, ((float)rand.NextDouble()) * container.rect.height, 0);
					return pos;
				}
			}
			return Vector3.zero;
		}

	}

}
