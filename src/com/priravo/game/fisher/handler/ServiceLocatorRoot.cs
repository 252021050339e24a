/*
 * Pausing sets the time scale to 0 and disables every enabled MonoBehaviour, recording each in a
 * set; play() then re-enables what the set holds, runs a garbage collection and restores the time
 * scale to 1. Every ServiceLocatorRoot is switched back on during the pause, so the controllers
 * stay active. Debug text lines are buffered for a scrollable GUI list, whose visibility is a
 * toggled menu flag. FisherHandler decodes incoming packets by protocol code, fills the matching
 * message object from the buffer and hands it to G.Ins.localServer.sBuff.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.priravo.game.fisher.message;
using com.priravo.net;
using System;
public class ServiceLocatorRoot : MonoBehaviour
{
	private enum SubMenu
	{
		Invalid = -1,
		AudioDeubg = 0
	}

	/// <summary>
	/// Indexed by SubMenu values; only index 0 (AudioDeubg) is read or toggled here, and it starts
	/// true.
	/// </summary>
	private bool[] enableMenus_ = new bool[] {
		true,
		true,
		false,
		false,
		false,
		false,
		false
	};

	private HashSet<MonoBehaviour> pauseObjectsList_;

	/// <summary>
	/// Calling pause twice keeps the same set, so the second call adds only behaviours enabled
	/// since the first.
	/// </summary>
	public void pause()
	{
		Debug.LogWarning("pause ALL components");
		// One set from the first pause until play(); play() re-enables only what this set holds.
		if (this.pauseObjectsList_ == null)
		{
			this.pauseObjectsList_ = new HashSet<MonoBehaviour>();
		}

		Time.timeScale = 0.0f;

		MonoBehaviour[] behavs = FindObjectsOfType(typeof(MonoBehaviour)) as MonoBehaviour[];

		foreach (MonoBehaviour behav in behavs)
		{
			// Behaviours that were already off are never recorded, so play() leaves them off.
			if (!behav.enabled)
			{
				continue;
			}
			behav.enabled = false;
			this.pauseObjectsList_.Add(behav);
		}

		// The loop above also disabled each root; re-enabling it and removing it from the set
		// keeps it running while paused and out of play()'s restore list.
		ServiceLocatorRoot[] roots = FindObjectsOfType(typeof(ServiceLocatorRoot)) as ServiceLocatorRoot[];

		foreach (ServiceLocatorRoot root in roots)
		{
			root.enabled = true;

			if (pauseObjectsList_.Contains(root))
			{
				pauseObjectsList_.Remove(root);
			}
		}
	}

	private Rect windowRect = new Rect(320, 100, 300, 300);
	void OnGUI()
	{
	}

	ArrayList messlist = new ArrayList();

	private Vector2 scrollPosition1_;

	/// <summary>
	/// Each message moves the scroll offset down by 40, so after three messages y has grown by 120.
	/// </summary>
	public void addmessage(string mes)
	{
		messlist.Add(mes);

		this.scrollPosition1_.y += 40;
	}
	/// <summary>
	/// Flips the AudioDeubg flag between true and false.
	/// </summary>
	public void showdebug()
	{
		if (enableMenus_[(int)SubMenu.AudioDeubg])
		{
			enableMenus_[(int)SubMenu.AudioDeubg] = false;
		}
		else
		{
			enableMenus_[(int)SubMenu.AudioDeubg] = true;
		}
	}

	/// <summary>
	/// Window callback: draws each buffered message as a label inside a 300 by 300 scroll view, and
	/// lets the window be dragged from a 500 by 500 area at its top-left.
	/// </summary>
	void DoAudioDeubg(int windowID)
	{
		scrollPosition1_ = GUILayout.BeginScrollView(scrollPosition1_, GUILayout.Width(300), GUILayout.Height(300));

		for (int i = 0; i < messlist.Count; i++)
		{
			GUILayout.Label(messlist[i] as string);
		}

		GUILayout.EndArea();

		GUI.DragWindow(new Rect(0, 0, 500, 500));
	}

	/// <summary>
	/// Returns early unless pause() has run since the last play().
	/// </summary>
	public void play()
	{
		if (this.pauseObjectsList_ == null)
		{
			return;
		}

		// Unloads unused assets, then runs two full collections with pending finalizers drained
		// between them, before anything is re-enabled.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		System.GC.WaitForPendingFinalizers();
		System.GC.Collect();

		foreach (MonoBehaviour behav in this.pauseObjectsList_)
		{
			// A behaviour destroyed while paused compares equal to null in Unity and is skipped.
			if (behav != null)
			{
				behav.enabled = true;
			}
		}

		this.pauseObjectsList_.Clear();
		// With the set nulled, a second play() returns early and the next pause() starts a fresh
		// set.
		this.pauseObjectsList_ = null;

		Time.timeScale = 1.0f;
	}

	public void stop() { }
}

namespace com.priravo.game.fisher.handler
{
    /// <summary>
    /// Each known code builds its message and fills it with read(). SCORE replaces the single
    /// stored playerBets; the other codes add to a buffer. Unknown codes fall through the switch
    /// without reading the buffer.
    /// </summary>
    public class FisherHandler : ChannelHandleContext
    {

        public override void decode(ChannelHandleContext ctx, ByteBufferV0 inBuff, short code)
        {
              
             switch (code)
            {
                case FisherProtecalCode.BULLET_FIRE://子弹发射
                    { 
                        com.priravo.game.fisher.message.MsgFisherBulletFire msg = new com.priravo.game.fisher.message.MsgFisherBulletFire();
                        msg.read(inBuff);
                        G.Ins.localServer.sBuff.bulletFiremsg.Add(msg);
                        break;
                    }
                case FisherProtecalCode.BULLET_HIT://情况弹道
                    {
                        com.priravo.game.fisher.message.MsgFisherBulletHit msg = new com.priravo.game.fisher.message.MsgFisherBulletHit();
                        msg.read(inBuff);
                        G.Ins.localServer.sBuff.bulletHitmsg.Add(msg);
                       
                        break;
                    }
                case FisherProtecalCode.FISH_DATA://收到的鱼
                    {
                        com.priravo.game.fisher.message.MsgFisherFishData msg = new com.priravo.game.fisher.message.MsgFisherFishData();
                        msg.read(inBuff);
                        G.Ins.localServer.sBuff.addFish(msg);
                      
                        break;
                    }
                case FisherProtecalCode.GAME_DATA:
                    {
                        com.priravo.game.fisher.message.MsgFisherGameData msg = new com.priravo.game.fisher.message.MsgFisherGameData();
                        msg.read(inBuff);
                        G.Ins.localServer.sBuff.datamsg.Add(msg);
                        break;
                    }
                case FisherProtecalCode.SCORE:
                    {
                        com.priravo.game.fisher.message.MsgFisherScores msg = new com.priravo.game.fisher.message.MsgFisherScores();
                        msg.read(inBuff);
                        G.Ins.localServer.sBuff.playerBets = msg;

                        break;
                    }

            }
           

        }
    }
}
