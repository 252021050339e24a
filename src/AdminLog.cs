/*
 * Stamps each message with the current time, echoes it to the Unity console and appends it to one
 * shared buffer. Writers and readLog take the same lock on that buffer.
 */
using UnityEngine;

public class AdminLog
{
	private static ByteBufferV0 kBuf = ByteBufferV0.Allocate (8192);

	public static void log (string info)
	{
		info = "[" + System.DateTime.Now + "]" + info;
		Debug.Log ("GLog:\n" + info);
		lock (kBuf) {
			kBuf.writeUTFString (info);
		}
	}

	public static void error (string info)
	{
		info = "[" + System.DateTime.Now + "]" + info;
		Debug.Log ("GLog:\n" + info);
		lock (kBuf) {
			kBuf.writeUTFString (info);
		}
	}

	public static void log (object info)
	{
		log (info.ToString ());
	}

	/// <summary>
	/// Returns the next stored message, or null once nothing is readable, clearing the buffer at
	/// that point; callers loop until null.
	/// </summary>
	public static string readLog ()
	{
		lock (kBuf) {
			if (kBuf.ReadableBytes () <= 0) {
				kBuf.Clear ();
			} else {
				return kBuf.readUTFString ();
			}
		}
		return null;
	}
}
