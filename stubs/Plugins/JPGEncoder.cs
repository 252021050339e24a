// Stand-in of the JPGEncoder script plug-in (not the maker's code): encodes a Texture2D through the
// engine stand-in's Texture2D.EncodeToJPG. doEncoding finishes at once, so isDone is true right
// after it; GetBytes is null before.
using UnityEngine;

public class JPGEncoder
{
    private readonly Texture2D texture;
    private readonly int quality;
    private byte[] bytes;

    public bool isDone { get; private set; }

    /// <summary>quality on a 0–100 scale.</summary>
    public JPGEncoder(Texture2D texture, float quality)
    {
        this.texture = texture;
        this.quality = Mathf.Clamp((int)quality, 1, 100);
    }

    public void doEncoding()
    {
        bytes = texture != null ? texture.EncodeToJPG(quality) : new byte[0];
        isDone = true;
    }

    public byte[] GetBytes() { return bytes; }
}
