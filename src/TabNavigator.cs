/*
 * Tab bar whose child buttons choose which child of canvas is active; the button and the canvas
 * page at the same index go together, and the selected tab's button is made non-interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class TabNavigator : MonoBehaviour
{
	private Button[] buttons;

	[SerializeField]
	private Transform canvas;

	[SerializeField]
	private int currentIndex = 0;

	void Awake ()
	{
		
		buttons = new Button[transform.childCount];
		for (int i=0; i<transform.childCount; i++) {
			buttons [i] = transform.GetChild (i).GetComponent<Button> ();
		}
		// If a page is already active in the scene, the first active one becomes the selection and
		// the pages are left as they are; otherwise only currentIndex's page is shown.
		for (int i=0; i<canvas.childCount; i++) {
			Transform child = canvas.GetChild (i);
			if (child.gameObject.activeSelf) {
				currentIndex = i;
				updateButtons ();
				return;
			}
		}
		updateCanvas ();
		updateButtons ();
		
	}

	// Use this for initialization
	void Start ()
	{
		
	}

	

	private void updateCanvas ()
	{
		
		for (int i=0; i<canvas.childCount; i++) {
			Transform child = canvas.GetChild (i);
			child.gameObject.SetActive (i == currentIndex);
		}
	}

	private void updateButtons ()
	{
		for (int i=0; i<buttons.Length; i++) {				
			buttons [i].interactable = (i != currentIndex);
		}
		
	}

	public void onClick (int index)
	{
		currentIndex = index;
		updateButtons ();
		updateCanvas ();
	}

}
