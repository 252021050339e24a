/*
 * Implements IGameURL for this build: each getter returns a constant address for the web root, the
 * game-record service or the app page.
 */
using com.priravo.game;

public class MajiangSXGameURL : IGameURL
{
    #region IGameURL 成员

    public string WEB_ROOT
    {
        get { return "http://game.partner-c.example/majiang_sx/"; }
    }

    public string WEB_TJ
    {
        get { return "http://game.partner-c.example/gamerecord/"; }
    }

    public string APP_PAGE
    {
        get { return "http://www.fir.im/app-g"; }
    }

    #endregion
}
