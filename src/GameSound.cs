/*
 * Exposes the assigned audio clips through named play methods. Background tracks are switched by
 * stopping the current one first, and effects go through SoundPlayer's UI sound call.
 */
using UnityEngine;

public class GameSound : MonoBehaviour
{
	[SerializeField]
	private AudioClip shot;
	[SerializeField]
	private AudioClip powershot;
	[SerializeField]
	private AudioClip GoldCoin;
	[SerializeField]
	private AudioClip SliveCoin;
	[SerializeField]
	private AudioClip bingo;
	[SerializeField]
	private AudioClip switchCannon;
	[SerializeField]
	private AudioClip exchangeGold;
	[SerializeField]
	private AudioClip[] fish_voices;
	[SerializeField]
	private AudioClip bgMusic;
	[SerializeField]
	private AudioClip waveMusic;
	public void playBGM ()
	{
		// Each background switch stops the current track before starting bgMusic; playWave does
		// the same with waveMusic.
		SoundPlayer.getInstance().stopBGSound();
		SoundPlayer.getInstance().playBGSound(bgMusic);
	}
	public void playWave ()
	{
		SoundPlayer.getInstance().stopBGSound();
		SoundPlayer.getInstance().playBGSound(waveMusic);
	}
	public void playShot ()
	{

		SoundPlayer.getInstance().playUISound(shot);
	}
	public void playPowerShot ()
	{
		SoundPlayer.getInstance().playUISound(powershot);
	}
	public void playCoin (bool gold)
	{
		if (gold) {
			SoundPlayer.getInstance().playUISound(GoldCoin);
		} else {
			SoundPlayer.getInstance().playUISound(SliveCoin);
		}
	}
	public void playVoice (int indx)
	{
		// An index at or beyond the clip count plays nothing; getVoiceMax returns that count for
		// callers picking a voice.
		if (fish_voices.Length > indx) {
			SoundPlayer.getInstance().playUISound(fish_voices[indx]);
		}
	}
	public void playBingo ()
	{
		SoundPlayer.getInstance().playUISound(bingo);
	}
	public void playSwitchCannon ()
	{
		SoundPlayer.getInstance().playUISound(switchCannon);
	}
	public void playExchangeGold ()
	{
		SoundPlayer.getInstance().playUISound(exchangeGold);
	}
	public int getVoiceMax ()
	{
		return fish_voices.Length;
	}
}
