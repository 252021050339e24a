/*
 * Panel showing each seat's last play, opened and closed by openClose. It redraws when enabled,
 * and while visible whenever the current GamePokerData raises onNewRoundChuPai with round index 0.
 * The handler is attached in Start and removed in OnDestroy on the same stored data object.
 */
namespace com.priravo.game.poker.ui
{
	using com.priravo.utils;
	using UnityEngine;
	using com.priravo.game.poker.message;

	public class LastRoundChuPai : MonoBehaviour
	{
		[SerializeField]
		private PokerList[] seatPokerList;
		[SerializeField]
		private UnityEngine.UI.Image[] seatPassList;
		private GamePokerData current;

		void Start()
		{
			current = GamePokerData.getCurrent();
			if (current != null)
			{
				current.onNewRoundChuPai += onNewRoundChuPai;
			}
		}

		void OnDestroy()
		{
			if (current != null)
			{
				current.onNewRoundChuPai -= onNewRoundChuPai;
			}
		}

		void OnEnable()
		{
			updateShow();
		}

		public void openClose()
		{
			this.gameObject.SetActive(!this.gameObject.activeSelf);
		}

		private void onNewRoundChuPai()
		{
			// A hidden panel skips the refresh and catches up in OnEnable when opened again.
			if (this.gameObject.activeSelf && GamePokerData.getCurrent().getRoundIndex() == 0)
			{
				updateShow();
			}
		}

		private void updateShow()
		{
			if (this.gameObject.activeSelf)
			{
				int totalSeat = GamePokerData.getCurrent().getSeatTotal();
				for (int i = 0; i < totalSeat; i++)
				{
					// Seats are mapped to display slots for three seats around the local player;
					// both serialized arrays are indexed by that slot.
					int startDisplayIndex = SeatUtils.getDisplayIndexBySeatIndex(i, GameTable.instance.getMySeatIndex(), 3);
					MsgPokerChuPai chupai = GamePokerData.getCurrent().getLastChuPaiBySeatIndex(i);
					if (chupai != null)
					{
						// Type 0 shows the pass image. A seat with no recorded play hides both the
						// image and the cards.
						if (chupai.pokerType == 0)
						{
							seatPassList[startDisplayIndex].gameObject.SetActive(true);
							seatPokerList[startDisplayIndex].gameObject.SetActive(false);
						}
						else
						{
							seatPassList[startDisplayIndex].gameObject.SetActive(false);
							seatPokerList[startDisplayIndex].gameObject.SetActive(true);
							seatPokerList[startDisplayIndex].setPokers(chupai.getPokers());
						}
					}
					else
					{
						seatPassList[startDisplayIndex].gameObject.SetActive(false);
						seatPokerList[startDisplayIndex].gameObject.SetActive(false);
					}
				}
			}
		}
	}
}
