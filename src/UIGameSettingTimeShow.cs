/*
 * Drives a TimeCount from one long-valued game setting, used as an end time point. It registers on
 * GameDataCenter.gameSettingLong for its key, refreshes once in Start, and refreshes again on
 * every add, change or remove callback.
 */
using com.priravo.utils;
using com.priravo.utils.ui;
using UnityEngine;
public class UIGameSettingTimeShow : MonoBehaviour, IDataCenterCallBack
{
	[SerializeField]
	private int settingKey;

	[SerializeField]
	private TimeCount timeCount;
	private void Start()
	{
		GameDataCenter.gameSettingLong.addCallBack(this.settingKey, this);
		this.updateShow();
	}
	private void OnDestroy()
	{
		GameDataCenter.gameSettingLong.removeCallBack(this.settingKey, this);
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
		if (this.timeCount != null)
		{
			// The stored long is passed on as the end time point; this component does no time
			// arithmetic itself.
			this.timeCount.setEndTimePoint(GameDataCenter.gameSettingLong.getData(this.settingKey));
		}
	}
}
