/*
 * Shows an integer as digit sprites: each character of its decimal text selects a numberSprite by
 * digit, filling cnum left to right and hiding unused renderers; for example, 305 fills three
 * slots.
 */
using UnityEngine;

public class PlayerCoinNumber : MonoBehaviour
{
	public Sprite[] numberSprite;
	string str;
	int _length;
	int _value;
	public SpriteRenderer[] cnum;
	
	private void Start ()
	{
	}
	public void setValue (int num)
	{
		setup (num);
	}
	public int getValue ()
	{
		return _value;
	}
	public void setup (int num)
	{
		_value = num;
		showNumber (num);
	}
	private void showNumber (int num)
	{
		str = num.ToString ();
		_length = str.Length;
		// Digits beyond cnum's length are not shown.
		for (int i = 0; i < cnum.Length; i++) {
			SpriteRenderer sr = cnum [i];
			if (i >= _length) {
				sr.gameObject.SetActive (false);
				continue;
			}
			sr.gameObject.SetActive (true);
			sr.sprite = numberSprite [int.Parse (str.Substring (i, 1))];
		}
	}
}
