/*
 * Holds one location reading. Its coordinates default to GPS_ERR, so a reading that is never
 * filled counts as failed.
 */
namespace com.priravo.location
{
    public class LocationInfo
    {
        public double latitude = GPSManager.GPS_ERR;
        public double longitude = GPSManager.GPS_ERR;
        public float altitude;
        public double timestamp;
        public bool success;
    }
}
