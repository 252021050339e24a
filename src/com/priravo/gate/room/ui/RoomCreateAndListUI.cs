/*
 * Switches between a create view and a list view by setting two groups of objects to opposite
 * states. It starts in list mode.
 */
using UnityEngine;

namespace com.priravo.gate.room.ui
{
    public class RoomCreateAndListUI : MonoBehaviour{
        [SerializeField]
        GameObject[] createUIs = null;

        [SerializeField]
        GameObject[] listUIs = null;

        // Use this for initialization
        void Start()
        {
            createMode(false);
        }

        public void createMode(bool mode)
        {

            // Null entries in the create group are skipped.
            for (int i = 0, l = createUIs.Length; i < l; i++)
            {
                if (createUIs[i] != null)
                {
                    createUIs[i].SetActive(mode);
                }
            }

            for (int i = 0, l = listUIs.Length; i < l; i++)
            {
                // List objects get the inverse of mode, so only one group is shown at a time.
                listUIs[i].SetActive(!mode);
            }
        }



    }

}
