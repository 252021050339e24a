namespace com.priravo.net.handler
{
    /// <summary>
    /// 空闲状态事件
    /// </summary>
    public class IdleStatEvent:AbstractChannelEvent
    {
        /** Idle due to no read for a while. */
        public  const int READ_IDLE=1;
        /** Idle due to no write for a while. */
        public  const int WRITE_IDLE=2;
        /** Idle due to neither read nor write for a while. */
        public  const int ALL_IDLE=3;

        /// <summary>
        /// Holds READ_IDLE, WRITE_IDLE or ALL_IDLE.
        /// </summary>
        private int stat;

        public IdleStatEvent(int stat)
        {
            this.stat = stat;
        }

        public int getStat()
        {
            return stat;
        }
    }
}
