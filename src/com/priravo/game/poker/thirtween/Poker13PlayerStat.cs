/*
 * Extends PokerGamePlayerStat with a COMPLETE constant of 1024.
 */
using com.priravo.game.poker.core;
namespace com.priravo.game.poker.thirtween
{
public class Poker13PlayerStat : PokerGamePlayerStat
{
    public const int COMPLETE = 1024;
}
}
