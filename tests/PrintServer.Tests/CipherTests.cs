using System;
using System.Linq;
using System.Security.Cryptography;
using Xunit;

public class CipherTests
{
    /// <summary>
    /// Byte i is i*7+seed, wrapped at 256: Bytes(3, 5) is 5, 12, 19.
    /// </summary>
    private static byte[] Bytes(int count, int seed) =>
        Enumerable.Range(0, count).Select(i => (byte)(i * 7 + seed)).ToArray();

    private static byte[] EcbEncrypt(SymmetricAlgorithm crypto, byte[] key, byte[] data)
    {
        crypto.Mode = CipherMode.ECB;
        crypto.Padding = PaddingMode.None;
        // ECB ignores the IV; a zero IV of the block size only fills the argument.
        using (var t = crypto.CreateEncryptor(key, new byte[crypto.BlockSize / 8]))
            return t.TransformFinalBlock(data, 0, data.Length);
    }

    [Fact]
    public void Cascade_EncryptsAsTripleDesThenAes_AndDecryptsBack()
    {
        var cascade = new CascadeSymmetricAlgorithm(Aes.Create(), TripleDES.Create());
        byte[] key = Bytes(24 + 32, 3);
        byte[] iv = Bytes(8, 5);
        // 32 bytes is a whole number of blocks for both 8- and 16-byte blocks, which the unpadded
        // ECB reference needs.
        byte[] message = Bytes(32, 11);

        // sorted by block size: TripleDES (64 bits) takes the first 24 key bytes, AES the next 32
        byte[] expected = EcbEncrypt(Aes.Create(), key.Skip(24).ToArray(),
            EcbEncrypt(TripleDES.Create(), key.Take(24).ToArray(), message));

        // The expected value is plain ECB output, so the IV must not change the result.
        byte[] encrypted = cascade.CreateEncryptor(key, iv).TransformFinalBlock(message, 0, message.Length);
        Assert.Equal(expected, encrypted);

        byte[] decrypted = cascade.CreateDecryptor(key, iv).TransformFinalBlock(encrypted, 0, encrypted.Length);
        Assert.Equal(message, decrypted);
    }

    [Fact]
    public void Cascade_RefusesWrongKeyOrIvLength()
    {
        var cascade = new CascadeSymmetricAlgorithm(Aes.Create(), TripleDES.Create());

        // 55 is one short of the 56 key bytes; the IV check below uses a right-sized key so that
        // only the IV is wrong.
        var badKey = Assert.Throws<ArgumentException>(() => cascade.CreateEncryptor(new byte[55], new byte[8]));
        Assert.Equal("rgbKey", badKey.ParamName);
        var badIv = Assert.Throws<ArgumentException>(() => cascade.CreateDecryptor(new byte[56], new byte[16]));
        Assert.Equal("rgbIV", badIv.ParamName);
    }

    private static RSAParameters SmallRsa()
    {
        // A 512-bit modulus is 64 bytes, which fixes the 63 and 64 asserted below.
        using (var rsa = new RSACryptoServiceProvider(512))
            return rsa.ExportParameters(true);
    }

    private static TransformKey Key(bool isPrivate, byte[] modulus, byte[] exponent) =>
        new TransformKey(isPrivate, new DataBlock(1, modulus), new DataBlock(1, exponent));

    [Fact]
    public void BlockTransform_RoundTripsThroughPublicAndPrivateKey_WithSizesFromModulus()
    {
        RSAParameters p = SmallRsa();
        var encryptor = new BlockTransform(true, Key(false, p.Modulus, p.Exponent));
        var decryptor = new BlockTransform(false, Key(true, p.Modulus, p.D));

        // Encryption takes one byte less than the modulus so the input stays below it; decryption
        // takes all 64 and gives back 63.
        Assert.Equal(new[] { 63, 64 }, new[] { encryptor.BlockSize(), encryptor.OutputSize() });
        Assert.Equal(new[] { 64, 63 }, new[] { decryptor.BlockSize(), decryptor.OutputSize() });

        byte[] message = Bytes(63, 1);
        byte[] cipher = new byte[64];
        Assert.Equal(64, encryptor.TransformBlock(message, 0, 63, cipher, 0));
        // The cipher must not be the message with a leading zero byte, so the transform is not the
        // identity.
        Assert.NotEqual(new byte[] { 0 }.Concat(message).ToArray(), cipher);

        byte[] plain = new byte[64];
        Assert.Equal(63, decryptor.TransformBlock(cipher, 0, 64, plain, 0));
        Assert.Equal(message, plain.Take(63).ToArray());
    }

    [Fact]
    public void BlockTransform_RefusesInputAtModulusOrTooLong()
    {
        RSAParameters p = SmallRsa();
        var encryptor = new BlockTransform(true, Key(false, p.Modulus, p.Exponent));
        byte[] output = new byte[80];

        // The modulus itself is not below the modulus and is refused, as is any 65-byte input.
        Assert.Throws<ArgumentException>(() => encryptor.TransformBlock(p.Modulus, 0, 64, output, 0));
        Assert.Throws<ArgumentException>(() => encryptor.TransformBlock(new byte[65], 0, 65, output, 0));
    }

    [Fact]
    public void ComputeHash_RepeatsForSameInput_DiffersForOtherKeyOrPepper()
    {
        object[] data = { "receipt", 42, 7L, new byte[] { 1, 2, 3 }, 1.5 };
        byte[] key = Bytes(16, 9);

        // 32 is the SHA-256 length. The cloned key shows the hash depends on the key's content,
        // not on the array instance.
        byte[] hash = SignatureVerifier.ComputeHash(data, key, 5);
        Assert.Equal(32, hash.Length);
        Assert.Equal(hash, SignatureVerifier.ComputeHash(data, (byte[])key.Clone(), 5));
        Assert.NotEqual(hash, SignatureVerifier.ComputeHash(data, Bytes(16, 10), 5));
        Assert.NotEqual(hash, SignatureVerifier.ComputeHash(data, key, 6));
    }

    [Fact]
    public void Verify_AnswersFalseForNullArguments()
    {
        Assert.False(SignatureVerifier.Verify(null, new byte[] { 1 }, 1));
        Assert.False(SignatureVerifier.Verify("value", null, 1));
    }
}
