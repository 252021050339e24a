/*
 * Shows the configured alert text on click; each instance can set its own text.
 */
using UnityEngine;

public class TempBtn : MonoBehaviour {

	[SerializeField]
	private string alertInfo = "功能即将开放";

	public void onClick()
	{
		Alert.alert (alertInfo);
	}
}
