/*
 * A static event hub for gate-level notifications. Each dispatch method raises its event only when
 * a listener is attached, so dispatching with no subscribers does nothing. GateDecoder raises
 * onLogin from a main-thread queue, and the delegate types these events use are declared at the
 * end of the class.
 */
using com.priravo.net.message;
using com.priravo.gate.message;

namespace com.priravo.gate
{
	public class GateEventCenter
	{
		public GateEventCenter ()
		{
		}

		/// <summary>
		/// A single shared instance; listeners subscribe to its events.
		/// </summary>
		public static readonly GateEventCenter instance = new GateEventCenter ();

		public event OnTokenLogin onTokenLogin;

		public void dispatchOnTokenLogin (MsgTokenLogin msg)
		{
			if(onTokenLogin!=null){
				onTokenLogin (msg);
			}
		}


		public event OnLogin onLogin;

		public void dispatchOnLogin (MsgLogin msg)
		{
			if(onLogin!=null){
				onLogin (msg);
			}
		}

		public event OnChangeRoom onChangeRoom;

		public void dispatchOnChangeRoom (int roomID, int userID, int oldRoomID)
		{
			if(onChangeRoom!=null){
				onChangeRoom (roomID, userID, oldRoomID);
			}
		}
		public event OnUserOnlineStatChange onUserOnlineStatChange;

		public void dispatchOnUserOnlineStatChange (int userID, byte stat)
		{
			if(onUserOnlineStatChange!=null){
				onUserOnlineStatChange (userID, stat);
			}
		}

		public delegate void OnTokenLogin (MsgTokenLogin msg);
		public delegate void OnLogin (MsgLogin msg);
		public delegate void OnChangeRoom (int roomID, int userID, int oldRoomID);
		public delegate void OnUserOnlineStatChange (int userID, byte stat);
	}

}
