/*
 * Compares unsigned values by their upper 16 bits in descending order and ignores the lower 16
 * bits.
 */
using System.Collections.Generic;

public class DaQiangSort : IComparer<uint>
{
    public DaQiangSort()
    {}

    public int Compare(uint a, uint b)
    {
        uint z = (a >> 16) & 0xFFFF;
        uint y = (b >> 16) & 0xFFFF;
        return (int)(y-z);
    }
}
