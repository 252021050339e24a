/*
 * Shows a digit string in an optional InputField and spreads its characters over numInputs, one
 * per slot; slots beyond the string's length are given the null character '\0'.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.uicomp.numpad
{
	public class NumInputGroup : INumPadInput
	{
		[SerializeField]
		private	InputField 	inputText;
		
		[SerializeField]
		private ISingleNumInput[] numInputs;
		
		
		public override void setNumStr (string str)
		{

			if (inputText != null) {
				inputText.text = str;
			}
			
			
			int len = numInputs.Length;
			char[] chars = str.ToCharArray ();
			for (int i = 0; i<len; i++) {
				if (i < str.Length) {
					numInputs [i].setNum (chars [i]);
				} else {
					numInputs [i].setNum ('\0');
				}
			}
		}
	}
	
	
	
}
