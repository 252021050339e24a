/*
 * Button handlers for table actions: leave via GameControler.back, ready or unready, and close,
 * close-or-exit or vote-end requests sent as EmptyMessage codes 216, 217 and 234, some only after
 * an Alert confirmation.
 */
using com.priravo.game.message;
using com.priravo.net;
using UnityEngine;

namespace com.priravo.game.ui
{
public class UITableControler:MonoBehaviour
{
	private static AlertCallBack alertCallBack;

	public void switchTable()
	{
			GameControler.instance.back ();
	}
	
	public void ready()
	{
			MsgGameReady msg = new MsgGameReady (true);
			GameSocket.instance.send (msg);
	}
	
	public void unReady()
	{
			MsgGameReady msg = new MsgGameReady (false);
			GameSocket.instance.send (msg);
	}

	public void closeTable ()
	{	
			GameSocket.instance.send (new EmptyMessage (216));
	}

	/// <summary>
	/// With text, asks first and on YES calls closeTable(null), which resolves to this overload and
	/// sends directly.
	/// </summary>
	public void closeTable (string alertInfo)
	{	
			if(alertInfo!=null)
			{
				Alert.alert(alertInfo, (int yn)=>{
					if(yn==Alert.YES)
					{
						closeTable(null);
					}
				});
			}
			else
			{
				GameSocket.instance.send (new EmptyMessage (216));
			}
	}

	public void closeOrExitTable ()
	{	
			GameSocket.instance.send (new EmptyMessage (217));
	}
	
	public void closeOrExitTableAlert (string alertInfo)
	{	
		Alert.alert(alertInfo, delegate (int yn) 
		{
			if(yn==Alert.YES)
			{
				closeOrExitTable();
			}
		});
	}

	public void voteEndGame()
	{
		// Sends the vote only when the player confirms.
		Alert.alert (GlobalLgConfig.ALERT_TO_VOTE_END_GAME, delegate(int code) {
			if (Alert.YES == code) {
				GameSocket.instance.send (new EmptyMessage (234));
			}
		});
	}
}
}
