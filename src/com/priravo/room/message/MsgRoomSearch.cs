/*
 * Search message with protocol code 0xd6 (214). Both read and write throw NotSupportedException,
 * so any attempt to encode or decode it through them fails.
 */
namespace com.priravo.room.message
{
    using com.priravo.net;
    using System;

    public class MsgRoomSearch : AbstratMessage
    {
        private int searchRoomID;
        private string searchWord;
        private int page;
        private int viewTotal;
        private int[] roomList;

        public MsgRoomSearch()
        {
            base.protocalCode = 0xd6;
        }

        public MsgRoomSearch(int roomID)
        {
            base.protocalCode = 0xd6;
        }

        public override void read(ByteBufferV0 buf)
        {
            throw new NotSupportedException();
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            throw new NotSupportedException();
        }
    }
}
