/*
 * Turns text of '#'-separated decimal code points into characters, and DecodeAsync runs that work
 * on a worker thread.
 */
using System;
using System.Threading.Tasks;

internal sealed class TextPrinter
{
    public TextPrinter()
    {
    }

    public static async Task<string> DecodeAsync(string text)
    {
        string decoded = string.Empty;
        await Task.Run(delegate
        {
            decoded = DecodePoundToInteger(text);
        });
        return decoded;
    }

    private static string DecodePoundToInteger(string text)
    {
        if (text.Trim().Equals(string.Empty))
        {
            return string.Empty;
        }

        // Numeric pieces become characters and other pieces stay as they are, so 72#105 gives Hi.
        // An out-of-range code point throws, and the catch returns what was built before it.
        string[] pieces = text.Split('#');
        string result = string.Empty;
        int codePoint = 0;
        try
        {
            foreach (string piece in pieces)
            {
                if (int.TryParse(piece, out codePoint))
                {
                    result += char.ConvertFromUtf32(codePoint);
                }
                else
                {
                    result += piece;
                }
            }
        }
        catch (Exception)
        {
        }

        return result;
    }
}
