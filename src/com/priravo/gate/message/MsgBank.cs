/*
 * Builds the outgoing USER_BANK request: money as an int, toBank as a byte, then the password
 * string.
 */
using com.priravo.net;

namespace com.priravo.gate.message
{
	public class MsgBank:OnlyWriteMessage
	{
		int money;
		byte toBank;
		string password;
		public MsgBank (int money, byte toBank, string password)
		{
			protocalCode=GameProtocolCode.USER_BANK;
			this.money=money;
			this.toBank=toBank;
			this.password=password;
		}

		public override byte[] write(ByteBufferV0 buf) {
			buf.WriteInt (money);
			buf.WriteByte (toBank);
			// A null password is replaced with an empty string, and because the field itself is
			// changed, later writes also send the empty string.
			if(password==null)
			{
				password=string.Empty;
			}
			writeString(password,buf);
			return buf.ToArray();
		}
	}
}
