/*
 * Tints a net with the owner's player color and makes it jitter: each iTween step moves it by a
 * random offset within 7 units on each axis and calls AnimEnd1 again when it completes.
 */
using UnityEngine;

public class NetEntity : MonoBehaviour
{
	[SerializeField]
	private SpriteRenderer[] netSp;
	private Vector2 pos = new Vector2 (7, 7);
	/// <summary>
	/// times drops by one per step, and AnimEnd1 destroys the object once it is below zero.
	/// </summary>
	private int times = 5;
	public void Setup (int playerIndex)
	{
		for (int i = 0; i < netSp.Length; i++) {
			netSp [i].color = Configs.playerColor [playerIndex];
		}
		AnimEnd1 ();

	}
	private void DestroyGameObject ()
	{
		GameObject.Destroy (gameObject);
	}
	private void AnimEnd1 ()
	{
		if (times < 0) {
			DestroyGameObject ();
		}

		iTween.MoveAdd (this.gameObject, iTween.Hash (
					"speed", 300f,
            		"x", UnityEngine.Random.Range (-pos.x, pos.x),
					"y", UnityEngine.Random.Range (-pos.y, pos.y),
					"islocal", true,
					"easeType", "easeIn",
					"loopType", "none",
					"delay", .04f,
            		"oncomplete", "AnimEnd1"));
		times--;
	}
}
