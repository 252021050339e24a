/*
 * Holds a chosen integer and fires onSelectIntValue either at once or on send(), depending on
 * autoSendMode.
 */
using UnityEngine;

namespace com.priravo.game.ui
{
	public class UIValueSelector:MonoBehaviour
	{
	
		/// <summary>
		/// Set in Start and cleared in OnDestroy only if it still points to this object.
		/// </summary>
		public static UIValueSelector instance;
		
		//true会立即发送，false需等待UIValueSelector.instance.send()方法发送
		public bool autoSendMode = true;
	
		public OnIntEvent onSelectIntValue;
	
		private int sendValue;
		private bool setted;
	
		void Start ()
		{
			instance = this;
		}
	
		void OnDestroy ()
		{
			if (instance == this) {
				instance = null;
			}
		}
	
		public void selectInt (int value)
		{
			sendValue = value;
			setted = true;
		
			if (autoSendMode && onSelectIntValue != null) {
				onSelectIntValue.Invoke (value);
			}
		}
	
		public void send ()
		{
			if (setted && onSelectIntValue != null) {
				onSelectIntValue.Invoke (sendValue);
			}
		}
	
		/// <summary>
		/// Clears only the flag. Example: with autoSendMode false, selectInt(5) then send() fires
		/// 5, but after reset send() fires nothing.
		/// </summary>
		public void reset ()
		{
			setted = false;
		}
	}
}
