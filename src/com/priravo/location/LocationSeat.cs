/*
 * Seat UI component that tracks one player's location status and shows location text. Update polls
 * until GPSManager.instance exists, registers this seat once, and starts the device fix if this is
 * the local player's seat. A data change for the seated user marks the seat complete, and
 * successful unless the latitude equals GPS_ERR; after that the seat stops listening. GPSManager
 * later feeds distances through setDistance, which displays only the smallest one.
 */
using System;
using com.priravo.game.ui;
using com.priravo.gate.message;
using com.priravo.utils;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.location
{
    public class LocationSeat : UIBaseSeat
    {
        [SerializeField]
        Text mess;


        /// <summary>
        /// Guards against subscribing twice when onInit runs more than once. It stays true after
        /// unsubscribing, so a later addEventListener(true) does not subscribe again.
        /// </summary>
        bool listend = false;
        public bool GPS_COMPLETE = false;
        public bool GPS_SUCCESS = false;
        public MsgUserInfo user;

        protected override void onInit()
        {
            base.onInit();
            addEventListener(true);
        }

        protected override void onClear()
        {
            base.onClear();
        }

        private void addEventListener(bool b)
        {
            if (b)
            {
                if (listend)
                {
                    return;
                }
                listend = true;
                GameDataCenter.userDataCenter.onDataChange += onDataChange;
                GameDataCenter.userDataCenter.onDataRemove += onDataRemove;
            }
            else
            {
                GameDataCenter.userDataCenter.onDataChange -= onDataChange;
                GameDataCenter.userDataCenter.onDataRemove -= onDataRemove;
            }
        }


        private void onDataChange(int userID)
        {
            // Change events arrive for every user; only the user currently sitting in this seat is
            // handled.
            if (getUID() == userID)
            {
                user = GameDataCenter.userDataCenter.getData(userID);

                // A latitude equal to GPS_NOINIT (0.0) means no location has been reported yet, so
                // the seat keeps listening.
                if (user.latitude == GPSManager.GPS_NOINIT)
                {
                    //未初始化
                    return;
                }

                // The sentinel marks the seat complete but not successful, so GPSManager skips it
                // when pairing distances.
                if (user.latitude == GPSManager.GPS_ERR)
                {
                    mess.text = "无法获取位置";
                }
                else
                {
                    GPS_SUCCESS = true;
                }
                // Unsubscribes after the first real report, so later updates cannot change the
                // completion flags.
                addEventListener(false);
                GPS_COMPLETE = true;
            }
        }

        private void onDataRemove(int userID)
        {
            if (getUID() == userID)
            {
                updateShow();
            }
        }

        protected void updateShow()
        {
            if (getUID() == 0)
            {
                return;
            }
        }

        public int getUID()
        {
            return GameTable.instance.getUserIDBySeatIndex(getSeatIndex());
        }


        /// <summary>
        /// Starts at MaxValue so the first distance always replaces it and is shown.
        /// </summary>
        private double minDistance = Double.MaxValue;

        public void setDistance(MsgUserInfo msg, double distance)
        {
            if (distance < minDistance)
            {
                minDistance = distance;
                // Shows whole kilometres rounded down. For example, 12.7 km appears as the
                // nickname followed by " -12".
                SetMess(msg.nickname + " -" + Math.Floor(minDistance));
            }
        }

        public void SetMess(string str)
        {
            mess.text = str;
        }


        void OnDestroy()
        {
            addEventListener(false);
        }

        private bool reg = true;
        // Update is called once per frame
        void Update()
        {
            // Registration is retried every frame until the manager exists, then happens once.
            if (reg)
            {
                if (GPSManager.instance)
                {
                    GPSManager.instance.regSeat(getSeatIndex(), this);
                    reg = false;
                    // Only the local player's seat starts the device location request.
                    if (getSeatIndex() == GameTable.instance.getMySeatIndex())
                    {
                        GPSManager.instance.GetGPS();
                    }
                }
            }
        }
    }
}
