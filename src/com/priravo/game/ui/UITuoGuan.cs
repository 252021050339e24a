/*
 * Shows the cancel-auto-play button while the local seat is in auto mode and lets the player turn
 * auto mode off. It caches GamePokerData.getCurrent() at Start, listens for that object's game
 * state changes, and sends MsgGameAutoMode(false) on cancel.
 */
using com.priravo.game.message;
using com.priravo.game.poker;
using com.priravo.game.poker.message;
using com.priravo.net;
using UnityEngine;

namespace com.priravo.game.ui
{
	//托管
	public class UITuoGuan:MonoBehaviour
	{
			[SerializeField]
			GameObject canelAIButton;
			/// <summary>
			/// Cached so that OnDestroy unsubscribes from the same object Start subscribed to; a
			/// null value leaves the button untouched.
			/// </summary>
			GamePokerData current;

			void Start ()
			{
					current=GamePokerData.getCurrent();

					checkSetEvent(true);

					updateAutoMode ();
			}

			void OnDestroy ()
			{
					checkSetEvent(false);
			}

			void checkSetEvent (bool addEvent)
			{
					if (addEvent) {
						if(current!=null)
						{
							current.onGameStatChange+=onGameStatChange;
						}
					} else {
						if(current!=null)
						{
							current.onGameStatChange-=onGameStatChange;
						}
					}
			}

			private void onGameStatChange (int actionSeatIndex)
			{
					updateAutoMode ();
			}

			void updateAutoMode ()
			{
					if (current != null && canelAIButton != null) {
							canelAIButton.SetActive (current.getAutoMode (GameTable.instance.getMySeatIndex ()));
					}
			}

			public void cancelAI ()
			{
					MsgGameAutoMode msg = new MsgGameAutoMode (false);
					// The button hides only when a later state change reports auto mode off.
					GameSocket.instance.send (msg);
			}
	}
}
