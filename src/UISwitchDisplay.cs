/*
 * Toggles a target object's visibility and, when autoCloseCD is positive, hides it again after
 * that many seconds.
 */
using UnityEngine;

public class UISwitchDisplay:MonoBehaviour
{
	[SerializeField]
	GameObject switchObject;
	//时间大于0时，自动关闭
	[SerializeField]
	float autoCloseCD;
	
	public void switchShow ()
	{
		if (switchObject != null) {
			switchObject.SetActive (!switchObject.activeSelf);

			if(autoCloseCD>0f)
			{
				// Cancels any pending close, so a re-opened object gets a full delay and a closed
				// one gets none.
				CancelInvoke ();
	
				if(switchObject.activeSelf)
				{
					Invoke ("doClose", autoCloseCD);
				}
			}
		}
	}

	private void doClose()
	{
		if (switchObject != null) {
			switchObject.SetActive (false);
		}
	}
}
