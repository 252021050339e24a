/*
 * Contract of three getters that return two integers and one integer array.
 */
namespace com.priravo.room.message
{
    public interface IAdminRoomInfo
    {
        int getVitualPlayerNum();

        int getEarnings();

        int[] getAdminData();
    }
}
