/*
 * A TimeCount that also prints the end time through TimeUtils.getTimeHMS and shows the remaining
 * count through TimeUtils.getTimeDHMS instead of a plain number.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.utils.ui
{
    public class LongTimeCount : TimeCount
    {
        [SerializeField] private Text endTimePoint;

        public LongTimeCount()
        {
        }
        public override void setEndTimePoint(double time)
        {
            base.setEndTimePoint(time);
            if (null != endTimePoint)
            {
                endTimePoint.text = TimeUtils.getTimeHMS(TimeUtils.UnixTimestampToDateTime((long)time));
            }
        }


        protected override void setNumber(int num)
        {
            if (numShow != null)
            {
                // Only numShow is written; the ImageNumber that the base version updates is left
                // as is.
                numShow.text = com.priravo.utils.TimeUtils.getTimeDHMS(com.priravo.utils.TimeUtils.UnixTimestampToDateTime(num));
            }
        }
    }
}
