/*
 * Builds a digit string from key presses; back removes the last digit and reset clears the string.
 * After every change the full string is pushed to inputComp.
 */
using UnityEngine;
using System.Text;

namespace com.priravo.uicomp.numpad
{
	public class NumberInputPad : MonoBehaviour
	{
		private StringBuilder _str = new StringBuilder ();

		[SerializeField]
		private INumPadInput inputComp;
	
		[SerializeField]
		private int limit = 6;
	
	
		// Use this for initialization
		void Start ()
		{
			setStr ();
		}
	
		
	
		private void setStr ()
		{
			if (inputComp != null) {
				inputComp.setNumStr (_str.ToString ());
			}
			
		}
		
		public void inputNum (int num)
		{
			// A limit of 0 removes the cap; with the default of 6, a seventh digit is ignored.
			if (_str.Length < limit || limit == 0) {
				_str.Append (num.ToString ());
				setStr ();
			}
		}
	
		
		public void back ()
		{
			if (_str.Length > 0) {
				_str.Remove (_str.Length - 1, 1);
				setStr ();
			}
		}
		
		public void reset ()
		{
			_str.Remove (0, _str.Length);
			setStr ();
		}
	}
}
