/*
 * Turns one game setting into the animation mode of a poker list. It registers on
 * GameDataCenter.gameSetting, applies the value once in Start, and re-applies it on every
 * callback.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game.message;
using com.priravo.game.poker;
using com.priravo.utils;
public class UIPokerListAnimByGameSetting : MonoBehaviour, IDataCenterCallBack
{
	public int tag;

	[SerializeField]
	private int settingKey;

	[SerializeField]
	private PokerListAnim pokerList;
	private void Start()
	{
		GameDataCenter.gameSetting.addCallBack(this.settingKey, this);
		this.updateShow();
	}
	private void OnDestroy()
	{
		GameDataCenter.gameSetting.removeCallBack(this.settingKey, this);
	}
	public void onDataChange(int id)
	{
		this.updateShow();
	}
	public void onDataRemove(int id)
	{
		this.updateShow();
	}
	public void onDataAdd(int id)
	{
		this.updateShow();
	}
	private void updateShow()
	{
		// tag is refreshed even when no poker list is assigned, so other code reading it still
		// sees the setting.
		this.tag = GameDataCenter.gameSetting.getData(this.settingKey);
		if (this.pokerList != null)
		{
			// Only a value of exactly 1 turns animation on; 0, 2 or any other value turns it off.
			if (this.tag == 1)
			{
				this.pokerList.animMode = true;
			}
			else
			{
				this.pokerList.animMode = false;
			}
		}
	}
}
