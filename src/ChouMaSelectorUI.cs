/*
 * Picks a stake amount. Clicking a ZhuMaItem selects it, deselects the previous one, pushes its
 * value to the label and to every NumberStep, then hides this panel; Start does the same for the
 * default item.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChouMaSelectorUI : MonoBehaviour
{

    [SerializeField]
    private NumberStep[] numberStops;
    [SerializeField]
    private Text text;
    [SerializeField]
    private ZhuMaItem defaultItem; 

    private int step;
    /// <summary>
    /// Static, so the current choice is shared by every instance of this selector.
    /// </summary>
    private static ZhuMaItem lastClickObj;

    void Start()
    {
        onClick(defaultItem);
    }

    public void onClick(ZhuMaItem zm)
    {
        // Re-clicking the already selected item skips the update but still hides the panel.
        if (lastClickObj != zm)
        {

            if (lastClickObj != null)
            {
                lastClickObj.setSelectedMode(false);
            }
            lastClickObj = zm;
            lastClickObj.setSelectedMode(true);
            setChouMa(lastClickObj.zhuma);
        }
        gameObject.SetActive(false);
    }


    public void setChouMa(int chouMa)
    {
        step = chouMa;
        text.text = step.ToString();
        for (int i = 0, len = numberStops.Length; i < len; i++)
        {
            numberStops[i].setStep(step);
        }
    }
}
