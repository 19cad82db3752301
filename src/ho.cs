using System;
using System.Security.Cryptography;

/// <summary>
/// A keyed hash (HMAC-SHA256) over data and a pepper.
/// </summary>
internal sealed class ho
{
    private readonly byte[] data;
    private readonly long pepper;

    public ho(byte[] data, long pepper)
    {
        this.data = data;
        this.pepper = pepper;
    }

    public byte[] bbc(byte[] key)
    {
        using (var hmac = new HMACSHA256(key))
        {
            hmac.TransformBlock(this.data, 0, this.data.Length, null, 0);
            // The pepper is appended as 8 bytes in machine byte order, so the hash differs between
            // little- and big-endian hosts.
            hmac.TransformFinalBlock(BitConverter.GetBytes(this.pepper), 0, 8);
            return hmac.Hash;
        }
    }
}
