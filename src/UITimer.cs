/*
 * Writes the remote clock to a Text every frame, through TimeUtils.getTimeHMS or getTimeHM
 * depending on isShowSecond; subclasses can override getTimeText.
 */
using com.priravo.utils;
using UnityEngine;
using UnityEngine.UI;

public class UITimer:MonoBehaviour
{
	[SerializeField]
	Text timeText;

	[SerializeField]
	bool isShowSecond=true;
	
	void Update ()
	{
			timeText.text = getTimeText ();
	}

	protected virtual string getTimeText(){
		if (isShowSecond)
		    return TimeUtils.getTimeHMS (RemoteTimer.getDateTime ());
		else
			return TimeUtils.getTimeHM(RemoteTimer.getDateTime ());
	}
}
