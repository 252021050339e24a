/*
 * Shows animated emoji between seats. Seat views register their on-screen RectTransform by seat
 * index, sendFace rate-limits and sends a MsgAnimFace to the server, and HanlderPlayFace plays a
 * message that comes back. A face a seat sends to itself is spawned directly at that seat. A face
 * aimed at another seat first flies as a separate prefab from sender to target, then is replaced
 * by the regular face at the target. Both seats must be registered before a message arrives,
 * because positions are read straight from posDic.
 */
using System.Collections.Generic;
using com.priravo.game.ui;
using com.priravo.net;
using com.priravo.room.message;
using DG.Tweening;
using UnityEngine;

public class AnimFaceContraler : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy.
    /// </summary>
    public static AnimFaceContraler instance = null;

    public static float FACETIMEGAP;    // 两次动画表情之间发送的间隔
    public GameObject[] faceList;
    public GameObject[] flyFaceList;

    /// <summary>
    /// Fly prefabs are indexed by faceId - 1 - selfNum, so with 4 here faceId 5 maps to
    /// flyFaceList[0].
    /// </summary>
    private int selfNum = 4;            // 表情类型中自己的类型数量

    /// <summary>
    /// Starts one gap in the past, using FACETIMEGAP as it is when the component is created, so the
    /// first sendFace passes canSendFace.
    /// </summary>
    float lastSendFaceTime = -FACETIMEGAP;  // 上一次发表情的时间

    Dictionary<int, RectTransform> posDic = new Dictionary<int, RectTransform>();    // 存储对应玩家的坐标

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Keeps the first registration for a seat; resetPos is the way to replace it.
    /// </summary>
    public void regPos(int seatIndex, RectTransform trans)
    {
        if (posDic.ContainsKey(seatIndex))   // 假如已经注册过了，就不用在注册了
            return;

        posDic.Add(seatIndex, trans);
    }

    public void resetPos(int seatIndex, RectTransform trans)
    {
        if (posDic.ContainsKey(seatIndex))   // 假如坐标原来已经存储了的,那么先移除掉然后再存储
            posDic.Remove(seatIndex);

        posDic.Add(seatIndex, trans);
    }

    /// <summary>
    /// Copies the sender seat's size onto a spawned face and resets local scale, since SetParent
    /// keeps the world transform and can leave a non-unit local scale.
    /// </summary>
    private void setSizeTo(RectTransform oRT, RectTransform originalTrans)
    {
        if (oRT)
        {
            oRT.sizeDelta = originalTrans.sizeDelta;
            oRT.localScale = Vector3.one;
        }
    }

    public void HanlderPlayFace(MsgAnimFace msg)
    {
        // Dictionary indexing throws KeyNotFoundException if the sending seat never registered.
        RectTransform originalTrans = posDic[msg.fromSeatIndex];

        if (msg.fromSeatIndex == msg.targetSeatIndex)      // 播放自己的表情
        {
            // 自己给自己发的情况
            GameObject obj;

            // faceId is 1-based: faceId 1 uses faceList[0].
            obj = Instantiate(faceList[msg.faceId - 1], Vector3.zero, Quaternion.identity) as GameObject;
            obj.transform.SetParent(this.gameObject.transform);
            obj.transform.position = originalTrans.position;

            setSizeTo((RectTransform)obj.transform, originalTrans);
        }
        else                                              // 播放别人发给另一个人的表情
        {
            RectTransform targetTrans = posDic[msg.targetSeatIndex];

            // Example: faceId 6 flies flyFaceList[1] and lands as faceList[5], so faceList must
            // also cover the ids used for fly faces.
            GameObject flyObj = Instantiate(flyFaceList[msg.faceId - 1 - selfNum], Vector3.zero, Quaternion.identity) as GameObject;
            flyObj.transform.SetParent(this.gameObject.transform);
            flyObj.transform.position = originalTrans.position;
            setSizeTo((RectTransform)flyObj.transform, originalTrans);

            Vector3 targetPos = targetTrans.position;
            RectTransform flyRect = flyObj.GetComponent<RectTransform>();

            // The tween lasts one second toward the target position captured now; on arrival the
            // landing face is sized like the sender's rect and the flying copy is destroyed.
            flyRect.DOMove(targetPos, 1).OnComplete(() =>
            {
                GameObject targetObj = Instantiate(faceList[msg.faceId - 1], Vector3.zero, Quaternion.identity) as GameObject;
                targetObj.transform.SetParent(this.gameObject.transform);
                targetObj.transform.position = targetPos;
                setSizeTo((RectTransform)targetObj.transform, originalTrans);

                Destroy(flyObj);
            });
        }
    }

    public void sendFace(int fromSeatIndex, int targetSeatIndex, int faceId)
    {
        if (!canSendFace())
            return;

        MsgAnimFace face = new MsgAnimFace(fromSeatIndex, targetSeatIndex, faceId);

        GameSocket.instance.send(face);

        lastSendFaceTime = Time.time;   // 设置发送消息的最新时间
    }

    //两次发送间隔达到FACETIMEGAP后才能发下一个
    public bool canSendFace()
    {
        if (Time.time - lastSendFaceTime >= FACETIMEGAP)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Drops the lists and the static instance so nothing reaches this destroyed controller through
    /// them.
    /// </summary>
    private void OnDestroy()
    {
        posDic.Clear();
        faceList = null;
        flyFaceList = null;
        instance = null;
    }
}
