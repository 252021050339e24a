using UnityEngine;

/// <summary>
/// One chip value of ChouMaSelectorUI; the selected mark shows while it is the chosen one.
/// </summary>
public class ZhuMaItem : MonoBehaviour
{
    public int zhuma;

    [SerializeField]
    private GameObject selectedMark;

    public void setSelectedMode(bool selected)
    {
        if (selectedMark != null)
        {
            selectedMark.SetActive(selected);
        }
    }
}
