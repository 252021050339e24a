/*
 * Clicking while the toggle is on shows the room window and hides this object.
 */
using UnityEngine.UI;
using UnityEngine;
using com.priravo.game.ui;

public class ShowRoomWindow : MonoBehaviour {

	[SerializeField]
	private GameObject RoomWindow;
	
	[SerializeField]
	private Toggle tg;

	public void OnClick() {
		if(tg.isOn) {
			RoomWindow.SetActive(true);

			gameObject.SetActive(false);
		}
	}
}
