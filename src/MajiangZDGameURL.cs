/*
 * Implements IGameURL with constant addresses for this build's web root, game-record service and
 * app download page; nothing changes at run time.
 */
using com.priravo.game;

public class MajiangZDGameURL: IGameURL
{
    #region IGameURL 成员

    public string WEB_ROOT
    {
        get { return "http://localhost/majiang_zd/"; }
    }

    public string WEB_TJ
    {
        get { return "http://studio.example/gamerecord/"; }
    }

    public string APP_PAGE
    {
        get { return "http://www.fir.im/app-a"; }
    }
    #endregion
}
