using System;
using System.Threading.Tasks;

internal sealed class TextPrinter
{
    public TextPrinter()
    {
    }

    public static async Task<string> DecodeAsync(string text)
    {
        string buffstr = string.Empty;
        await Task.Run(delegate
        {
            buffstr = DecodePoundToInteger(text);
        });
        return buffstr;
    }

    /// <summary>
    /// Turns '#'-separated code points into text, so "72#105" gives "Hi". Non-integer pieces are
    /// copied unchanged and empty pieces add nothing.
    /// </summary>
    private static string DecodePoundToInteger(string text)
    {
        if (text.Trim().Equals(string.Empty))
        {
            return string.Empty;
        }

        string text2;
        string[] array = text.Split('#');
        text2 = string.Empty;
        int num = 0;
        try
        {
            string[] array2 = array;
            foreach (string text3 in array2)
            {
                if (int.TryParse(text3, out num))
                {
                    // An invalid code point throws and ends decoding, returning only what was
                    // built so far.
                    text2 += char.ConvertFromUtf32(num);
                }
                else
                {
                    text2 += text3;
                }
            }
        }
        catch (Exception)
        {
        }

        return text2;
    }
}
