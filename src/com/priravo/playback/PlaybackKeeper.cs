/*
 * Shows a playback panel whenever a non-empty playback URL is set and destroys it when the URL is
 * cleared, listening from Start until OnDestroy. The panel is instantiated from the prefab once
 * and reused for later URLs.
 */
using com.priravo.playback;
using System;
using UnityEngine;

namespace com.priravo.playback
{
public class PlaybackKeeper : MonoBehaviour
{
    [SerializeField]
    private PlaybackPanel playbackPlayerPanelPref;

    private PlaybackPanel playerPanel;

    // Use this for initialization
    void Start()
    {
        PlaybackDataCenter.getInstance().onPlaybackUrlChange += playbackUrlChange;

    }

    private void OnDestroy()
    {
        PlaybackDataCenter.getInstance().onPlaybackUrlChange -= playbackUrlChange;
    }

    private void playbackUrlChange()
    {
        String pUrl = PlaybackDataCenter.getInstance().getPlaybackUrl();
        if (pUrl != null && !pUrl.Equals(String.Empty))
        {
            if (playerPanel == null)
            {
                playerPanel = Instantiate(playbackPlayerPanelPref);
            }

            playerPanel.load(pUrl);
        }
        else
        {
            if (playerPanel != null)
            {
                // Destroying the panel triggers its OnDestroy, which turns the playing flag off.
                Destroy(playerPanel.gameObject);
                playerPanel = null;
            }
        }
    }
}
}
