using System;
using System.Globalization;
using System.Text;

/// <summary>
/// The bytes of a value, and those bytes with a pepper through the signature engine.
/// </summary>
internal static class hv
{
    public static byte[] bbs(object value)
    {
        // Different values can give the same bytes: "A" and (byte)65 both give {65}, and int 1 and
        // uint 1 both give 01 00 00 00.
        switch (value)
        {
            case null: return new byte[0];
            case byte[] bytes: return bytes;
            case string text: return Encoding.UTF8.GetBytes(text);
            case byte v: return new[] { v };
            case bool v: return BitConverter.GetBytes(v);
            // A char gives 2 bytes of UTF-16, while a one-char string gives its UTF-8 bytes.
            case char v: return BitConverter.GetBytes(v);
            case short v: return BitConverter.GetBytes(v);
            case ushort v: return BitConverter.GetBytes(v);
            case int v: return BitConverter.GetBytes(v);
            case uint v: return BitConverter.GetBytes(v);
            case long v: return BitConverter.GetBytes(v);
            case ulong v: return BitConverter.GetBytes(v);
            case float v: return BitConverter.GetBytes(v);
            case double v: return BitConverter.GetBytes(v);
            default: return Encoding.UTF8.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }

    public static byte[] bbs(object value, ulong pepper, b signer)
    {
        byte[] data = bbs(value);
        // The 8 pepper bytes follow the data, so 3 data bytes make an 11-byte input to the signer.
        byte[] peppered = new byte[data.Length + 8];
        Buffer.BlockCopy(data, 0, peppered, 0, data.Length);
        Buffer.BlockCopy(BitConverter.GetBytes(pepper), 0, peppered, data.Length, 8);
        return signer.Transform(peppered);
    }
}
