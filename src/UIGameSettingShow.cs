/*
 * Mirrors one integer game setting on whichever display widgets are assigned. Start registers this
 * component as a callback on that setting key in GameDataCenter.gameSetting and then draws once,
 * so the widgets are correct before any change arrives. Every add, change or remove callback
 * re-reads the current value and redraws. OnDestroy unregisters the callback for the same key.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.utils;
public class UIGameSettingShow : MonoBehaviour, IDataCenterCallBack
{
	[SerializeField]
	private int settingKey;

	[SerializeField]
	private UIDisplayTagSwitch tagSwitch;

	[SerializeField]
	private Text text;

	[SerializeField]
	private ImageString imageText;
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
		if (this.tagSwitch != null)
		{
			this.tagSwitch.showTag(GameDataCenter.gameSetting.getData(this.settingKey));
		}
		if (this.text != null)
		{
			// The int is turned into text by concatenation, so a setting of 3 shows as "3" on both
			// the Text and the ImageString.
			this.text.text = string.Empty + GameDataCenter.gameSetting.getData(this.settingKey);
		}
		if (this.imageText != null)
		{
			this.imageText.setValue(string.Empty + GameDataCenter.gameSetting.getData(this.settingKey));
		}
	}
}
