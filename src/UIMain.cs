/*
 * Pauses game time, then moves the child named Image to the world origin and fades its material
 * out, each over one second, logging when each tween finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIMain : UnityEngine.EventSystems.UIBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 0;
		Image img = this.transform.Find ("Image").GetComponent<Image> ();
		Tweener m_Tweener = img.rectTransform.DOMove (Vector3.zero, 1f);
		// Independent update lets the tween run while timeScale is 0.
		m_Tweener.SetUpdate (true);
		m_Tweener.SetEase (Ease.Unset);
		m_Tweener.onComplete = delegate() {
			Debug.Log ("移动完毕事件");
		};
		img.material.DOFade (0.0f, 1.0f).SetUpdate (true).onComplete = delegate {
			Debug.Log ("褪色完毕事件");
		};
	}

	void OnDrag (GameObject go)
	{
		Debug.Log (go.name);
	}
}
