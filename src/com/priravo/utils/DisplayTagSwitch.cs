/*
 * Activates the game objects whose tags match a requested tag and deactivates the others, or the
 * reverse when showMode is false. A default object is shown only when nothing matched. Matching is
 * exact by default, container mode compares bits, and intersection mode accepts any shared bit.
 * The last tag is kept so config reapplies it.
 */
using UnityEngine;

namespace com.priravo.utils
{
	public class DisplayTagSwitch
	{
		private bool containerMode;
		
		public bool showMode = true;
		
		private bool intersectionMode;
		
		private int tag = -1;
		
		//the object
		private GameObject[] gameObjects;
		private int[] tags;
		
		/// <summary>
		/// 默认显示的位置
		/// </summary>
		private GameObject defaultDisplay;

		public DisplayTagSwitch ()
		{
		}
		
		public DisplayTagSwitch(bool containerMode, bool intersectionMode){
			this.containerMode = containerMode;
			this.intersectionMode = intersectionMode;
		}
		
		public void config(GameObject[] gameObjects, int[] tags, GameObject defaultDisplay){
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
		
		/// <summary>
		/// 显示某个目标
		/// </summary>
		/// <param name="tag">Tag.</param>
		public bool showTag(int tag){
			this.tag = tag;

			if(gameObjects == null){
				return false;
			}

			int i = 0;
			int l = gameObjects.Length;

			//是否显示
			bool b	= false;
			//是否隐藏所有
			bool hideAll = false;
			//是否有成功打开的
			bool hasShow = false;
			for(; i<l; i++){
				if(containerMode && tags[i] != 0){
					// With tags[i] 6 and request 4, intersection mode matches (6&4 is 4), but
					// plain container mode does not, because it needs every bit of 6.
					if(intersectionMode) {
						b = (tags[i] & tag) > 0; 
					}else {
						b = (tags[i] & tag) == tags[i]; 
					}
				}else{
					b = tags[i] == tag;	    
				}
			    
				if(b){
					hideAll = true;
				}

				if(gameObjects[i] != null){
				    bool active = false;
					// An object is active when its match result equals showMode, so with showMode
					// false the matched objects hide.
					gameObjects[i].SetActive(active = b == showMode);
					if (!hasShow) {
						hasShow = active;
					}
				}
			}

			// hideAll is true when any tag matched, even if that object was null.
			if(!hideAll){
				if(defaultDisplay != null){
					defaultDisplay.SetActive(true);
				}
			} else if(defaultDisplay != null){
				defaultDisplay.SetActive(false);
			}
			// True only when at least one non-null object was activated.
			return hasShow;
		}
	}
}
