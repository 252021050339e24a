/*
 * Password-change dialog. confirm checks the fields in a fixed order and shows the first failing
 * check as an alert. When every check passes, it sends the MD5 hashes of the old and new passwords
 * together with the serialized type byte, then clears the fields and hides itself.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.utils;

namespace com.priravo.game.ui.main
{
    public class PasswordEditor : MonoBehaviour
    {
        /// <summary>
        /// Sent unchanged as the first argument of the password message.
        /// </summary>
        [SerializeField]
        private byte type = 0;
        [SerializeField]
        private InputField password = null;
        [SerializeField]
        private InputField newPassword = null;
        [SerializeField]
        private InputField newPassword2 = null;
        void Start()
        {
        }

        public void close()
        {
            gameObject.SetActive(false);
        }
        void reset()
        {
            password.text = string.Empty;
            newPassword.text = string.Empty;
            newPassword2.text = string.Empty;
        }
        public void confirm()
        {
            // Only the emptiness checks trim. The match and sameness checks compare raw text, so '
            // abc' and 'abc' count as different.
            if (password.text.Trim() == string.Empty)
            {
                Alert.alert(GlobalLgConfig.ALERT_NEED_INPUT_PASSWORD);
            }
            else if (newPassword.text.Trim() == string.Empty)
            {
                Alert.alert(GlobalLgConfig.ALERT_NEED_INPUT_NEW_PASSWORD);
            }
            else if (newPassword.text != newPassword2.text)
            {
                Alert.alert(GlobalLgConfig.ALERT_INPUT_PASSWORD_NO_SAME);
            }
            else if (newPassword.text == password.text)
            {
                Alert.alert(GlobalLgConfig.ALERT_INPUT_NEW_PASSWORD_SAME);
            }
            else
            {
                // Both values go through the same hash helper, so the message carries only hashes.
                string pass = MD5Utils.PHP_MD5(password.text);
                string npss = MD5Utils.PHP_MD5(newPassword.text);
                GameSocket.instance.send(new com.priravo.gate.message.MsgPassword(this.type, pass, npss));
                // Clears the fields before hiding, so the dialog starts empty when it is next
                // activated.
                reset();
                close();
            }
        }

    }
}
