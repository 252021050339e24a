/*
 * Forwards server alerts to any onAlert listeners. GateDecoder calls alert on the main thread with
 * the decoded text, channel and title.
 */
namespace com.priravo.gate
{
	public class ServerAlert
	{
		public ServerAlert ()
		{
		}

		public static ServerAlert instance = new ServerAlert ();

		public event OnAlert onAlert;

		public const int INFO=1;
		public const int ALERT=2;
		public const int POP=4;

		public void alert(string info, int channel, string title){

			if (onAlert != null) {
				onAlert (info, channel, title);
			}
		}
	}
}
