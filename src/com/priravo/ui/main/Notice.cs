/*
 * Hides its own game object when close is called.
 */
using UnityEngine;

namespace com.priravo.ui.main {
	public class Notice : MonoBehaviour {
		
		// Use this for initialization
		void Start () {

		}
		
		public void copyURL () {
		}
		
		public void close () {
			gameObject.SetActive(false);
		}
	}
}
