/*
 * At Start, shows this object only if the local user exists and its userType is at least this
 * userType field; otherwise hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIUserTypeDisplay : MonoBehaviour
{

	public int userType = 10;

	// Use this for initialization
	void Start ()
	{
		gameObject.SetActive (false);
		if (GameDataCenter.getMyUser () != null) {
			if (GameDataCenter.getMyUser ().userType >= userType) {
				gameObject.SetActive (true);
			}
		}
		
	}

}
