/*
 * Implements IGameURL with constant addresses for this build's web root, data query service and
 * app download page.
 */
using com.priravo.game;

public class MajiangGameSwitchURL : IGameURL
{
    #region IGameURL 成员

    public string WEB_ROOT
    {
        get { return "http://203.0.113.20/majiang6/"; }
    }

    public string WEB_TJ
    {
        get { return "http://www.partner-a.example/dataQuery/"; }
    }
    public string APP_PAGE
    {
        get { return "http://www.fir.im/app-c"; }
    }
    #endregion
}
