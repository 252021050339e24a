/*
 * Write-only key/value request whose protocol code is chosen by the caller; the body is the int
 * id, then the key and value strings.
 */
using UnityEngine;
using com.priravo.net;

namespace com.priravo.admin.message
{
	public class MsgAdminSetProp : OnlyWriteMessage
	{
		public int id;
		public string key;
		public string value;

		public	MsgAdminSetProp (short code, int id, string key, string value)
		{
			this.protocalCode = code;
			this.id = id;
			this.key = key;
			this.value = value;
		}

		public override byte[] write (ByteBufferV0 buf)
		{
			buf.WriteInt (this.id);
			this.writeString (key, buf);
			this.writeString (value, buf);
			return buf.ToArray ();
		}
	}
}
