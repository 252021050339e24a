/*
 * Static helpers: setActives switches every non-null GameObject in an array on or off and ignores
 * a null array, and clone copies a short array.
 */
using UnityEngine;

public class PriravoUtils{

	public static void setActives(GameObject[] gObjs ,bool active) {
		if ( gObjs == null) {
			return;
		}
		int realLength = gObjs.Length;
		for (int i = 0; i < realLength; i++) {
			if (gObjs [i] != null) {
				gObjs [i].SetActive (active);
			}
		}
	}

	public static short[] clone(short[] arr){
		// Null and empty input both return null, not an empty array.
		if (arr == null || arr.Length == 0) {
			return null;
		}
		short[] temp = new short[arr.Length];
		System.Array.ConstrainedCopy (arr, 0, temp, 0, temp.Length);
		return temp;
	}
}
