/*
 * Singleton event that relays connection state codes (1 connecting, 2 active, 3 inactive, 4 timed
 * out) from ChatNetStatHandler to ChatServerManager.
 */
using com.priravo.net;
using com.priravo.net.message;
using UnityEngine;
using com.priravo.net.handler;


public class ChatNetEventCenter {

    public static readonly ChatNetEventCenter instance = new ChatNetEventCenter();
	public delegate void NetStatChangeHandler(ChannelHandleContext ctx,int stat);
	public event NetStatChangeHandler onNetStatChange;
	public void dispatchNetStatChangeEvent(ChannelHandleContext ctx,int stat){
		if(onNetStatChange!=null){
			onNetStatChange.Invoke(ctx,stat);
		}
	}
}
