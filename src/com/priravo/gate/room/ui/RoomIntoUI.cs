/*
 * Room-number entry. It parses the input field as an integer, goes to that game room only when the
 * number lies within [minNumber, maxNumber], and otherwise alerts; either way the field is
 * cleared. checkAutoTo runs the same range check without any alert.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game;

namespace com.priravo.gate.room.ui
{
    public class RoomIntoUI : MonoBehaviour{

        [SerializeField]
        InputField inputText = null;

        [SerializeField]
        int minNumber = 100000;
        [SerializeField]
        int maxNumber = 999999;

        public void toRoom(int roomID)
        {
            // An ID of zero shows a fixed alert instead of entering.
            if (roomID == 0)
            {
                Alert.alert("功能开发中");
            }
            else
            {
                GameControler.instance.toGameRoom(roomID);
            }
        }

        public void toRoom()
        {
            int num = getNum();
            // Example with the defaults: 123456 enters, while 12345 or an empty field (read as 0)
            // alerts.
            if (num >= minNumber && num <= maxNumber)
            {
                GameControler.instance.toGameRoom(num);
                inputText.text = string.Empty;
            }
            else
            {
                Alert.alert(GlobalLgConfig.ALERT_ROOM_ERROR_NUMER);
                inputText.text = string.Empty;
            }
        }

        private int getNum()
        {
            if (inputText != null)
            {
                string value = inputText.text;
                try
                {
                    // Any parse failure, including empty or overflowing text, is logged and yields
                    // 0, which fails the range check.
                    return int.Parse(value);
                }
                catch (System.Exception ex)
                {
                    GLog.log(ex.ToString());
                }
            }
            return 0;
        }

        public void checkAutoTo()
        {
            // Out-of-range numbers are ignored here, and the text stays in place.
            int num = getNum();
            if (num >= minNumber && num <= maxNumber)
            {
                toRoom();
            }
        }
    }
}
