/*
 * Implements IGameURL with fixed addresses for this build's web root, game-record service and app
 * download page, returned as constants.
 */
using com.priravo.game;

public class MajiangHNSYGameURL : IGameURL
{
    #region IGameURL 成员

    public string WEB_ROOT
    {
        get { return "http://hnsy.studio.example/majiang/"; }
    }

    public string WEB_TJ
    {
        get { return "http://hnsy.studio.example/gamerecord/"; }
    }

    public string APP_PAGE
    {
        get { return "http://www.fir.im/app-d"; }
    }

    #endregion
}
