/*
 * Callback type that receives a single integer page index.
 */
namespace com.priravo.uicomp
{
    public delegate void OnPageChange(int pageIndex);
}
