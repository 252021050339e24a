/*
 * Single die view with three states, driven by the Animator bool "running". ready and hide hide
 * both the rolling object and the result and stop the animation. throwSeZi activates the die,
 * shows the rolling object and plays the optional sound. openSeZi shows the result through the tag
 * switch.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.comp
{
    public class Sezi : MonoBehaviour
    {
        [SerializeField]
        private Animator amin;
        [SerializeField]
        private GameObject yaoSezi;
        [SerializeField]
        private UIDisplayTagSwitch sezi;
        [SerializeField]
        private AudioClip dasaiziSound;

        void Start()
        {
            ready();
        }

        public void hide()
        {
            ready();
        }

        public void ready()
        {
            yaoSezi.SetActive(false);
            sezi.gameObject.SetActive(false);
            // Clears the flag so a later throw starts the rolling animation again.
            amin.SetBool("running", false);
        }

        public void throwSeZi()
        {
            gameObject.SetActive(true);
            yaoSezi.SetActive(true);
            sezi.gameObject.SetActive(false);
            amin.SetBool("running", true);

            if (dasaiziSound != null)
            {
                SoundPlayer.getInstance().playUISound(dasaiziSound);
            }
        }

        public void openSeZi(int num)
        {
            yaoSezi.SetActive(false);
            sezi.gameObject.SetActive(true);
            sezi.showTag(num);
            amin.SetBool("running", false);
        }
    }
}
