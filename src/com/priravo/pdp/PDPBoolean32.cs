/*
 * Packs up to 32 flags into the single int at rawData[1], with the BOOLEAN32 tag at rawData[0];
 * getBoolean returns false when no data is held.
 */
namespace com.priravo.pdp
{
	/// <summary>
	///32位二进制数据
	/// </summary>
    public class PDPBoolean32:AbstractProtocalDataParser
    {
		public PDPBoolean32()
			:base()
		{
		}

        /// <summary>
        /// 构建1位布尔值
        /// </summary>
        /// <param name="mode"></param>
		public PDPBoolean32(bool	mode)	:base()
		{
            //构建数据
            setBoolean(0, mode);
		}

        public void setBoolean(int paramIndex, bool value)
        {
            if (rawData == null)
            {
                // A two-element array is created on first use, so every flag starts false.
                rawData = new int[2];
            }
            rawData[0] = ProtocalParseCode.BOOLEAN32;

            int t = rawData[1];

            //设置指定位为0
            t &= (~(1 << paramIndex));

            // Example: with t = 0b0101, setBoolean(2, false) clears bit 2 and leaves 0b0001; true
            // sets it again. Shift counts are masked to 0–31.
            if (value)
                t |= (1 << (paramIndex & 31));

            rawData[1]=t;
        }

        public bool getBoolean(int paramIndex)
        {
            if ((rawData != null) && (rawData.Length > 1))
            {
                return (rawData[1] & (1 << paramIndex)) != 0;
            }

            return false;
        }

        public override string getInfo()
        {
            return null;
        }

        public override AbstractProtocalDataParser newInstance()
        {
            return new PDPBoolean32();
        }
	}
}
