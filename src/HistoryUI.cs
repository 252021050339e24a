/*
 * Drives an Animator's "show" bool to toggle, open or close the history panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class HistoryUI : MonoBehaviour {

    [SerializeField]
    private Animator anim;

	void Start () {
	
	}
	
    public void checkShow()
    {
        anim.SetBool("show", !anim.GetBool("show"));
    }

    public void hide()
    {
        anim.SetBool("show", false);
    }

    public void show()
    {
        anim.SetBool("show", true);
    }
}
