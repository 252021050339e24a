// Stand-in of the ShareSDK plug-in (namespace cn.sharesdk.unity3d; not the maker's code). It never
// talks to WeChat: every request is recorded in ShareSDK.Requests and answered one frame later
// (a coroutine on the component) with what a test put in the static answer fields
// (AuthState/AuthInfo, UserInfoState/UserInfo, ShareState/ShareResult); unset, every answer is
// Fail with a result holding "msg". A share answer also raises onshareid with the
// ThirdPartyConfig code (1 success, 2 error, 3 cancel) and the shareType of the request.
// wxPay only records its parameters: callers have no result path, so nothing is ever paid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType { WeChat = 22, WeChatMoments = 23 }
    public enum ResponseState { Begin, Success, Fail, Cancel }
    public enum ContentType { Auto, Text, Image, WebPage }

    public static class ThirdPartyConfig
    {
        public const int SHARE_SUCCESS = 1;
        public const int SHARE_ERROR = 2;
        public const int SHARE_CAncel = 3;
    }

    /// <summary>What is to be shared; every Set* stores into content under its own name
    /// ("text", "title", "titleUrl", "imageUrl", "imagePath", "url", "urlDescription", "comment",
    /// "site", "siteUrl", "musicUrl", "shareType" as a ContentType).</summary>
    public class ShareContent
    {
        public readonly Hashtable content = new Hashtable();
        public void SetText(string v) { content["text"] = v; }
        public void SetTitle(string v) { content["title"] = v; }
        public void SetTitleUrl(string v) { content["titleUrl"] = v; }
        public void SetImageUrl(string v) { content["imageUrl"] = v; }
        public void SetImagePath(string v) { content["imagePath"] = v; }
        public void SetUrl(string v) { content["url"] = v; }
        public void SetUrlDescription(string v) { content["urlDescription"] = v; }
        public void SetComment(string v) { content["comment"] = v; }
        public void SetSite(string v) { content["site"] = v; }
        public void SetSiteUrl(string v) { content["siteUrl"] = v; }
        public void SetMusicUrl(string v) { content["musicUrl"] = v; }
        public void SetShareType(ContentType v) { content["shareType"] = v; }
    }

    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);
        public delegate void OnShareId(int shareid, int type);

        public EventHandler authHandler, shareHandler, showUserHandler, getFriendsHandler, followFriendHandler;
        public OnShareId onshareid;
        /// <summary>Set by callers before a share (1 marks Moments); handed back as onshareid's type.</summary>
        public int shareType;

        /// <summary>One recorded call: kind is "Authorize", "CancelAuthorize", "GetAuthInfo",
        /// "GetUserInfo", "ShareContent" (content set) or "wxPay" (payParams set).</summary>
        public sealed class Request
        {
            public int reqID;
            public string kind;
            public PlatformType platform;
            public Hashtable content;
            public Dictionary<string, string> payParams;
            public int shareType;
        }

        // ---- test hooks ----
        public static readonly List<Request> Requests = new List<Request>();
        public static ResponseState AuthState = ResponseState.Fail;
        /// <summary>What GetAuthInfo returns once a platform is authorized (empty table when unset).</summary>
        public static Hashtable AuthInfo;
        public static ResponseState UserInfoState = ResponseState.Fail;
        public static Hashtable UserInfo;
        public static ResponseState ShareState = ResponseState.Fail;
        public static Hashtable ShareResult;
        private static readonly HashSet<PlatformType> authorized = new HashSet<PlatformType>();
        private static int nextReqID;

        public static bool IsAuthorized(PlatformType platform) { return authorized.Contains(platform); }

        /// <summary>Clears the record, the authorizations and the answers (back to Fail).</summary>
        public static void ResetStandIn()
        {
            Requests.Clear(); authorized.Clear();
            AuthState = UserInfoState = ShareState = ResponseState.Fail;
            AuthInfo = UserInfo = ShareResult = null;
        }

        private Request Record(string kind, PlatformType platform)
        {
            var r = new Request { reqID = ++nextReqID, kind = kind, platform = platform, shareType = shareType };
            Requests.Add(r);
            return r;
        }

        public void Authorize(PlatformType platform)
        {
            var r = Record("Authorize", platform);
            StartCoroutine(Answer(r, AuthState, AuthInfo));
        }

        public void CancelAuthorize(PlatformType platform)
        {
            Record("CancelAuthorize", platform);
            authorized.Remove(platform);
        }

        /// <summary>null until an Authorize answered Success.</summary>
        public Hashtable GetAuthInfo(PlatformType platform)
        {
            Record("GetAuthInfo", platform);
            if (!authorized.Contains(platform)) return null;
            return AuthInfo != null ? new Hashtable(AuthInfo) : new Hashtable();
        }

        public void GetUserInfo(PlatformType platform)
        {
            var r = Record("GetUserInfo", platform);
            StartCoroutine(Answer(r, UserInfoState, UserInfo));
        }

        public void ShareContent(PlatformType platform, ShareContent content)
        {
            var r = Record("ShareContent", platform);
            r.content = content != null ? new Hashtable(content.content) : new Hashtable();
            StartCoroutine(Answer(r, ShareState, ShareResult));
        }

        public void wxPay(Dictionary<string, string> paras)
        {
            var r = Record("wxPay", PlatformType.WeChat);
            r.payParams = paras != null ? new Dictionary<string, string>(paras) : new Dictionary<string, string>();
        }

        private IEnumerator Answer(Request r, ResponseState state, Hashtable data)
        {
            yield return null;
            Hashtable result = state == ResponseState.Success
                ? (data != null ? new Hashtable(data) : new Hashtable())
                : new Hashtable { { "msg", state == ResponseState.Cancel ? "cancelled" : "no WeChat in this build" }, { "stack", "" } };
            switch (r.kind)
            {
                case "Authorize":
                    if (state == ResponseState.Success) authorized.Add(r.platform);
                    authHandler?.Invoke(r.reqID, state, r.platform, result);
                    break;
                case "GetUserInfo":
                    showUserHandler?.Invoke(r.reqID, state, r.platform, result);
                    break;
                case "ShareContent":
                    shareHandler?.Invoke(r.reqID, state, r.platform, result);
                    int code = state == ResponseState.Success ? ThirdPartyConfig.SHARE_SUCCESS
                        : state == ResponseState.Cancel ? ThirdPartyConfig.SHARE_CAncel : ThirdPartyConfig.SHARE_ERROR;
                    onshareid?.Invoke(code, r.shareType);
                    break;
            }
        }
    }

    /// <summary>JSON text of Hashtable/IDictionary, ArrayList/IList, strings, numbers, bools and null
    /// (other values as their ToString() string).</summary>
    public static class MiniJSON
    {
        public static string jsonEncode(object json)
        {
            var sb = new StringBuilder();
            Write(sb, json);
            return sb.ToString();
        }

        private static void Write(StringBuilder sb, object v)
        {
            switch (v)
            {
                case null: sb.Append("null"); break;
                case bool b: sb.Append(b ? "true" : "false"); break;
                case string s: WriteString(sb, s); break;
                case char c: WriteString(sb, c.ToString()); break;
                case Enum e: WriteString(sb, e.ToString()); break;
                case float f: sb.Append(float.IsFinite(f) ? f.ToString("R", CultureInfo.InvariantCulture) : "null"); break;
                case double d: sb.Append(Num(d)); break;
                case IFormattable n when v is sbyte || v is byte || v is short || v is ushort || v is int || v is uint || v is long || v is ulong || v is decimal:
                    sb.Append(n.ToString(null, CultureInfo.InvariantCulture)); break;
                case IDictionary dict:
                    sb.Append('{');
                    bool first = true;
                    foreach (DictionaryEntry kv in dict)
                    {
                        if (!first) sb.Append(',');
                        first = false;
                        WriteString(sb, Convert.ToString(kv.Key, CultureInfo.InvariantCulture));
                        sb.Append(':');
                        Write(sb, kv.Value);
                    }
                    sb.Append('}');
                    break;
                case IEnumerable list:
                    sb.Append('[');
                    bool firstItem = true;
                    foreach (object item in list)
                    {
                        if (!firstItem) sb.Append(',');
                        firstItem = false;
                        Write(sb, item);
                    }
                    sb.Append(']');
                    break;
                default: WriteString(sb, v.ToString()); break;
            }
        }

        private static string Num(double d)
        {
            if (double.IsNaN(d) || double.IsInfinity(d)) return "null";
            return d.ToString("R", CultureInfo.InvariantCulture);
        }

        private static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }
    }
}
