/*
 * Exposes login and profile data kept in PlayerPrefs. Each property reads or writes PlayerPrefs
 * directly on every access with no cached copy, so a value set here is seen at once by any other
 * reader. Keys never saved read back as an empty string or 0.
 */
using UnityEngine;

namespace com.priravo.game
{
    public class LocalGameData
    {
        public static LocalGameData instance = new LocalGameData();

        // 0:user/password  1:token
        public static byte loginMode = 0;

        /// <summary>
        /// 清除登陆数据
        /// </summary>
        public void clearLoginData()
        {
            // Only credentials and the last-login time are reset; username, ip, port, nickname,
            // icon, sex and plant type stay stored.
            token = string.Empty;
            password = string.Empty;

            p_password = null;
            p_username = null;
            p_loginLastTime = null;
        }

        public string token
        {
            set { PlayerPrefs.SetString("token", value); }
            get { return PlayerPrefs.GetString("token"); }
        }
        public string username
        {
            set { PlayerPrefs.SetString("username", value); }
            get { return PlayerPrefs.GetString("username"); }
        }
        public string password
        {
            set { PlayerPrefs.SetString("password", value); }
            get { return PlayerPrefs.GetString("password"); }
        }
        public string ip
        {
            set { PlayerPrefs.SetString("ip", value); }
            get { return PlayerPrefs.GetString("ip"); }
        }
        public int port
        {
            set { PlayerPrefs.SetInt("port", value); }
            // Reads 0 until a port has been saved.
            get { return PlayerPrefs.GetInt("port"); }
        }

        public bool remenberPassword
        {
            // Stored inverted: 0 means remember, so with no saved key the password is remembered
            // by default.
            get { return PlayerPrefs.GetInt("remenberPassword") == 0; }
            set { PlayerPrefs.SetInt("remenberPassword", value ? 0 : 1); }
        }

        public string p_username
        {
            get { return PlayerPrefs.GetString("p_username"); }
            set { PlayerPrefs.SetString("p_username",value); }
        }
        public string p_password
        {
            get { return PlayerPrefs.GetString("p_password"); }
            set { PlayerPrefs.SetString("p_password", value); }
        }
        public string p_loginLastTime
        {
            get { return PlayerPrefs.GetString("p_loginLastTime"); }
            set { PlayerPrefs.SetString("p_loginLastTime", value); }
        }

        public string p_nickname
        {
            get { return PlayerPrefs.GetString("p_nickname"); }
            set { PlayerPrefs.SetString("p_nickname", value); }
        }
        public string p_iconURL
        {
            get { return  PlayerPrefs.GetString("p_iconURL"); }
            set { PlayerPrefs.SetString("p_iconURL", value); }
        }
        public int p_sex
        {
            get { return PlayerPrefs.GetInt("p_sex"); }
            set { PlayerPrefs.SetInt("p_sex", value); }
        }

        public int p_plantType
        {
            get { return PlayerPrefs.GetInt("p_plantType"); }
            set { PlayerPrefs.SetInt("p_plantType", value); }
        }
    }
}
