/*
 * Swaps the seats' poker lists for playback lists whenever PlaybackDataCenter reports that
 * playback is on. It also shows tag 1 on tagSwitch during playback and tag 0 otherwise. It listens
 * from Start, runs once immediately to match the current state, and unsubscribes in OnDestroy.
 */
using UnityEngine;
using com.priravo.game.poker;
using com.priravo.game.poker.ui;

namespace com.priravo.playback
{
	public class PlaybackPokerListSwitcher : MonoBehaviour {
		
		[SerializeField]
		private UIPokerSeat[] seats;
		
		[SerializeField]
		private AbstractPokerList[] playbackPokerLists;
		
		[SerializeField]
		private UIDisplayTagSwitch tagSwitch;
		
		
		// Use this for initialization
		void Start () {
			if (tagSwitch == null)
			{
				tagSwitch = GetComponent<UIDisplayTagSwitch>();
			}
			PlaybackDataCenter.getInstance().onPlaybackStatChange += onPlaybackStatChange;
			onPlaybackStatChange();
		}

        void OnDestroy()
        {
            PlaybackDataCenter.getInstance().onPlaybackStatChange -= onPlaybackStatChange;
        }

        private void onPlaybackStatChange()
        {
            switchPlaybackMode(PlaybackDataCenter.getInstance().getIsPlaybacking());
            if (tagSwitch != null)
            {
                tagSwitch.showTag(PlaybackDataCenter.getInstance().getIsPlaybacking() ? 1 : 0);
            }
        }
        
        /// <summary>
        /// Seats and playback lists are paired by index, and seats beyond the end of
        /// playbackPokerLists are skipped. Only the playback=true case changes anything; leaving
        /// playback does not restore the earlier lists.
        /// </summary>
        private void switchPlaybackMode(bool playback)
        {
            if (playback && seats != null)
            {
                for (int index = 0, length = seats.Length; index < length; index++)
                {
                    if (playbackPokerLists!=null && playbackPokerLists.Length > index && playbackPokerLists[index] != null)
                    {
                        if (seats[index] != null)
                        {
                            // Stays null when the seat had no list, so setPokers receives null. On
                            // a repeat call the seat already holds the playback list, which is
                            // hidden, given its own cards back and shown again.
                            short[] ps = null;
                            if (seats[index].pokerList != null)
                            {
                                ps = seats[index].pokerList.getPokers();
                                seats[index].pokerList.gameObject.SetActive(false);
                            }
                            seats[index].pokerList = playbackPokerLists[index];
                            seats[index].pokerList.setPokers(ps);
                            playbackPokerLists[index].gameObject.SetActive(true);
                        }
                    }
                }
            }
        }
	}
}
