/*
 * Two-state toggle that shows onBtn only while on. Setting on to a new value updates that object
 * and raises onStatChange, while setting the same value does nothing; onClick flips the state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.uicomp
{
	public class OnOffButton : MonoBehaviour
	{
		
		[SerializeField]
		private GameObject onBtn;
		private bool _onMode;
		public event OnStatChange onStatChange;

		// Use this for initialization
		void Start ()
		{
			updateStat ();
		}


		private void updateStat ()
		{
			if (onBtn != null) {
				onBtn.SetActive (_onMode);
			}
		}

		public bool on {

			get {
				return _onMode;
			}
			set {
				if (_onMode != value) {
					_onMode = value;
					updateStat ();
					if (onStatChange != null) {
						onStatChange (this, _onMode);
					}
				}
			}

		}

		public void onClick ()
		{
			on = !on;
		}

		public delegate void OnStatChange (OnOffButton btn, bool onMode);
	}
}
