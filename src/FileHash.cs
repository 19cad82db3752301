using System.IO;
using System.Security.Cryptography;
using System.Text;

internal static class FileHash
{
    /// <summary>
    /// The file's SHA-256 as lower-case hex.
    /// </summary>
    public static string ComputeSha256(string path)
    {
        // The file is hashed as a stream, not read whole. The 32 hash bytes give 64 hex
        // characters.
        using (SHA256 sha = SHA256.Create())
        using (FileStream stream = File.OpenRead(path))
        {
            StringBuilder hex = new StringBuilder();
            foreach (byte b in sha.ComputeHash(stream))
                hex.Append(b.ToString("x2"));
            return hex.ToString();
        }
    }
}
