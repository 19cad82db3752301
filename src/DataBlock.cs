using System;
using System.Numerics;

/// <summary>
/// One big integer: a sign and a big-endian magnitude.
/// </summary>
internal sealed class DataBlock {
    public readonly BigInteger Value;

    public DataBlock(BigInteger value) {
        this.Value = value;
    }

    public DataBlock(int sign, byte[] magnitude) {
        if (magnitude == null) throw new ArgumentNullException(nameof(magnitude));
        // BigInteger reads little-endian two's complement: reverse, with a zero top byte so it stays positive
        byte[] little = new byte[magnitude.Length + 1];
        for (int i = 0; i < magnitude.Length; i++)
            little[i] = magnitude[magnitude.Length - 1 - i];
        BigInteger value = new BigInteger(little);
        this.Value = sign < 0 ? -value : value;
    }

    public static DataBlock aig(ulong value) {
        return new DataBlock(new BigInteger(value));
    }
}
