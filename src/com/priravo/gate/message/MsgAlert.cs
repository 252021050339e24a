/*
 * Reads a server alert from the buffer in the order info, title, channel, which must match the
 * order the server writes them. The values are exposed read-only and passed to ServerAlert.alert
 * as info, channel, title.
 */
using com.priravo.net;

namespace com.priravo.gate.message
{
	public class MsgAlert : OnlyReadMessage
	{
		public MsgAlert ()
		{
		}

		private string _info;
		private string _title;
		private int _channel;

		public string info {
			get { return _info; }


		}
		public string title {
			get { return _title; }


		}
		public int channel {
			get { return _channel; }
		}

		public override void read(ByteBufferV0 buf) {
            _info = readString (buf);
            _title = readString (buf);
			_channel = buf.ReadInt ();

		}
	}
}
