/*
 * Same pattern as UIDisplayTagSwitch but for Buttons: a ButtonTagSwitch is built in Start from the
 * inspector arrays, and a tag given to showTag before then is stored and replayed. The tag is not
 * an inspector field, so only showTag sets it, and showTag returns nothing; init and clear are
 * subclass hooks.
 */
using UnityEngine;
using com.priravo.utils;
using UnityEngine.UI;

namespace com.priravo.game.ui
{
	public class UIButtonTagSwitch : MonoBehaviour
    {


		[SerializeField]
		private Button[] gameResultShowObjects;


		[SerializeField]
		private int[] gameResults;
		[SerializeField]
		private Button defaultDisplay;
		[SerializeField]
		private bool containerTagMode;

		
		private ButtonTagSwitch tagShowSwitch;


		private int tag = -1;

		void Start ()
		{
			tagShowSwitch = new ButtonTagSwitch (containerTagMode);
			tagShowSwitch.config (gameResultShowObjects, gameResults, defaultDisplay);
			if (tag > -1) {
				tagShowSwitch.showTag (tag);
			}
			init();
		}

		void OnDestroy ()
		{

			if (tagShowSwitch != null) {
				tagShowSwitch.clear ();
			}
			clear();
		}

		protected virtual void init(){
		}
		protected virtual void clear()
		{
		}

		public void showTag (int tag)
		{
			this.tag = tag;
			if (tagShowSwitch != null) {
				tagShowSwitch.showTag (tag);
			}
		}
	}
}
