/*
 * Static relay for card input: ClickPoker and DownPoker forward a card code to whichever handlers
 * are attached, and UpPoker reports a release through onPokerDown with code 0. Static delegates
 * outlive scenes, so listeners must detach themselves.
 */
using com.priravo.game.poker;

public class UIPokerSelectCenter
{


    public static OnPokerClickHandler onPokeClick;
    public static OnPokerClickHandler onPokerDown;

    public delegate void OnPokerClickHandler(short pokerCode);

    public static void ClickPoker(short pokerCode)
    {
        if (onPokeClick != null)
        {
            onPokeClick(pokerCode);
        }
    }

    public static void DownPoker(short pokerCode)
    {
        if (onPokerDown != null)
        {
            onPokerDown(pokerCode);
        }
    }
    public static void UpPoker( )
    {
        if (onPokerDown != null)
        {
            onPokerDown(0);
        }
    }
}
