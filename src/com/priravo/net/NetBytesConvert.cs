/*
 * Turns a short or an int into big-endian bytes by reversing BitConverter's output. For example,
 * int 1 gives 01 00 00 00 on a little-endian machine, and the swaps turn that into 00 00 00 01.
 * The swap is unconditional, so the result is big-endian only where BitConverter is little-endian.
 */
using System;

namespace com.priravo.net
{
    public class NetBytesConvert
    {
        public NetBytesConvert()
        {
        }

        public static byte[] getBytes(short v)
        {
            byte[] intBytes = BitConverter.GetBytes(v);

            byte byteValue = intBytes[0];
            intBytes[0] = intBytes[1];
            intBytes[1] = byteValue;

            return intBytes;
        }

        public static byte[] getBytes(int v)
        {
            byte[] intBytes = BitConverter.GetBytes(v);

            // Swaps the outer pair, then the inner pair, which reverses all four bytes.
            byte byteValue = intBytes[0];
            intBytes[0] = intBytes[3];
            intBytes[3] = byteValue;

            byteValue = intBytes[2];
            intBytes[2] = intBytes[1];
            intBytes[1] = byteValue;

            return intBytes;
        }
    }
}
