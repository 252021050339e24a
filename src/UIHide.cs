/*
 * Gives UI events show and hide methods that toggle this GameObject.
 */
using UnityEngine;

public class UIHide : MonoBehaviour
{
	public void hide()
	{
		gameObject.SetActive(false);
	}

	public void show()
	{
		gameObject.SetActive(true);
	}
}
