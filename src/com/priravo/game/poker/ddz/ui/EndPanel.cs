/*
 * Holds inspector references to a win object and a lose object; Start and OnEnable have empty
 * bodies and nothing here toggles either object.
 */
using UnityEngine;
using com.priravo.game.poker.message;


namespace com.priravo.game.poker.ddz.ui
{
    public class EndPanel : MonoBehaviour
    {
        [SerializeField]private GameObject win;
        [SerializeField]private GameObject lose;


        public EndPanel()
        {

        }
        // Use this for initialization
        void Start()
        {
        }

        void OnEnable()
        {

        }

       


    }
}
