/*
 * Holds a list of tag/float pairs, each pair in two consecutive data slots, with the float scaled
 * by rate and truncated to an int. setValue grows the array to fit the index; getters return 0
 * past the end.
 */
namespace com.priravo.pdp
{
    public class PDPTagFloat:AbstractProtocalDataParser
    {
    	//子数据数据大小：1:tag 1:value
        private int feildSize = 2;

        /// <summary>
        /// rate is 1e8: 0.5 is stored as 50,000,000, and only values within about ±21.47 stay
        /// inside int range after scaling.
        /// </summary>
        private float rate = 100000f * 1000;

        public PDPTagFloat()
			:base()
        {
		}
        
        public int getLength(){
        	if(rawData!=null){
        		return getDataSize() /feildSize;
        	}
        	return 0;
        }
        
        public void setValue(int paramIndex, int tag, float value)
        {
        	if(getLength()<=paramIndex){
            	makeData((paramIndex+1)*feildSize, ProtocalParseCode.TAG_FLOAT);
            }
            setArrayItemValue(paramIndex * feildSize, tag);
            setArrayItemValue(paramIndex * feildSize + 1, (int)(value * (rate)));
        }

        public int getTag(int paramIndex)
        {
        	if(getLength()>paramIndex){
            	return getArrayItemValue(paramIndex * feildSize);
            }
            return 0;
        }

        public float getValue(int paramIndex)
        {
        	if(getLength()>paramIndex){
            	return getArrayItemValue(paramIndex * feildSize + 1) / rate;
            }
            return 0;
        }

        public override AbstractProtocalDataParser newInstance()
        {
            return new PDPTagFloat();
        }

        public override string getInfo()
        {
            return null;
        }
    }
}
