/*
 * Button handlers for manual tests: Vibrate toggles the assigned VibratePlayer, clearPokerStat
 * resets PokerStatDataCenter, and sendTest sends an EmptyMessage with the given code over
 * GameSocket.instance.
 */
using System;
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;
using com.priravo.game.poker.thirtween.core;
using com.priravo.game.poker.ui;
using com.priravo.net;
using com.priravo.utils;
using UnityEngine;
using Random = UnityEngine.Random;

public class TestPanel : MonoBehaviour
{
    public VibratePlayer player;

    // Use this for initialization
    void Start()
    {
    }

    public void Vibrate()
    {
        player.startStop();
    }

    public void clearPokerStat()
    {
        PokerStatDataCenter.reset();
    }

    public void sendTest(int code)
    {
        // The int is cast to short unchecked, so 32768 wraps to -32768.
        GameSocket.instance.send(new EmptyMessage((short)code));
    }
}
