/*
 * Spawns fly-score effects on this seat when the fly-score data center adds data for it. Each
 * effect is a copy of a template placed under this seat and tracked in a dictionary until it
 * reports itself cleared. Removing data from the center destroys the first effect showing that
 * data. In removeOutTimeDataMode, a cleared effect whose message has expired also removes that
 * message from the center. Subscription is guarded by a flag, so init, enable, disable and clear
 * can call addEvent in any order without double handlers.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using com.priravo.utils;
using com.priravo.game.message;
using com.priravo.game;

namespace com.priravo.game.ui
{
	public class UISeatFlyScore : UIBaseSeat
	{
		[SerializeField]
		private bool removeOutTimeDataMode;
		
		[SerializeField]
		private AbstractGameFlyScoreEffect gameFlyShowObject;
		
		private bool addedEvent;
		
		/// <summary>
		/// Live effects this seat created, each with the remote time at which it was spawned.
		/// Entries are removed when the effect raises its clear event.
		/// </summary>
		private Dictionary<AbstractGameFlyScoreEffect, long> flyDics = new Dictionary<AbstractGameFlyScoreEffect, long>();


        protected override void onInit()
        {
            base.onInit();
            addEvent(true);
        }
        protected override void onClear()
        {
            base.onClear();
            addEvent(false);
        }
        /// <summary>
        /// Returns early when the state is unchanged, so a second add or remove does nothing.
        /// </summary>
        private void addEvent(bool add)
		{
			if (this.addedEvent == add)
			{
				return;
			}
			this.addedEvent = add;
			if (add)
			{
				GameFlyScoreDataCenter.instance.onSeatDataAdd += new OnInt2Event(this.onSeatDataChage);
                GameFlyScoreDataCenter.instance.onDataRemove += onDataRemove;
            }
			else
			{
				GameFlyScoreDataCenter.instance.onSeatDataAdd -= new OnInt2Event(this.onSeatDataChage);
                GameFlyScoreDataCenter.instance.onDataRemove -= onDataRemove;
            }
		}

		/// <summary>
		/// Together with OnDisable, this pauses spawning while the seat is inactive and resumes it
		/// when it is re-enabled.
		/// </summary>
		private void OnEnable()
		{
			this.addEvent(true);
		}
		
		private void OnDisable()
		{
			this.addEvent(false);
		}
		
		private void onSeatDataChage(int seatIndex, int id)
		{
			if (this.getSeatIndex() == seatIndex)
			{
				this.show(GameFlyScoreDataCenter.instance.getData(id));
			}
		}

        /// <summary>
        /// Stops after the first match, so only one effect per data ID is destroyed.
        /// </summary>
        private void onDataRemove(int id)
        {
            if (flyDics != null && flyDics.Count > 0)
            {
                foreach (KeyValuePair<AbstractGameFlyScoreEffect, long> kvp in flyDics)
                {
                    if (kvp.Key != null)
                    {
                        MsgGameFlyScore msg = kvp.Key.getMsg();
                        if (msg != null && msg.id == id)
                        {
                            try
                            {
                                UnityEngine.Object.Destroy(kvp.Key.gameObject);
                            }
                            catch (Exception e)
                            {
                                GLog.error(e.ToString());
                            }
                            break;
                        }
                    }
                }
            }
        }
		
		/// <summary>
		/// Removes the effect from tracking and detaches the handler before any data is removed.
		/// Any exception is logged, not thrown.
		/// </summary>
		private void onFlyClear(AbstractGameFlyScoreEffect fly)
		{
			try
			{
				this.flyDics.Remove(fly);
				fly.onClearEvent -= new AbstractGameFlyScoreEffect.FlyEvent(this.onFlyClear);
				if (this.removeOutTimeDataMode)
				{
					MsgGameFlyScore msg = fly.getMsg();
					// An endTime of -1 never expires. Otherwise, with endTime 1000 and remote time
					// 1200, the data is removed from the center, which fires onDataRemove for
					// every seat.
					if (msg != null && msg.endTime != -1L && msg.endTime <= RemoteTimer.getRemoteTime())
					{
						GameFlyScoreDataCenter.instance.removeData(msg.id);
					}
				}
			}
			catch (Exception e)
			{
				GLog.error(e.ToString());
			}
		}

		/// <summary>
		/// Checking this == null catches a destroyed Unity object, which compares equal to null.
		/// </summary>
		private void show(MsgGameFlyScore fly)
		{
			if (fly == null || this.gameFlyShowObject == null || this == null || this.gameObject == null)
			{
				return;
			}
			// Every call makes a new effect, so several fly scores on one seat can show at once.
			AbstractGameFlyScoreEffect gameFlyScoreEffect = UnityEngine.Object.Instantiate<AbstractGameFlyScoreEffect>(this.gameFlyShowObject);
			if (gameFlyScoreEffect != null)
			{
				// The effect is tracked and its clear handler attached before it flies, so a clear
				// raised while it flies is still seen.
				this.flyDics.Add(gameFlyScoreEffect, (long)RemoteTimer.getRemoteTime());
				gameFlyScoreEffect.onClearEvent += new AbstractGameFlyScoreEffect.FlyEvent(this.onFlyClear);
				try
				{
					gameFlyScoreEffect.gameObject.transform.SetParent(base.transform);
                    gameFlyScoreEffect.gameObject.transform.localScale = Vector3.one;
                    gameFlyScoreEffect.gameObject.transform.localPosition = Vector3.zero;
                    gameFlyScoreEffect.fly(fly);
                }
				catch (Exception e)
				{
					UnityEngine.Object.Destroy(gameFlyScoreEffect);
					GLog.error(e);
				}
			}
		}
	}
}
