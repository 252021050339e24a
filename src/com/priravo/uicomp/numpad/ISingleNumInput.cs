/*
 * Abstract display for a single digit, given one character to show.
 */
using UnityEngine;

namespace com.priravo.uicomp.numpad
{
	public abstract class ISingleNumInput :MonoBehaviour
	{
		
		public abstract void setNum (char chat);


	}
}
