/*
 * Holds game-wide constants and static settings. These cover a fixed 1920x1080 stage and its
 * corner points, four seat positions and colours, shot and bet limits, the seat-reversal flag and
 * index map, config key names and local table paths. The instance members carry session fields,
 * and Awake and setup have empty bodies. CacheAuthorizer bundles product, domain, size, expiration
 * and signature for a cache request and checks them in its setup.
 */
using UnityEngine;

/// <sumarry>
/// コードから読み込み
/// </sumarry>
public class Configs : MonoBehaviour {
    private const int actionPointRecoverIntervalSec_g = 120;    /// AP回復タイム
    public const string SERVER_IP = "10.24.248.75";

    private const string SERVER_PORT = "80";
    /// Configパラメータ
    /// <summary>
    /// guestログインと通常のログインの判別にいる
    /// </summary>
    public int isendfalg;

    //最新的累计火力值
    public int battlecount_g;

    /// <summary>
    /// 強制ログアウト中フラグ
    /// </summary>
    public bool isForceDisconnect_;

    public string guestId_;
    // ローカル開発モードフラグ
    private bool isLocalDevelopMode_;
    public float downloadTimeOut_ = 50.0f;
    public string accountId_ = "demoUser1";
    private string playerId_ = "hoge";

    /// <summary>
    /// The entity and effect classes in this program subtract half of each dimension from a stage
    /// point to get centre-origin local coordinates.
    /// </summary>
    public  static readonly int screenWidth_ = 1920;
    public  static readonly int screenHeight_ = 1080;




    public static readonly Rect stageRect_ = new Rect(0, 0, screenWidth_, screenHeight_);

    /// <summary>
    /// Unlike the readonly stage values around it, this is a mutable static; it defaults to (1, 1).
    /// </summary>
    public static Vector2 stageScale = Vector2.one;

    /// <summary>
    /// Corners of stageRect_ in bottom-left origin coordinates: y grows upward, so both top corners
    /// have y = screenHeight_.
    /// </summary>
    public static readonly Vector2 rect_TL = new Vector2(0, screenHeight_);
    public static readonly Vector2 rect_TR = new Vector2(screenWidth_, screenHeight_);
    public static readonly Vector2 rect_BL = new Vector2(0, 0);
    public static readonly Vector2 rect_BR = new Vector2(screenWidth_, 0);
    /// <summary>
    /// One entry per seat index 0 to 3. Seats 0 and 1 sit 55 units above the bottom, at a quarter
    /// and three quarters of the width. Seats 2 and 3 mirror them 55 units below the top. At
    /// 1920x1080 these are (480,55), (1440,55), (1440,1025) and (480,1025).
    /// </summary>
    public static readonly Vector2[] playPos = {
        new Vector2(screenWidth_ / 4 , 55),
        new Vector2(screenWidth_ / 4 * 3, 55),
        new Vector2(screenWidth_ / 4 * 3, screenHeight_ - 55),
        new Vector2(screenWidth_ / 4, screenHeight_ - 55)
    };
    /// <summary>
    /// Colour per seat index, in the same order as playPos.
    /// </summary>
    public static readonly Color[] playerColor = {
        new Color32(250, 250, 128, 255),
        new Color32(128, 250, 128, 255),
        new Color32(128, 128, 250, 255),
        new Color32(250, 128, 250, 255),
    };

    public static readonly double minShotTimeGap = 330; // ms
    public static readonly int sameTimeMaxBullet = 10;
    public static readonly int ADDBets = 500;
    public static readonly int MAXBets = 9000;
    /// <summary>
    /// BootUp.Login sets this from the local seat, and EffectManager.playSeaWave reads it to choose
    /// the wave's direction.
    /// </summary>
    public static bool Reverse = false;
    /// <summary>
    /// Swaps the top and bottom seat pairs: 0 maps to 2, 1 to 3, 2 to 0 and 3 to 1, so applying it
    /// twice returns the starting index.
    /// </summary>
    public static int[] reIndex = new int[] { 2, 3, 0, 1 };

    public static readonly short LOCKFISH_NUM = -10000;
    /// <summary>
    /// 使用禁止文字コード
    public readonly static string invalidCharaCode_g = "[\\u0000-\\u007F\\u203E\\uFF61-\\uFF9F\\uFFE5\\uFF03-\\uFF06\\uFF0A\\uFF20\\u00A7ç\\u00A5\\u00AF\\u3000\\u2002-\\u200B\\u202F]";
    public readonly static string ircPassword_g     = "IRC_PASSWORD_PLACEHOLDER";
    /// netcafe
    /// ネットカフェのハッシュキー
    private readonly static string netcafeGameId_g = "NETCAFE_GAME_ID_PLACEHOLDER";
    private readonly static string netcafePassPhraseKey_g = "NETCAFE_PASSPHRASE_PLACEHOLDER";
    public  readonly static string netcafeToolURL_g = "https://www.paynetcafe.com/contents/timetool/";
    public  readonly static string netcafeDevToolURL_g = "http://test.paynetcafe.com/contents/timetool/";
    /// <summary>
    /// FmsUploader APIキー
    private readonly static byte[] uploaderKey_g = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
    public static string localWebServerHost_g = string.Empty;

    /// ip接続先
    private static string localIrcServerHost_g = string.Empty;
    private static int localIrcPolicyPort_g = 10843;

    public static string HtmlRootPath = string.Empty;
    public static string APIRootPath = string.Empty;

    /// configキー
    private readonly static string webHostKeyName_g        = "web"; 
    private readonly static string assetHostKeyName_g      = "asset";
    private readonly static string ircHostKeyName_g        = "irc";
    private readonly static string ircPolicyPortName_g     = "ircPolicyPort";
    private readonly static string IGAPath_g               = "IGAPath";
    private readonly static string ircPasswordKeyName_g    = "ircPass";


    /// ファイルパス
    public readonly static string jsonFilePath_g    = "file://" + Application.dataPath + "/../../../table/json/";
    public readonly static string msgpackFilePath_g = "file://" + Application.dataPath + "/../../../table/msgpack/";

	public string m_assetbundlePath = string.Empty;

    void Awake() {
    }

    public void setup( string hostName ) {
    }

    /// <summary>
    /// キャッシュ認可リクエスト
    /// </summary>
    public class CacheAuthorizer {
        private string product_ = string.Empty;
        private long   size_;
        private int    expiration_;
        private string domain_ = string.Empty;
        private string signature_ = string.Empty;
        private bool   valid_ = false;
        /// <summary>
        /// ctor
        /// </summary>
        public CacheAuthorizer() {
        }
        /// <summary>
        /// Stores the request fields exactly as given; nothing is validated until setup runs.
        /// </summary>
        public CacheAuthorizer( string product, string domain,
                                long size, int expiration,
                                string signature ) {
            product_    = product;
            size_       = size;
            expiration_ = expiration;
            domain_     = domain;
            signature_  = signature;
        }
        /// <summary>
        /// setup
        /// </summary>
        public void setup() {
            // Returns at once if already valid. Otherwise it returns early when product, domain or
            // signature is empty or when size is zero or negative.
            if( true == IsValid ) {
                return;
            }
            // パラメータチェック
            if( string.Empty == product_      || 0L >= size_ ||
                string.Empty == domain_       ||
                string.Empty == signature_ )
            {
                return;
            }
        }
        /// <summary>
        /// 有効かどうか
        /// </summary>
        public bool IsValid {
            get { return valid_; }
        }
        public string Product {
            get { return product_; }
        }
        public long Size {
            get { return size_; }
        }
        public string Domain {
            get { return domain_; }
        }
    }
}
