/*
 * Stores tag/value pairs in a PDPTagInt at slots chosen by the subclass's getIndexByTag; setting
 * or getting a tag whose index is negative throws.
 */
using System;

namespace com.priravo.pdp
{
	public abstract class AbstractPDPFixedTagInt:PDPTagInt
    {
    	//指定标识存放的索引
        protected abstract int getIndexByTag(int tag);
        
        public AbstractPDPFixedTagInt():
			base()
		{
		}
		
        public void setTagValue(int tag,int value){
	        int vi=getIndexByTag(tag);
	       	if(vi>-1){
	        	// setValue grows the array when the slot is past the end.
	        	setValue(vi,tag,value);
	        }else{
	        	throw new Exception("未定义索引的标识："+tag);
	        }
        }
        
        public int getValueByTag(int tag){
            int vi=getIndexByTag(tag);
	       	if(vi>-1){
	        	return	getValue(vi);
	       	}
	       	throw new Exception("未定义索引的标识："+tag);
        }
    }
}
