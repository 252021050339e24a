/*
 * Fills the web root box from GameConfig on start, and on play hands PlaybackDataCenter a URL
 * joined from web root, record directory and path.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game;
using com.priravo.playback;

public class TestPlayBackPanel : MonoBehaviour
{

	[SerializeField]
	private InputField webRoot;
	[SerializeField]
	private InputField path;

	// Use this for initialization
	void Start()
	{
		if (webRoot != null)
		{
			webRoot.text = GameConfig.WEB_ROOT;
		}
	}

	public void play()
	{
		PlaybackDataCenter.getInstance().setPlaybackUrl(webRoot.text + GameConfig.PLAYBACK_RECORD_DIR + path.text);
	}
}
