/*
 * Implements IGameURL with fixed addresses for this build's web root, game-record service and app
 * download page, all returned as constants.
 */
using com.priravo.game;

public class GameConfigMajiangK5XGameURL : IGameURL
{
    #region IGameURL 成员

    public string WEB_ROOT
    {
        get { return "http://203.0.113.10/majiang/"; }
    }

    public string WEB_TJ
    {
        get { return "http://203.0.113.10/gamerecord/"; }
    }

    public string APP_PAGE
    {
        get { return "http://fir.im/app-b"; }
    }

    #endregion
}
