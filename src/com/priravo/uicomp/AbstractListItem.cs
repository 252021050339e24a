/*
 * Base for list cells; lists pass each element to setData.
 */
using UnityEngine;

namespace com.priravo.uicomp
{
	public abstract class AbstractListItem:InstancePoolChild
	{
		public virtual void setData(int data){
			
		}
		public abstract void setData(object data);
	}
}
