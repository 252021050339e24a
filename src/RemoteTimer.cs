/*
 * Estimates the server's clock. requestRemoteTime asks the server for its time, and when the reply
 * arrives GateDecoder passes it to setTime, which pairs the server value with the local moment of
 * arrival. getRemoteTime then adds the local milliseconds elapsed since that arrival.
 */
using System;
using com.priravo.utils;
using com.priravo.gate.message;

public class RemoteTimer
{
	public RemoteTimer ()
	{
	}

	private static DateTime timeAchor = TimeUtils.UnixTimestampToDateTime(0);
	private static double requestTimePoint = 0;
	private static double remoteTimePoint = 0;
	private static double responseTimePoint = 0;

	/// <summary>
	/// Example: a reply arrives at local 1,000,000 ms carrying 5,000,000. Three hundred ms later
	/// this returns 1,000,300 - 1,000,000 + 5,000,000 = 5,000,300. Before any reply,
	/// remoteTimePoint is 0 and the local clock is returned instead.
	/// </summary>
	public static double getRemoteTime(){
		if (remoteTimePoint == 0) {
			return getLocalTime ();
		}
		return getLocalTime () - responseTimePoint + remoteTimePoint;
	}

	public static double getLocalTime(){

        return (DateTime.Now - timeAchor).TotalMilliseconds;
	}

	public static void requestRemoteTime(){
		requestTimePoint = getLocalTime ();

		GameSocket.instance.send (new MsgTime());
	}

	public static void setTime(MsgTime msg){
		responseTimePoint = getLocalTime ();
		remoteTimePoint = msg.time;
	}

    public static DateTime getDateTime()
    {

        // Divides milliseconds by 1000 and casts to long, so any fraction of a second is dropped
        // before the DateTime is built.
        return getDateTime((long)(getRemoteTime() / 1000));
    }

    public static DateTime getDateTime(long sec)
    {

        return TimeUtils.UnixTimestampToDateTime(sec);
    }
}
