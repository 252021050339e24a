/*
 * Listener with separate change, remove and add callbacks, each given an integer id.
 */
namespace com.priravo.utils
{
    public interface IDataCenterCallBack
    {
        void onDataChange(int id);

        void onDataRemove(int id);

        void onDataAdd(int id);
    }
}
