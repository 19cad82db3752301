using Microsoft.Win32;
using System;
using System.Data.SQLite;
using System.ServiceProcess;
using System.Text;

/// <summary>
/// Text is always UTF-8 here. The result uses '-' and '_' in place of '+' and '/', and the padding
/// is removed.
/// </summary>
public sealed class UrlBase64Encoder
{
    public UrlBase64Encoder() { }

    /// <summary>
    ///  지정된 문자열이 null, 비어 있음 또는 공백으로만 구성되는지 여부를 나타내는 값을 반환합니다.
    /// </summary>
    public static bool IsNullOrBlank(string value)
    {
        bool rtn = false;
        if (value == null)
        {
            rtn = true;
            return rtn;
        }

        // Returns true for null, empty, or whitespace-only strings, for example "   ".
        if (value.Trim().Equals(string.Empty))
        {
            rtn = true;
        }

        return rtn;
    }


    //-----------------------------------------
    public static string ToBase64Url(string text)
    {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(text))
            .Replace('+', '-').Replace('/', '_').Replace(StringTable.Get(655403718), string.Empty);
    }

    //-----------------------------------------

    public static string FromBase64Url(string text)
    {
        string base64 = text.Replace('-', '+').Replace('_', '/');
        // Decode will require a string with length that is exactly a multiple of 4
        int n = base64.Length % 4;
        string padding = string.Empty;

        if (n == 1)
            padding = StringTable.Get(655403763);
        else if (n == 2)
            padding = StringTable.Get(655403769);
        else if (n == 3)
            padding = StringTable.Get(655403718);
        else if (n == 0) //  no padding needed
            padding = string.Empty;

        // Throws FormatException when the text is not valid Base64 once padding is restored.
        byte[] bytes = Convert.FromBase64String(base64 + padding);
        return Encoding.UTF8.GetString(bytes);
    }
}
