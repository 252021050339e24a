/*
 * Quits the app once the configured day has begun: Start compares now with midnight of
 * year/month/day and, if past, waits one second, shows outTimeInfo, waits exitTime seconds and
 * quits. The component is kept across scene loads.
 */
using UnityEngine;
using System.Collections;
using System;

public class TimeLock:MonoBehaviour {

	[SerializeField]
	private int year = 2016;
	[SerializeField]
	private int month = 6;
	[SerializeField]
	private int day = 15;

	[SerializeField]
	private string outTimeInfo = "软件已经过期，请联系开发商！";
	[SerializeField]
	private float exitTime = 10f;

	void Start () {
		DateTime current = DateTime.Now;
		DateTime lockEnd=new DateTime (year, month, day);
		if (lockEnd < current) {
			GLog.log ("软件已经过期！");
			StartCoroutine(timeOutDo(1,exitTime));
		}

		DontDestroyOnLoad (this);
	}

	private IEnumerator timeOutDo(float sec,float exitTime) {
		yield return new WaitForSeconds (sec);
		Alert.alert (outTimeInfo);
		yield return new WaitForSeconds (exitTime);
		Application.Quit ();
	}

}
