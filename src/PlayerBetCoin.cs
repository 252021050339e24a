/*
 * Keeps a row of bet-reward coin stacks for one player. addNew spawns a BetCoinUnit at the end of
 * the row and alternates its color flag. No more than once every 0.8 seconds, and not within 0.8
 * seconds of the last add, Update fades out the front stack once it has finished showing up.
 * destroyFist then removes it from the list, and moveToFirst slides the rest one slot right.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerBetCoin : MonoBehaviour
{
	private float lastUpdata;
	public List<BetCoinUnit> activeList = new List<BetCoinUnit> ();
	private bool bColor = true;
	float xGap = 38;
	int allNum;

	void Update ()
	{
		if ((Time.time - lastUpdata) < 0.8f) {
			return;
		}
		lastUpdata = Time.time;
		
		if (activeList.Count > 0) {
			BetCoinUnit bcu = activeList [0];
			// Nothing advances while the front stack is still showing up.
			if (!bcu.showUpOver) {
				return;
			}
			iTween.ColorTo (bcu.gameObject, iTween.Hash ("a", 0,  
                    "includechildren", true, 
                    "time", .3f,
                    "oncomplete", "destroyFist",
                    "oncompletetarget", gameObject));
			if (activeList.Count > 1) {
				moveToFirst ();
			}
		}
	}
	private void destroyFist ()
	{
		lock (activeList) {
			activeList [0].clear ();
			activeList.RemoveAt (0);
		}
	}
	private void moveToFirst ()
	{

		lock (activeList) {
			allNum = activeList.Count;
			for (int i = 1; i < activeList.Count; i++) {
				// Sliding stops at the first stack that is still showing up; it and those after it
				// keep their places until a later pass.
				if (!activeList [i].showUpOver) {
					return;
				}
				iTween.MoveTo (activeList [i].gameObject, iTween.Hash (
				"x", -(i - 1) * xGap,
				"islocal", true,
				"time", .3f,
				"easeType", iTween.EaseType.easeOutSine,
				"loopType", "none",
				"delay", .1f,
				"oncomplete", "allMoveCompete",
				"oncompletetarget", gameObject));
			}
		}
	}
	private void allMoveCompete ()
	{
		allNum--;
		if (allNum <= 0) {
			return;
		}
	}

	public void addNew (int num, int odds, bool Reverse)
	{
		string src = "prefabs/game/BetCoin";
		GameObject prefab = (GameObject)Resources.Load (src);
		GameObject gameObject = GameObject.Instantiate (prefab);
		BetCoinUnit bcu = gameObject.GetComponent<BetCoinUnit> ();
		bcu.gameObject.transform.parent = this.transform;
		bcu.gameObject.transform.localScale = Vector3.one;
		bcu.gameObject.transform.localRotation = Quaternion.Euler (0, 0, 0);
		bcu.setup (num, bColor, odds);
		bColor = !bColor;
		// The position uses the count before Add, so the third entry sits at -76.
		bcu.gameObject.transform.localPosition = new Vector3 (-activeList.Count * xGap, 0, 0);
		lastUpdata = Time.time;
		activeList.Add (bcu);
	}
}
