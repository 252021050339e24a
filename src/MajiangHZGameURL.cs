/*
 * Implements IGameURL for this build: each getter returns a constant address for the web root, the
 * game-record service or the app page.
 */
using com.priravo.game;

public class MajiangHZGameURL : IGameURL
{
    #region IGameURL 成员

    public string WEB_ROOT
    {
        get { return "http://203.0.113.30/majiang_hz/";
        }
    }

    public string WEB_TJ
    {
        get { return "http://game.partner-b.example/gamerecord/"; }
    }

    public string APP_PAGE
    {
        get { return "http://www.fir.im/app-e"; }
    }

    #endregion
}
