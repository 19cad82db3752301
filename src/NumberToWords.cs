using System;
using System.Collections;
using System.Globalization;

/// <summary>
/// Spells a rupiah amount in Indonesian words, adding a sen part when there is a fraction.
/// </summary>
public sealed class NumberToWords
{
    public NumberToWords()
    {
    }

    /// <summary>
    /// Spells 0 to 999. Digits are scanned right to left: position 1 is units, 2 is tens and 3 is
    /// hundreds. Zero digits add nothing, so 0 gives an empty string. For example, 245 gives "dua
    /// ratus empat puluh lima".
    /// </summary>
    private static string Count10(double angka)
    {
        ArrayList arrayList = new ArrayList();
        string text;
        int num;
        int num2;
        string value = Convert.ToString(angka);
        text = string.Empty;
        // Index 0 is empty so a zero digit adds no word.
        arrayList.Add(string.Empty);
        arrayList.Add("satu");
        arrayList.Add("dua");
        arrayList.Add("tiga");
        arrayList.Add("empat");
        arrayList.Add("lima");
        arrayList.Add("enam");
        arrayList.Add("tujuh");
        arrayList.Add("delapan");
        arrayList.Add("sembilan");
        num = 0;
        int num3 = 1;
        for (num2 = value.Length; num2 > 0; num3++, num2--)
        {
            num = Convert.ToInt32(value.Substring(num2 - 1, 1));
            switch (num3)
            {
                case 2:
                    // When the tens digit is 1, the units digit to its right decides the word. 11
                    // and 10 have their own words. Other teens append "belas" to the units word
                    // already built, so 15 gives "lima belas".
                    if (num == 1 && value.Substring(num2, 1).Equals("1"))
                    {
                        text = "sebelas";
                    }
                    else if (num == 1 && value.Substring(num2, 1).Equals("0"))
                    {
                        text = "sepuluh";
                    }
                    else if (num == 1)
                    {
                        text = text.Trim() + " belas";
                    }
                    else if (num != 0)
                    {
                        text = (arrayList[num]?.ToString() + " puluh " + text + " ");
                    }

                    break;
                case 3:
                    // A hundreds digit of 1 uses the prefixed form instead of the table word.
                    if (num == 1)
                    {
                        text = "seratus " + text + " ";
                    }
                    else
                    {
                        text = (arrayList[num]?.ToString() + " ratus " + text + " ");
                    }

                    break;
                case 1:
                    if (num != 0)
                    {
                        text = (arrayList[num]?.ToString() + " " + text + " ");
                    }

                    break;
            }
        }

        return text.Trim();
    }

    /// <summary>
    /// Cuts the formatted amount into three-character groups from the right and spells each group
    /// with Count10 plus a scale word.
    /// </summary>
    private static string Count100(double angka)
    {
        string text;
        ArrayList arrayList = new ArrayList();
        string text2;
        string text3;
        int num;
        int num2;
        int num3;
        int num4 = 0;
        text = string.Empty;
        text3 = string.Empty;
        text2 = string.Empty;
        int num5;
        int num6;
        string text4 = string.Empty;
        num = 0;
        num2 = 0;
        num3 = 0;
        arrayList.Add(string.Empty);
        arrayList.Add("ribu");
        arrayList.Add("juta");
        arrayList.Add("milyar");
        arrayList.Add("trilyun");
        // Rounds to two decimals, without group separators. The decimal separator here and in the
        // lookup below follows the current culture.
        text = angka.ToString("#0.00");
        num5 = text.IndexOf(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
        if (num5 > 0)
        {
            text3 = text.Substring(num5, text.Length - num5);
            text3 = text3.Replace(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, string.Empty);
            text = text.Substring(0, num5);
        }

        // The group count is the length divided by three, rounded up, so 7 characters give 3
        // groups.
        num4 = text.Length / 3;
        if (text.Length % 3 == 1 || text.Length % 3 == 2)
        {
            num4++;
        }

        num2 = 1;
        num3 = text.Length;
        num6 = num4;
        while (num6 > 0)
        {
            if (num3 - 3 <= 0)
            {
                num = Convert.ToInt32(text.Substring(0, num3));
            }
            else
            {
                num = Convert.ToInt32(text.Substring(num3 - 3, 3));
            }

            // A group equal to 1 in the second position is written with the "seribu" form instead
            // of through Count10.
            if (num2 == 2 && num == 1)
            {
                text2 = "seribu " + text2;
            }
            else if (num != 0)
            {
                text2 = Count10(num) + " " + arrayList[num2 - 1]?.ToString() + " " + text2;
            }

            num2++;
            num3 -= 3;
            num6--;
        }

        // The fractional digits are read as a whole number and spelled before "sen". No fraction,
        // or a zero fraction, adds nothing.
        if (!text3.Trim().Equals(string.Empty) && Convert.ToInt32(text3) > 0)
        {
            text4 = " " + Count10(Convert.ToInt32(text3)) + " sen";
        }

        text2 = text2.Trim() + " rupiah " + text4;
        return text2.Trim();
    }

    /// <summary>
    /// Never throws. On any failure the exception message is returned in place of the words, and
    /// both are plain strings.
    /// </summary>
    public static string ToWords(double angka)
    {
        string result = string.Empty;
        try
        {
            result = Count100(angka);
        }
        catch (Exception ex)
        {
            result = ex.Message;
        }

        return result;
    }
}
