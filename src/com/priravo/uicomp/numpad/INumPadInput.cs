/*
 * Abstract display target that a number pad sends its whole digit string to.
 */
using UnityEngine;

namespace com.priravo.uicomp.numpad
{
	public abstract class INumPadInput:MonoBehaviour
	{

		public abstract void setNumStr(string str);

	}
}
