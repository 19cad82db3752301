/*
 * Checks a value against a stored byte array by recomputing bytes through hv.bbs from the value, a
 * pepper and a shared signer, and then comparing the two arrays byte by byte. The signer is built
 * once, on the first Verify call, under a lock from modulusBytes and publicExponent, and is then
 * reused by every later call. ComputeHash does not use the signer: it joins the hv.bbs bytes of
 * each input object and passes them with the pepper to ho, returning ho's bbc result for the given
 * key.
 */
using System;
using System.Linq;

using System.IO;

#pragma warning disable 0219

internal static class SignatureVerifier
{
    private static b signer;

    private static bool initialized = false;
    private static readonly DataBlock publicExponent = DataBlock.aig(65537UL);
    private static readonly byte[] modulusBytes = LoadModulus();

    private static readonly object syncRoot = new object();

    private static void EnsureInitialized()
    {
        // This first check skips the lock once the signer exists; the second check inside the lock
        // stops two threads that both saw false from building the signer twice.
        if (initialized)
        {
            return;
        }

        lock (syncRoot)
        {
            if (initialized)
            {
                return;
            }

            var modulus = new DataBlock(1, modulusBytes);
            var keyParameters = new TransformKey(false, modulus, publicExponent);

            signer = new b(true, keyParameters, false);
            initialized = true;
        }
    }

    private static byte[] LoadModulus()
    {
        return null;
    }

    #region METHODS

    public static bool Verify(object rtnValue, byte[] protectedValue, ulong pepper)
    {
        // Null inputs return false before initialization, so they do not cause the signer to be
        // built.
        if (protectedValue == null)
            return false;

        if (rtnValue == null)
            return false;

        EnsureInitialized();

        var computed = hv.bbs(rtnValue, pepper, signer);

        return BytesEqual(protectedValue, computed);
    }

    //-----------------------------------------

    private static bool BytesEqual(byte[] kParamBytes1, byte[] kParamBytes2)
    {
        // Both arrays must be non-null. The loop returns at the first differing byte, so
        // equal-length arrays that differ early return sooner than ones that differ late.
        if (kParamBytes1.Length != kParamBytes2.Length)
        {
            // Lengths are different!
            return false;
        }
        for (int i = 0; i < kParamBytes1.Length; i++)
        {
            if (kParamBytes1[i] != kParamBytes2[i])
                return false;
        }
        return true;
    }

    //-----------------------------------------

    public static byte[] ComputeHash(object[] iParamData, byte[] key, ulong pepper)
    {
        // A null data array or key throws ArgumentNullException with a message from StringTable;
        // an empty data array is accepted and gives an empty buffer.
        if (iParamData == null)
        {
            throw new ArgumentNullException(StringTable.Get(655402376));
        }
        if (key == null)
        {
            throw new ArgumentNullException(StringTable.Get(655402429));
        }
 
        byte[] chunk, rtnData;
        using (var ms = new MemoryStream())
        {
            // Chunks are written in array order with no separators, so the result depends on both
            // the order of the objects and the bytes of each chunk.
            foreach (var v in iParamData)
            {
                chunk = hv.bbs(v);
                ms.Write(chunk, 0, chunk.Length);
            }
            rtnData = ms.ToArray();
        }

        var hasher = new ho(rtnData, (long)pepper);
        return hasher.bbc(key);
    }

    #endregion
}
