/*
 * Keypad that appends digits to an InputField up to a character limit and removes the last
 * character on back; a limit of 0 means no limit.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class NumberPad : MonoBehaviour
{

	[SerializeField]
	private InputField inputText;

	private int charNum;

	[SerializeField]
	private int limit = 6;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void addNum (int num)
	{
		// The count uses the trimmed text, so leading and trailing spaces don't count toward the
		// limit.
		charNum = inputText.text.Trim ().Length; 
		if (charNum < limit || limit == 0) {
			inputText.text = inputText.text + num;
		}
	}


	public void back ()
	{
		String str = inputText.text;
		str = str.Trim ();
		if (str != String.Empty) {
			str = str.Substring (0, str.Length - 1);
			inputText.text = str;
		}
	}
	
	public void reset ()
	{
		charNum = 0;
		inputText.text = String.Empty;
	}
}
