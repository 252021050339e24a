/*
 * Deactivates every assigned object when onClose runs; null entries are skipped.
 */
using UnityEngine;

public class UINoPointClose : MonoBehaviour
{
	[SerializeField]
	private GameObject[] closeObjects;
	public void onClose()
	{
		if (this.closeObjects == null)
		{
			return;
		}
		int i = 0;
		int num = this.closeObjects.Length;
		while (i < num)
		{
			if (this.closeObjects[i] != null)
			{
				this.closeObjects[i].SetActive(false);
			}
			i++;
		}
	}
}
