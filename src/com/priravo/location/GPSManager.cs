/*
 * Collects each player's location and shows, under every opponent's seat, the distance to that
 * opponent's nearest other opponent. LocationSeat components register here by seat index, and the
 * local seat starts GetGPS. GetGPS reads the device location in a coroutine and uploads it through
 * GameSocket, sending the GPS_ERR sentinel whenever no fix is obtained. Update waits until at
 * least maxSeatNum seats are registered and all report GPS_COMPLETE, then runs showGPSMess once.
 * Distances use the haversine formula on a sphere of EARTH_RADIUS kilometres. Status text goes
 * only to the local seat's message field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.priravo.gate.message;
using com.priravo.net;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.location
{
    public class GPSManager : MonoBehaviour
    {
        /// <summary>
        /// Seat index to seat component. The first registration for an index is kept. The
        /// dictionary is cleared and nulled in OnDestroy.
        /// </summary>
        private Dictionary<int, LocationSeat> seatDic = new Dictionary<int, LocationSeat>();

        /// <summary>
        /// Set in Start and cleared in OnDestroy. LocationSeat polls it each frame until it can
        /// register.
        /// </summary>
        public static GPSManager instance;
        /// <summary>
        /// Equatorial Earth radius in kilometres, so GetDistance returns kilometres.
        /// </summary>
        private const double EARTH_RADIUS = 6378.137;

        public int maxSeatNum = 4;

        /// <summary>
        /// Never assigned, so it stays 0.0. LocationSeat treats a user latitude equal to it as "not
        /// reported yet".
        /// </summary>
        public static double GPS_NOINIT;
        /// <summary>
        /// 20000 lies outside the valid latitude and longitude ranges, so it serves as the "no
        /// location" value uploaded on failure.
        /// </summary>
        public static double GPS_ERR = 20000;

        /// <summary>
        /// Duplicate seat indexes are ignored, so a seat that registers twice keeps its first
        /// component.
        /// </summary>
        public void regSeat(int seatIndex, LocationSeat seatMess)
        {
            if (seatDic.ContainsKey(seatIndex))
            {
                return;
            }
            seatDic.Add(seatIndex, seatMess);
        }

        private LocationInfo info;


        // Use this for initialization
        void Start()
        {
            instance = this;
        }


        public void GetGPS()
        {
            // A fresh reading preset to the sentinel is made before any early upload, so a failed
            // attempt never resends coordinates from an earlier call.
            info = new LocationInfo();
            info.latitude = GPS_ERR;
            info.longitude = GPS_ERR;

            // With location services off, the sentinel is uploaded at once and the coroutine is
            // not started.
            if (!Input.location.isEnabledByUser)
            {
                outMessText("请开启位置服务");
                uploadLocationInfo();
                return;
            }

            StartCoroutine(StartGPS());
        }

        IEnumerator StartGPS()
        {
            outMessText("启动位置服务");
            Input.location.Start();

            // Allows up to 20 one-second polls, about 20 seconds, while the service is still
            // Initializing.
            int maxWait = 20;
            while (Input.location.status == LocationServiceStatus.Initializing && maxWait > 0)
            {
                outMessText("定位中：" + Input.location.status.ToString() + ">>>" + maxWait.ToString());
                yield return new WaitForSeconds(1);
                maxWait--;
            }

            // On timeout or failure the sentinel is uploaded, as with location services off, and
            // the location service is left running.
            if (maxWait < 1)
            {
                outMessText("服务初始化超时");
                uploadLocationInfo();
                yield break;
            }

            if (Input.location.status == LocationServiceStatus.Failed)
            {
                outMessText("无法确定设备位置");
                uploadLocationInfo();
                yield break;
            }


            // Reached only once the status has left Initializing without Failed. Altitude and
            // timestamp are stored, but uploadLocationInfo sends only latitude and longitude.
            info.latitude = Input.location.lastData.latitude;
            info.longitude = Input.location.lastData.longitude;
            info.altitude = Input.location.lastData.altitude;
            info.timestamp = Input.location.lastData.timestamp;

            outMessText("防作弊定位成功");

            // The success flag stays local; the uploaded message carries only the coordinates.
            info.success = true;
            uploadLocationInfo();
            Input.location.Stop();
        }


        private void uploadLocationInfo()
        {
            // Sends whatever info currently holds. On every failure path that is GPS_ERR for both
            // coordinates.
            MsgLocation msg = new MsgLocation(info.latitude, info.longitude);
            GameSocket.instance.send(msg);
        }

        private void outMessText(string str)
        {
            // Status text is shown only on the local player's seat. If that seat has not
            // registered yet, the text is dropped.
            int mySeat = GameTable.instance.getMySeatIndex();
            if (seatDic.ContainsKey(mySeat))
            {
                seatDic[mySeat].SetMess(str);
            }
        }


        /// <summary>
        /// One-shot latch, so distances are computed at most once for this manager.
        /// </summary>
        private bool showMess = true;


        void Update()
        {
            if (showMess)
            {
                // Runs only once at least maxSeatNum seats are registered. For example, with
                // maxSeatNum 4 and three registered seats, distances are never shown.
                if (seatDic.Count >= maxSeatNum)
                {
                    foreach (var item in seatDic.Values)
                    {
                        // One incomplete seat is enough to retry on a later frame.
                        if (!item.GPS_COMPLETE)
                        {
                            return;
                        }
                    }

                    showGPSMess();
                    showMess = false;
                }
            }
        }

        //让我自己计算距离
        void showGPSMess()
        {
            int mySeat = GameTable.instance.getMySeatIndex();

            // For each non-local seat, distances are taken to every other non-local seat, never to
            // the local player. With seats 0 to 3 and the local seat 0, seat 1 is compared with
            // seats 2 and 3.
            foreach (var seat in seatDic.Keys)
            {
                if (seat == mySeat)
                {
                    //自己不计算
                    continue;
                }

                foreach (var otherSeat in seatDic.Keys)
                {
                    if (seat == otherSeat)
                    {
                        continue;
                    }

                    if (mySeat == otherSeat)
                    {
                        continue;
                    }
                    // A seat that reported the error sentinel has no distance to show or to give.
                    if (!seatDic[seat].GPS_SUCCESS || !seatDic[otherSeat].GPS_SUCCESS)
                    {
                        continue;
                    }
                    // Coordinates come from LocationSeat.user, which onDataChange sets from the
                    // user data center.
                    double distance = GetDistance(seatDic[seat].user.latitude, seatDic[seat].user.longitude,
                        seatDic[otherSeat].user.latitude, seatDic[otherSeat].user.longitude);

                    // setDistance keeps only smaller values, so after the loops each seat shows
                    // its closest opponent.
                    seatDic[seat].setDistance(seatDic[otherSeat].user, distance);
                }
            }
        }

        void OnDestroy()
        {
            // Clears the static reference so LocationSeat polling no longer finds this manager.
            instance = null;
            seatDic.Clear();
            seatDic = null;
        }

        //经纬度距离的计算

        private static double rad(double d)
        {
            // Degrees to radians: 180 becomes π.
            return d * Math.PI / 180.0;
        }

        public static double GetDistance(double lat1, double lng1, double lat2, double lng2)
        {
            double radLat1 = rad(lat1);
            double radLat2 = rad(lat2);
            double a = radLat1 - radLat2;
            double b = rad(lng1) - rad(lng2);
            // Haversine central angle: 2·asin(√(sin²(Δφ/2) + cos φ1·cos φ2·sin²(Δλ/2))). One
            // degree of latitude at the same longitude gives about 0.017453 rad, which times
            // EARTH_RADIUS is about 111.3195 km.
            double result = 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin(a / 2), 2) + Math.Cos(radLat1) * Math.Cos(radLat2) * Math.Pow(Math.Sin(b / 2), 2)));
            result = result * EARTH_RADIUS;
            // Rounds to four decimal places. For example, 1.234567 becomes 12345.67, then 12346,
            // then 1.2346.
            result = Math.Round(result * 10000) / 10000;
            return result;
        }
    }
}
