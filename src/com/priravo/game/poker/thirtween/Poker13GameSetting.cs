/*
 * Defines two integer mode constants with the values 1 and 2.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.thirtween.core;
namespace com.priravo.game.poker.thirtween
{
public class Poker13GameSetting
{
    public const int ZHUANG_MODE = 1;
    public const int ADD_COLOR_MODE = 2;
}
}
