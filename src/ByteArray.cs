/*
 * Collects bytes in an in-memory stream through a binary writer and returns everything written as
 * one array.
 */
using System.IO;

public class ByteArray {
	
    /** 数据 */
    private MemoryStream stream;
	
    /** 写入器 */
    private BinaryWriter writer;

	
    public ByteArray() {
	    stream = new MemoryStream();
        writer = new BinaryWriter(stream);
    }
	
	public void writeByte(byte value){
		
		writer.Write(value);
		
	}
	
    public byte[] GetAllBytes(){
        byte[] bytes = new byte[stream.Length];
        // Reading from position zero copies every byte written; the read leaves the position at
        // the end, so later writes still append.
        stream.Position=0;
        stream.Read(bytes, 0, bytes.Length);
        return bytes;
    }
}
