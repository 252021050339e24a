using System;
using System.Text;

/// <summary>
/// Growable byte buffer with separate reader and writer indices. Every multi-byte value is
/// big-endian on read and write, as the game's servers send it.
/// </summary>
public class ByteBufferV0
{
    private byte[] buf;
    private int readerIndex;
    private int writerIndex;

    private ByteBufferV0(byte[] data)
    {
        buf = data;
    }

    public static ByteBufferV0 Allocate(int capacity)
    {
        return new ByteBufferV0(new byte[Math.Max(capacity, 16)]);
    }

    /// <summary>
    /// Wraps the bytes with the writer index at 0: callers write the data in afterwards.
    /// </summary>
    public static ByteBufferV0 Allocate(byte[] bytes)
    {
        return new ByteBufferV0(bytes);
    }

    public int ReadableBytes()
    {
        return writerIndex - readerIndex;
    }

    public void Clear()
    {
        readerIndex = 0;
        writerIndex = 0;
    }

    public void ResetReaderIndex()
    {
        readerIndex = 0;
    }

    public byte[] ToArray()
    {
        byte[] bytes = new byte[writerIndex];
        Array.Copy(buf, 0, bytes, 0, writerIndex);
        return bytes;
    }

    // Makes room for count more bytes, first by dropping what was already read, then by growing.
    private void ensureWritable(int count)
    {
        if (writerIndex + count <= buf.Length)
        {
            return;
        }
        if (readerIndex > 0)
        {
            Array.Copy(buf, readerIndex, buf, 0, writerIndex - readerIndex);
            writerIndex -= readerIndex;
            readerIndex = 0;
        }
        if (writerIndex + count > buf.Length)
        {
            Array.Resize(ref buf, Math.Max(buf.Length * 2, writerIndex + count));
        }
    }

    private int take(int count)
    {
        if (count < 0 || count > ReadableBytes())
        {
            throw new IndexOutOfRangeException("read past the written bytes");
        }
        int at = readerIndex;
        readerIndex += count;
        return at;
    }

    private void put(ulong value, int size)
    {
        ensureWritable(size);
        for (int i = size - 1; i >= 0; i--)
        {
            buf[writerIndex++] = (byte)(value >> (i * 8));
        }
    }

    private ulong get(int size)
    {
        int at = take(size);
        ulong value = 0;
        for (int i = 0; i < size; i++)
        {
            value = (value << 8) | buf[at + i];
        }
        return value;
    }

    public void WriteBytes(byte[] bytes)
    {
        WriteBytes(bytes, bytes.Length);
    }

    public void WriteBytes(byte[] bytes, int length)
    {
        ensureWritable(length);
        Array.Copy(bytes, 0, buf, writerIndex, length);
        writerIndex += length;
    }

    public void ReadBytes(byte[] dst, int offset, int length)
    {
        Array.Copy(buf, take(length), dst, offset, length);
    }

    public void WriteByte(byte value) { put(value, 1); }
    public void WriteShort(short value) { put((ushort)value, 2); }
    public void WriteUshort(ushort value) { put(value, 2); }
    public void WriteInt(int value) { put((uint)value, 4); }
    public void WriteUint(uint value) { put(value, 4); }
    public void WriteLong(long value) { put((ulong)value, 8); }
    public void WriteFloat(float value) { put((uint)BitConverter.SingleToInt32Bits(value), 4); }
    public void WriteDouble(double value) { put((ulong)BitConverter.DoubleToInt64Bits(value), 8); }

    public byte ReadByte() { return (byte)get(1); }
    public short ReadShort() { return (short)get(2); }
    public ushort ReadUshort() { return (ushort)get(2); }
    public int ReadInt() { return (int)get(4); }
    public uint ReadUint() { return (uint)get(4); }
    public long ReadLong() { return (long)get(8); }
    public float ReadFloat() { return BitConverter.Int32BitsToSingle((int)get(4)); }
    public double ReadDouble() { return BitConverter.Int64BitsToDouble((long)get(8)); }

    /// <summary>
    /// A string as an i32 byte count and its UTF-8 bytes.
    /// </summary>
    public void writeUTFString(string value)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
        WriteInt(bytes.Length);
        WriteBytes(bytes);
    }

    public string readUTFString()
    {
        int count = ReadInt();
        return Encoding.UTF8.GetString(buf, take(count), count);
    }
}
