/*
 * Button handler that returns to the hall by asking GameControler to reload "hall".
 */
using UnityEngine;
using UnityEngine.UI;
namespace com.priravo.game.poker.pdk.ui
{
    public class TemporaryLeaveBtn : MonoBehaviour
    {
        public void toHome()
        {
            GameControler.instance.reload("hall");
        }
    }
}
