/*
 * Handler contract with two callbacks, each passed one integer: a code and a time point.
 */
namespace com.priravo.playback
{
    public interface IVitrulSockerHandler
    {
        void onDecode(int code);

        void timePointChage(int timePoint);
    }
}
