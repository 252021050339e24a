/*
 * Implements IGameURL with constant addresses for this build's web root, game-record service and
 * app download page; nothing changes at run time.
 */
using com.priravo.game;

public class MajiangK5XSYGameURL : IGameURL
{
    #region IGameURL 成员

    public string WEB_ROOT
    {
        get { return "http://studio.example/majiang2/"; }
    }

    public string WEB_TJ
    {
        get { return "http://studio.example/gamerecord/"; }
    
    }

    public string APP_PAGE
    {
        get { return "http://fir.im/app-f"; }
    }

    #endregion
}
