/*
 * Per-seat face picker panel. On init it shows the self list on the local player's own seat and
 * the other list on any other seat, and registers its anchor with AnimFaceContraler. Choosing a
 * face sends it from the local player's seat to this panel's seat, so picking on one's own panel
 * produces a self face.
 */
using com.priravo.game.ui;
using UnityEngine;

public class AnimFaceSelectPanel : UISeat
{
    [SerializeField]
    GameObject self;            // 我自己的表情的列表
    [SerializeField]
    GameObject other;           // 其他人的表情的列表
    [SerializeField]
    RectTransform pos;          // 自己的坐标

    int localSeatIndex;

    /// <summary>
    /// Lets regPos run only once per panel; later seat changes go through resetPos in
    /// setSeatConfig.
    /// </summary>
    bool reg = true;

    protected override void onInit()
    {
        base.onInit();

        localSeatIndex = getSeatIndex();
        int mySeatIndex = GameTable.instance.getMySeatIndex();

        setIsSelf(localSeatIndex == mySeatIndex);

        if (reg && AnimFaceContraler.instance)
        {
            AnimFaceContraler.instance.regPos(localSeatIndex, pos);
            reg = false;
        }
    }

    protected override void onClear()
    {
        base.onClear();
    }

    public override void setSeatConfig(int seatIndex, int seatTotal)
    {
        base.setSeatConfig(seatIndex, seatTotal);
        if (AnimFaceContraler.instance)
        {
            AnimFaceContraler.instance.resetPos(getSeatIndex(), pos);
        }
    }

    private void setIsSelf(bool b)
    {
        if (self != null)
        {
            self.gameObject.SetActive(b);
        }

        if (other != null)
        {
            other.gameObject.SetActive(!b);
        }
    }

    /// <summary>
    /// 点击表情
    /// </summary>
    /// <param name="faceId"></param>
    public void selectFace(int faceId)
    {
        CPDebug.Log("Anim select faceId: " + faceId);
        // localSeatIndex is set in onInit, so this relies on onInit having run.
        AnimFaceContraler.instance.sendFace(GameTable.instance.getMySeatIndex(), localSeatIndex, faceId);
    }
}
