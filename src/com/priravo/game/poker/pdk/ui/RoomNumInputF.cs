/*
 * Spreads the input field's text over a row of Text boxes, one character per box.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.pdk.ui
{
    public class RoomNumInputF : MonoBehaviour
    {
        [SerializeField]
        private Text[] txtList;
        [SerializeField]
        private InputField relatTxt;

        public void updateTxt()
        {
            string str = null;
            if (relatTxt != null)
            {
                str = relatTxt.text;
            }
            
            int strLen = str == null ? 0 : str.Length;
            int txtLen = txtList == null ? 0 : txtList.Length;
            // Extra characters are dropped and unused boxes are emptied, e.g. "123" over six boxes
            // fills three and clears three. A missing field clears every box.
            for (int i = 0; i < txtLen; i++)
            {
                if (i < strLen)
                {
                    txtList[i].text = str[i] + "";
                }else
                {
                    txtList[i].text = string.Empty;
                }
           }
        }

    }
}
