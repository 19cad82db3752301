using System;
using System.IO;

/// <summary>
/// The signature engine: runs bytes through a BlockTransform, one block at a time.
/// </summary>
internal sealed class b
{
    private readonly IBlockTransform engine;
    private readonly bool oneBlock;

    // oneBlock refuses input longer than one block instead of running it block by block
    public b(bool forward, TransformKey key, bool oneBlock)
    {
        this.engine = new BlockTransform(forward, key);
        this.oneBlock = oneBlock;
    }

    public byte[] Transform(byte[] data)
    {
        int size = this.engine.BlockSize();
        if (this.oneBlock && data.Length > size)
            throw new ArgumentException("input too large for one block.", nameof(data));

        // a decrypted block may take the modulus's full length, one byte over OutputSize
        byte[] output = new byte[this.engine.OutputSize() + 1];
        using (var ms = new MemoryStream())
        {
            for (int i = 0; i < data.Length; i += size)
            {
                int written = this.engine.TransformBlock(data, i, Math.Min(size, data.Length - i), output, 0);
                ms.Write(output, 0, written);
            }
            return ms.ToArray();
        }
    }
}
