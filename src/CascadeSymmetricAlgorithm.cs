using System;
using System.Security.Cryptography;


sealed partial class CascadeSymmetricAlgorithm : SymmetricAlgorithm
{
    private readonly SymmetricAlgorithm[] ciphers;
    private readonly int ivBlockSize;

    // aggregate multiple symmetric algorithms to produce a combined cipher
    public CascadeSymmetricAlgorithm(params SymmetricAlgorithm[] algorithms)
    {
        // sort by block length so we use the longest one to pad the cipher text
        algorithms = (SymmetricAlgorithm[])algorithms.Clone();
        Array.Sort(algorithms, (left, right) => left.BlockSize.CompareTo(right.BlockSize));

        this.ciphers = algorithms;

        int keySize = 0;

        foreach (SymmetricAlgorithm crypto in algorithms)
        {
            keySize += crypto.KeySize;

            // force ECB mode and no padding
            crypto.Mode = CipherMode.ECB;
            crypto.Padding = PaddingMode.None;
        }

        // pad input to longest cipher's block size
        this.BlockSizeValue = algorithms[algorithms.Length - 1].BlockSize;
        this.LegalBlockSizesValue = new KeySizes[] { new KeySizes(this.BlockSizeValue, this.BlockSizeValue, 0) };

        // add key sizes together
        this.KeySizeValue = keySize;
        this.LegalKeySizesValue = new KeySizes[] { new KeySizes(keySize, keySize, 0) };

        // set IV block size to shortest cipher's block size
        this.ivBlockSize = algorithms[0].BlockSize;

        // force ECB mode and no padding for us too
        this.Mode = CipherMode.ECB;
        this.Padding = PaddingMode.None;
    }

    // block size of the IV
    public int GetBlockSize() { return this.ivBlockSize; }

    // overridden properties and methods

    public override byte[] IV {
        get => base.IV;
        set => this.IVValue = (byte[])value.Clone();
    }
    
    public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
    {
        return this.CreateTransform(rgbKey, rgbIV, false);
    }
    public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
    {
        return this.CreateTransform(rgbKey, rgbIV, true);
    }
    
    private ICryptoTransform CreateTransform(byte[] rgbKey, byte[] rgbIV, bool fEncrypt)
    {
        if (rgbKey.Length * 8 != this.KeySize) throw new ArgumentException("Invalid key length.", "rgbKey");
        if (rgbIV.Length * 8 != this.GetBlockSize()) throw new ArgumentException("Invalid IV length.", "rgbIV");

        return new CascadeTransform(this.ciphers, rgbKey, rgbIV, fEncrypt);
    }

    // methods which don't actually work

    public override void GenerateIV() { throw new NotSupportedException(); }
    public override void GenerateKey() { throw new NotSupportedException(); }

    // implement ICryptoTransform to perform the operations
    sealed partial class CascadeTransform : ICryptoTransform
    {
        private readonly byte[] key;
        private readonly byte[] iv;

        private readonly SymmetricAlgorithm[] ciphers;
        private ICryptoTransform[] transforms;

        private readonly bool encrypting;
        private readonly int blockSize;

        public CascadeTransform(SymmetricAlgorithm[] algorithms, byte[] key, byte[] IV, bool fEncrypt)
        {
            this.key = key;
            this.iv = IV;
            this.ciphers = algorithms;

            this.encrypting = fEncrypt;
            this.blockSize = algorithms[algorithms.Length - 1].BlockSize / 8;
        }
        public int InputBlockSize
        {
            get { return this.blockSize; }
        }
        public int OutputBlockSize
        {
            get { return this.blockSize; }
        }


        public bool CanTransformMultipleBlocks
        {
            get { return true; }
        }
        public bool CanReuseTransform
        {
            get { return true; }
        }

        // release transform resources
        public void Dispose()
        {
            // release resources
            if (this.transforms != null)
            {
                foreach (ICryptoTransform crypto in this.transforms)
                {
                    if (crypto != null)
                        crypto.Dispose();
                }

                this.transforms = null;
            }
        }
        // we do it all in one go
        public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
        {
            byte[] outputBuffer = new byte[inputCount];

            this.TransformBlock(inputBuffer, inputOffset, inputCount, outputBuffer, 0);

            return outputBuffer;
        }

        public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
        {
            Buffer.BlockCopy(inputBuffer, inputOffset, outputBuffer, outputOffset, inputCount);

            this.CreateTransforms();

            if (this.encrypting)
                this.Encrypt(outputBuffer, outputOffset, inputCount);
            else
                this.Decrypt(outputBuffer, outputOffset, inputCount);

            return inputCount; // do all the data
        }
    }
}
