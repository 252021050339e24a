/*
 * Callback type that receives an integer seat index and a short poker code.
 */
using UnityEngine;

namespace com.priravo.game.ui.sound
{
    public delegate void OnPokerSound(int seatIndex, short pokerCode);
}
