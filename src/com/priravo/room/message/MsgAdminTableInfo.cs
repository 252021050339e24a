/*
 * Table info with admin extras under protocol code 203. read parses the base table fields, then
 * vitualPlayerNum, earnings and adminData in that order, and the three values are exposed through
 * IAdminRoomInfo getters.
 */
using UnityEngine;
using com.priravo.room.message;

namespace com.priravo.room.message
{
	public class MsgAdminTableInfo : MsgTableInfo, IAdminRoomInfo
	{
		private int vitualPlayerNum;
		private int earnings;
		private int[] adminData;

		public MsgAdminTableInfo ()
		{
			this.protocalCode = 203;	
		}

		public int getEarnings ()
		{
			return earnings;
		}

		public int[] getAdminData ()
		{
			return adminData;
		}

		public override void read (ByteBufferV0 buf)
		{
			base.read (buf);
			vitualPlayerNum = buf.ReadInt ();
			earnings = buf.ReadInt ();
			adminData = this.readIntArray (buf);
		}


		public int getVitualPlayerNum ()
		{
			return vitualPlayerNum;
		}
	}
}
