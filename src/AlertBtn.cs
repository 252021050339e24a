/*
 * Button that starts hidden and shows itself whenever AdminEventCenter raises onAlertSound,
 * unsubscribing when destroyed.
 */
using UnityEngine;
using com.priravo.admin;

public class AlertBtn : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		gameObject.SetActive (false);
		AdminEventCenter.instance.onAlertSound += 	new OnAdminEvent(onAlert);
	}
	
	void OnDestroy ()
	{
		AdminEventCenter.instance.onAlertSound -= 	new OnAdminEvent(onAlert);
	}

	void onAlert ()
	{
		gameObject.SetActive (true);
	}
}
