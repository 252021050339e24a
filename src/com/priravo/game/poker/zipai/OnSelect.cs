/*
 * Callback type that receives an array of PokerType values when invoked.
 */
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.zipai
{
    public delegate void OnSelect(PokerType[] pokerTypes);
}
