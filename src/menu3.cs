/*
 * Switches a menu between seven panels. Each public method first makes the menu visible and hides
 * every panel through hideAll, then shows the panel it is named for. notice leaves all of them
 * hidden. Start hides the menu, and hidethis hides it again.
 */
using UnityEngine;

public class menu3 : MonoBehaviour {


    [SerializeField]
    private GameObject topPanel;

    [SerializeField]
    private GameObject buyPanel;

    [SerializeField]
    private GameObject exchangePanel;

    [SerializeField]
    private GameObject kefuPanel;

    [SerializeField]
    private GameObject userPanel;

    [SerializeField]
    private GameObject bankPanel;

    [SerializeField]
    private GameObject buyGoodsPanel;
    void Start ()
    {
         this.gameObject.SetActive (false);
        
      

	}

    public void hidethis()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// This also activates the menu itself before hiding the panels, and any unassigned panel is
    /// skipped.
    /// </summary>
    private void hideAll() {
        this.gameObject.SetActive(true);
        if (topPanel != null) {
            topPanel.SetActive(false);
        }
        if (buyPanel != null)
        {
            buyPanel.SetActive(false);
        }
        if (exchangePanel != null)
        {
            exchangePanel.SetActive(false);
        }
        if (kefuPanel != null)
        {
            kefuPanel.SetActive(false);
        }
        if (userPanel != null)
        {
            userPanel.SetActive(false);
        }
        if (bankPanel != null) {
            bankPanel.SetActive(false);
        }
        if (buyGoodsPanel != null)
        {
            buyGoodsPanel.SetActive(false);
        }
    }

    public void top()
    {
        hideAll();
        // Unlike hideAll and buyGoods, the top, buy, exchange, kefu, user and bank methods need
        // their panel assigned, because they call SetActive on it without a null check.
        topPanel.SetActive(true);
    }

    public void buy()
    {
        hideAll();
        buyPanel.SetActive(true);
    }

    public void exchange()
    {
        hideAll();
        exchangePanel.SetActive(true);
    }

    public void buyGoods()
    {
        hideAll();
        if (buyGoodsPanel != null)
        {
            buyGoodsPanel.SetActive(true);
        }
    }

    public void kefu()
    {
        hideAll();
        kefuPanel.SetActive(true);
    }

    public void user()
    {
        hideAll();
         userPanel.SetActive(true);
    }

    public void bank()
    {
        hideAll();
        bankPanel.SetActive(true);
    }

    public void notice()
    {
        hideAll();
    } 
}
