/*
 * Shows table chat in per-seat bubbles and plays chat sounds. Start subscribes to the table's chat
 * events and OnDestroy unsubscribes, so the handlers run only while this object exists. Text chat
 * shows the free message, and code chat looks up a preset phrase by room type and code, then shows
 * it and plays a sound. Seat indexes from messages are mapped to display positions relative to the
 * local player's seat.
 */
using System;
using UnityEngine;
using com.priravo.gate.room;
using com.priravo.game.ui.sound;
using com.priravo.room.message;
using com.priravo.uicomp;

namespace com.priravo.utils.ui
{
		public class UITableChatShow : MonoBehaviour {
				
				/// <summary>
				/// Indexed by display position, and its length is the seat count given to the seat
				/// mapping.
				/// </summary>
				[SerializeField] public ChatShow[] seatChatShows;
                [SerializeField]
                private AudioClip[] chatSounds;
                [SerializeField]
                private TagSoundPlayer soundPlayer;

				private void Start()
				{
						GameTable.instance.onTableChat += onChatMsg;
						GameTable.instance.onTableChatText += onChatTextMsg;
				}
				
				private void OnDestroy()
				{
						GameTable.instance.onTableChat -= onChatMsg;
						GameTable.instance.onTableChatText -= onChatTextMsg;
				}
				
				private void onChatTextMsg(){
						try{
								MsgTableChatText chatMsg = GameTable.instance.getChatTextMsg();
								if (chatMsg != null) {
										int seatIndex = SeatUtils.getDisplayIndexBySeatIndex(chatMsg.seatIndex,GameTable.instance.getMySeatIndex(),seatChatShows.Length);
										// The index is bounds-checked and any exception is
										// swallowed, so a bad message leaves the bubbles
										// unchanged.
										if(seatIndex<seatChatShows.Length && seatChatShows[seatIndex]!=null){
												seatChatShows[seatIndex].setText(chatMsg.msg);
										}
								} 
						}catch(Exception){
						}
				}
				
				private void onChatMsg(MsgTableChatCode msg){
						int seatIndex = SeatUtils.getDisplayIndexBySeatIndex(msg.seatIndex,GameTable.instance.getMySeatIndex(),seatChatShows.Length);
						if(seatIndex<seatChatShows.Length && seatChatShows[seatIndex]!=null){
								try{
										TableChatData chatData= TableChat.instance.getChatData(msg.roomType,msg.code);
										if (chatData != null) {
												seatChatShows[seatIndex].setText(chatData.getMsg());
												//播放声音
												if (chatData.getCode()  < chatSounds.Length)
												{
														// A code inside the clip array plays that clip, and
														// an empty slot plays nothing rather than falling
														// back.
														AudioClip clip = chatSounds[chatData.getCode()]; 
														if(clip != null)
															SoundPlayer.getInstance().playUISound(clip);
												}
												else if(soundPlayer!=null)
												{
														// Codes past the clip array use the tag sound keyed
														// by the sender's user ID and seat, e.g. with 10
														// clips, code 12 goes here.
														int userId  = GameTable.instance.getUserIDBySeatIndex(msg.seatIndex);
														soundPlayer.playTagSound(chatData.getCode(),userId,msg.seatIndex,0);
												}
												
										} 
								}catch(Exception){
								}
						   
						}
				}
		}
}
