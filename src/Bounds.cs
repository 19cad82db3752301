using System;
using System.Numerics;

sealed class Bounds
{
    private TransformKey block;
    private int offset;
    private int length;
    private int limit;
    public Bounds() { }

    // length is the modulus's byte length, limit the input block size, offset the output size:
    // encrypting (forward) reads one byte less than the modulus and writes all of it, decrypting the reverse
    public void Init(bool forward, TransformKey key)
    {
        this.block = key;
        byte[] modulus = key.Modulus.Value.ToByteArray();
        this.length = modulus[modulus.Length - 1] == 0 ? modulus.Length - 1 : modulus.Length;
        this.limit = forward ? this.length - 1 : this.length;
        this.offset = forward ? this.length : this.length - 1;
    }

    public int GetBlockSize() { return this.limit; }

    public int GetOutputSize() { return this.offset; }

    public DataBlock ReadBlock(byte[] input, int inOffset, int count)
    {
        if (count > this.limit + 1)
            throw new ArgumentException("input too large for RSA cipher.");

        byte[] magnitude = new byte[count];
        Buffer.BlockCopy(input, inOffset, magnitude, 0, count);
        DataBlock value = new DataBlock(1, magnitude);

        if (value.Value >= this.block.Modulus.Value)
            throw new ArgumentException("input too large for RSA cipher.");
        return value;
    }

    public DataBlock Process(DataBlock input)
    {
        return new DataBlock(BigInteger.ModPow(input.Value, this.block.Exponent.Value, this.block.Modulus.Value));
    }

    // big-endian, left-padded with zeros to the output size
    public int WriteBlock(DataBlock result, byte[] output, int outOffset)
    {
        byte[] little = result.Value.ToByteArray();
        int n = little.Length;
        while (n > 0 && little[n - 1] == 0) n--;

        int size = Math.Max(n, this.GetOutputSize());
        for (int i = 0; i < size; i++)
            output[outOffset + size - 1 - i] = i < n ? little[i] : (byte)0;
        return size;
    }
}
