/*
 * Keeps an optional selection image visible exactly while the selected flag is true. The image is
 * refreshed on every assignment and once in Start.
 */
using UnityEngine;
using UnityEngine.UI;
namespace AssemblyCSharp
{
    public class SelectableButton : MonoBehaviour
    {
        [SerializeField]
        private GameObject selectedImg;

        void Start()
        {
            selectHandler();
        }

        private bool _selected;
        public bool selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                selectHandler();
            }
        }

        private void selectHandler()
        {
            // Unity's object test skips the update when no image is assigned or the image has been
            // destroyed.
            if (selectedImg)
            {
                selectedImg.gameObject.SetActive(_selected);
            }
        }
    }
}
