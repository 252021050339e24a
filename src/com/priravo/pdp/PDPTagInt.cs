/*
 * Holds a list of tag/int pairs, pair i occupying data slots 2i and 2i+1 after the TAG_INT tag.
 * setValue grows the array to fit the index; getTag and getValue return 0 past the end.
 */
namespace com.priravo.pdp
{
	/// <summary>
	/// bwtoken v1
	///	TAG-int整型 数据解析
	/// </summary>
	public class PDPTagInt:AbstractProtocalDataParser
	{
	    	//子数据数据大小：2位	1:tag 1:value
    	private int feildSize = 2;
        
		public PDPTagInt()
		{
		}
        
        /// <summary>
        /// Counts whole pairs, excluding the tag slot.
        /// </summary>
        public int getLength(){
        	if(rawData!=null){
        		return getDataSize() /feildSize;
        	}
        	return 0;
        }
		
        /// <param name="paramIndex">子数据块的位置</param>
        public void setValue(int paramIndex, int tag, int value)
        {
        	if(getLength()<=paramIndex){
            	makeData((paramIndex+1)*feildSize, ProtocalParseCode.TAG_INT);
            }
            // Example: setValue(1, 7, 42) on an empty parser builds [102, 0, 0, 7, 42], and
            // getLength then returns 2.
            setArrayItemValue(paramIndex * feildSize, tag);
            setArrayItemValue(paramIndex * feildSize + 1, value);
        }

        public int getTag(int paramIndex)
        {
        	if(getLength()>paramIndex){
            	return getArrayItemValue(paramIndex * feildSize);
            }
            return 0;
        }

        public int getValue(int paramIndex)
        {
        	if(getLength()>paramIndex){
            	return getArrayItemValue(paramIndex * feildSize + 1);
            }
            return 0;
        }

        public override AbstractProtocalDataParser newInstance()
        {
            return new PDPTagInt();
        }

        public override string getInfo()
        {
            return null;
        }
	}
}
