/*
 * Contract that exposes a name and an integer ID, and accepts another child through onChildChange.
 */
namespace com.priravo.gps
{
    public interface IGPSGroupChild
    {
        string getGPSName();

        int getGPSID();

        void onChildChange(IGPSGroupChild child);
    }
}
