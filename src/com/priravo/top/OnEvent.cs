/*
 * Callback type that takes no arguments and returns nothing.
 */
namespace com.priravo.top
{
    public delegate void OnEvent();
}
