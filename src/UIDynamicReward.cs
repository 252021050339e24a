/*
 * Shows or hides a reward indicator depending on whether the dynamic reward store holds any
 * entries, and keeps the first reward id from that store.
 */
using UnityEngine;

public class UIDynamicReward : MonoBehaviour {

	public int[] currentDynamicRewardIDs;
	public int currentDynamiceRewardID;

	public GameObject showObj;

	// Use this for initialization
	void Start () {
		GameDataCenter.dynamicRewardDic.onDataChange += onDataChange;
		GameDataCenter.dynamicRewardDic.onDataRemove += onDataChange;
		if(GameDataCenter.dynamicRewardDic.getCount() > 0)
		{
			// The handler ignores its id argument, so 0 is only a placeholder that triggers a full
			// re-read of the store.
			onDataChange(0);
		}
		else {
			showObj.SetActive(false);
		}
	}

	void OnDestroy ()
	{
		GameDataCenter.dynamicRewardDic.onDataChange -= onDataChange;
		GameDataCenter.dynamicRewardDic.onDataRemove -= onDataChange;
	}
	private void onDataChange (int id)
	{
		// Both change and remove events come here, so the first id is re-read from the current
		// array each time rather than tracked per event.
		currentDynamicRewardIDs = GameDataCenter.dynamicRewardDic.getIdArray();
		if (currentDynamicRewardIDs!=null&& currentDynamicRewardIDs.Length >0) {
			currentDynamiceRewardID = currentDynamicRewardIDs[0];
			showObj.SetActive(true);
		}
		else
		{
			showObj.SetActive(false);
		}
	}
}
