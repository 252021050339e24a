/*
 * Replays stored bytes through the handler chain as though they came from a socket: setData loads
 * a byte array, and each next() passes the buffer's unread bytes to read. stop and reset rewind
 * the reader index so the same data can be replayed.
 */
using com.priravo.net;

namespace com.priravo.net
{
    public class VitrulSocket : ChannelHandleContext
    {
        private ByteBufferV0 dataBuffer;

        public VitrulSocket()
        {
        }

        public bool setData(byte[] datas)
        {
            if (datas != null)
            {
                if (dataBuffer != null)
                {
                    dataBuffer.Clear();
                }
                dataBuffer = ByteBufferV0.Allocate(datas);
                dataBuffer.WriteBytes(datas);
                return true;
            }

            return false;
        }

        public void play()
        {
            next();
        }

        public void stop()
        {
            dataBuffer.ResetReaderIndex();
        }

        public void reset()
        {
            dataBuffer.ResetReaderIndex();
        }

        public bool next()
        {
            // Returns false when nothing is loaded or every byte has been read.
            if (dataBuffer != null && (dataBuffer.ReadableBytes() > 0))
            {
                read(this, dataBuffer);
                return true;
            }


            return false;
        }
    }
}
