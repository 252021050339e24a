/*
 * Enables the buttons whose tag matches a requested tag and disables the rest, with a fallback to
 * a default button when none match. The last requested tag is kept, so a later config call
 * reapplies it to the new buttons. tags must be at least as long as the button array.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.utils
{
	public class ButtonTagSwitch
	{
		private bool containerMode;
		
		private int tag = -1;
		
		private Button[] gameObjects;
		private int[] tags;

		private Button defaultDisplay;
		
		public ButtonTagSwitch ()
		{
		}

		public ButtonTagSwitch(bool containerMode){
			this.containerMode = containerMode;
		}

		public void config(Button[] gameObjects, int[] tags, Button defaultDisplay){
			this.gameObjects = gameObjects;
			this.tags = tags;
			this.defaultDisplay = defaultDisplay;
			
			if(tag != -1){
				showTag(tag);
			}
		}
		
		public void clear(){
			this.gameObjects = null;
			this.tags = null;
		}
		
		public void showTag(int tag){
			this.tag = tag;
			
			if(gameObjects == null){
				return;
			}
			
			int i = 0;
			int l = gameObjects.Length;
			
			bool b	= false;
			bool hideAll = false;
			
			for(; i<l; i++){
				
				// In container mode a nonzero tag matches when all its bits are in the request:
				// tag 6 matches request 7 but not 4. Zero tags need an exact match.
				if(containerMode && tags[i] != 0){
					b = (tags[i] & tag) == tags[i]; 
				}else{
					b = tags[i] == tag;	    
				}
				
				if(b){
					hideAll = true;
				}
				
				gameObjects[i].enabled = b;
			}
			
			// The default is enabled when nothing matched, but it is never disabled here.
			if(!hideAll && defaultDisplay != null){
				defaultDisplay.enabled = true;
			}
		}
	}
}
