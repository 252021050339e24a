/*
 * At Start, compares the current user's userType with two thresholds: showObjects are active only
 * at or above showMinPower, and hideObjects only below hideMinPower.
 */
using com.priravo.gate.message;
using UnityEngine;

public class UIUserPowerSwitch:MonoBehaviour
{

		[SerializeField] int showMinPower;
		[SerializeField] int hideMinPower;
		[SerializeField] GameObject[] showObjects;
		[SerializeField] GameObject[] hideObjects;

		void Start ()
		{
				checkSwitch (showMinPower, showObjects, true);
				checkSwitch (hideMinPower, hideObjects, false);
		}

		void checkSwitch (int minPower, GameObject[] displayObjects, bool show)
		{
				if (displayObjects == null) {
						return;	
				}

				MsgUserInfo user = GameDataCenter.getMyUser ();
				// With no user loaded, objects keep their scene state.
				if (user != null) {
						int power = user.userType;
						for (int i = 0, imax = displayObjects.Length; i < imax; i++) {
								if (displayObjects [i] != null) {
										// Example: with hideMinPower 2 and userType 3, show is
										// false and the comparison is true, so the object is
										// deactivated.
										displayObjects [i].SetActive (show == (power >= minPower));	
								}
						}
				}
		}
}
