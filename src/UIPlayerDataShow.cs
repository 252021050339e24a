/*
 * Mirrors one integer player-data entry on a tag switch and a Text. It registers on
 * GameDataCenter.playerData for its key and draws once in Start. Every add, change or remove
 * callback redraws from the current value.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.utils;
public class UIPlayerDataShow : MonoBehaviour, IDataCenterCallBack
{
	[SerializeField]
	private int settingKey;

	[SerializeField]
	private UIDisplayTagSwitch tagSwitch;

	[SerializeField]
	private Text text;
	private void Start()
	{
		GameDataCenter.playerData.addCallBack(this.settingKey, this);
		this.updateShow();
	}
	private void OnDestroy()
	{
		GameDataCenter.playerData.removeCallBack(this.settingKey, this);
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
			this.tagSwitch.showTag(GameDataCenter.playerData.getData(this.settingKey));
		}
		if (this.text != null)
		{
			// Concatenating onto an empty string turns the int into its decimal text.
			this.text.text = string.Empty + GameDataCenter.playerData.getData(this.settingKey);
		}
	}
}
