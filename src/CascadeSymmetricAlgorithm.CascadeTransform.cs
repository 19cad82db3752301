using System;
using System.Security.Cryptography;

sealed partial class CascadeSymmetricAlgorithm
{
    sealed partial class CascadeTransform
    {
        // make one ECB transform per cipher, once; each takes its KeySize/8 bytes of the key in the
        // ciphers' sorted order
        private void CreateTransforms()
        {
            if (this.transforms != null)
                return;

            var created = new ICryptoTransform[this.ciphers.Length];
            int keyOffset = 0;
            for (int i = 0; i < this.ciphers.Length; i++)
            {
                SymmetricAlgorithm crypto = this.ciphers[i];
                byte[] cipherKey = new byte[crypto.KeySize / 8];
                Buffer.BlockCopy(this.key, keyOffset, cipherKey, 0, cipherKey.Length);
                keyOffset += cipherKey.Length;

                // ECB ignores the IV; pass ours where it fits the cipher's block, else a zero one
                byte[] cipherIV = this.iv.Length * 8 == crypto.BlockSize ? this.iv : new byte[crypto.BlockSize / 8];
                created[i] = this.encrypting ? crypto.CreateEncryptor(cipherKey, cipherIV) : crypto.CreateDecryptor(cipherKey, cipherIV);
            }
            this.transforms = created;
        }

        // encrypt in place through the ciphers in order
        private void Encrypt(byte[] buffer, int offset, int count)
        {
            for (int i = 0; i < this.transforms.Length; i++)
                Run(this.transforms[i], buffer, offset, count);
        }

        // decrypt in place through the ciphers in reverse order
        private void Decrypt(byte[] buffer, int offset, int count)
        {
            for (int i = this.transforms.Length - 1; i >= 0; i--)
                Run(this.transforms[i], buffer, offset, count);
        }

        // the whole span, block by block with the cipher's own block size
        private static void Run(ICryptoTransform crypto, byte[] buffer, int offset, int count)
        {
            int size = crypto.InputBlockSize;
            for (int i = 0; i < count; i += size)
                crypto.TransformBlock(buffer, offset + i, Math.Min(size, count - i), buffer, offset + i);
        }
    }
}
