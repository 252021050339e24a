/*
 * Pushes this object's Toggle state onto the Toggle named to: TgIson clears it, and IsonInvert
 * sets it to the opposite.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToogleIson : MonoBehaviour {

	public Toggle to;

	public void TgIson(){
		if (this.GetComponent<Toggle> ().isOn) {
			to.isOn = false;
		}
	}

	public void IsonInvert(){
		bool on = this.GetComponent<Toggle> ().isOn;
		to.isOn = !on;
	}
}
