/*
 * Spells a money amount as Indonesian words ending in rupiah, and spells any cents followed by
 * sen. ToWords is the entry point and turns any exception into its message text. Count100 splits
 * the integer part into three-digit groups from the right and adds a scale word for each group.
 * Count10 spells one group digit by digit, from the units place leftward, and rebuilds the word
 * string at each step.
 */
using System;
using System.Collections;
using System.Globalization;

public sealed class NumberToWords
{
    public NumberToWords()
    {
    }

    /// <summary>
    /// Spells a value from 0 to 999, either a digit group or the cent count. Each pass wraps the
    /// words built so far, so 215 gives lima, then lima belas, then dua ratus lima belas. Zero
    /// gives an empty string.
    /// </summary>
    private static string Count10(double angka)
    {
        ArrayList units = new ArrayList();
        string words;
        int digit;
        int index;
        string digits = Convert.ToString(angka);
        words = string.Empty;
        units.Add(string.Empty);
        units.Add("satu");
        units.Add("dua");
        units.Add("tiga");
        units.Add("empat");
        units.Add("lima");
        units.Add("enam");
        units.Add("tujuh");
        units.Add("delapan");
        units.Add("sembilan");
        digit = 0;
        int place = 1;
        for (index = digits.Length; index > 0; place++, index--)
        {
            digit = Convert.ToInt32(digits.Substring(index - 1, 1));
            switch (place)
            {
                case 2:
                    // When the tens digit is 1, the units digit to its right decides the word. 11
                    // and 10 have their own words. Other teens append "belas" to the units word
                    // already built, so 15 gives "lima belas".
                    if (digit == 1 && digits.Substring(index, 1).Equals("1"))
                    {
                        words = "sebelas";
                    }
                    else if (digit == 1 && digits.Substring(index, 1).Equals("0"))
                    {
                        words = "sepuluh";
                    }
                    else if (digit == 1)
                    {
                        words = words.Trim() + " belas";
                    }
                    else if (digit != 0)
                    {
                        words = (units[digit]?.ToString() + " puluh " + words + " ");
                    }

                    break;
                case 3:
                    if (digit == 1)
                    {
                        words = "seratus " + words + " ";
                    }
                    else
                    {
                        words = (units[digit]?.ToString() + " ratus " + words + " ");
                    }

                    break;
                case 1:
                    if (digit != 0)
                    {
                        words = (units[digit]?.ToString() + " " + words + " ");
                    }

                    break;
            }
        }

        return words.Trim();
    }

    /// <summary>
    /// Example, with a period as decimal separator: 1250000.5 formats as 1250000.50, which gives
    /// digits 1250000 and fraction 50. The groups 000, 250 and 1 make the result read satu juta dua
    /// ratus lima puluh ribu rupiah lima puluh sen.
    /// </summary>
    private static string Count100(double angka)
    {
        string digits;
        ArrayList scales = new ArrayList();
        string words;
        string fraction;
        int group;
        int place;
        int end;
        int groupCount = 0;
        digits = string.Empty;
        fraction = string.Empty;
        words = string.Empty;
        int separator;
        int remaining;
        string sen = string.Empty;
        group = 0;
        place = 0;
        end = 0;
        scales.Add(string.Empty);
        scales.Add("ribu");
        scales.Add("juta");
        scales.Add("milyar");
        scales.Add("trilyun");
        // Rounds to two decimals, without group separators. The decimal separator here and in the
        // lookup below follows the current culture.
        digits = angka.ToString("#0.00");
        separator = digits.IndexOf(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
        if (separator > 0)
        {
            fraction = digits.Substring(separator, digits.Length - separator);
            fraction = fraction.Replace(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, string.Empty);
            digits = digits.Substring(0, separator);
        }

        // A partial leftmost group counts as a full one, so 7 digits give 2 + 1 = 3 groups.
        groupCount = digits.Length / 3;
        if (digits.Length % 3 == 1 || digits.Length % 3 == 2)
        {
            groupCount++;
        }

        place = 1;
        end = digits.Length;
        remaining = groupCount;
        while (remaining > 0)
        {
            // The leftmost group can be shorter than three digits, so it takes whatever remains
            // from the start of the string.
            if (end - 3 <= 0)
            {
                group = Convert.ToInt32(digits.Substring(0, end));
            }
            else
            {
                group = Convert.ToInt32(digits.Substring(end - 3, 3));
            }

            // A thousands group of exactly 1 reads seribu instead of satu ribu. Zero groups add
            // nothing, so 1000000 gets no ribu.
            if (place == 2 && group == 1)
            {
                words = "seribu " + words;
            }
            else if (group != 0)
            {
                // Only five scale words exist. A sixth group, from more than 15 integer digits,
                // indexes past the list and throws, and ToWords then returns the exception
                // message.
                words = Count10(group) + " " + scales[place - 1]?.ToString() + " " + words;
            }

            place++;
            end -= 3;
            remaining--;
        }

        // Cents of 00 add no sen part.
        if (!fraction.Trim().Equals(string.Empty) && Convert.ToInt32(fraction) > 0)
        {
            sen = " " + Count10(Convert.ToInt32(fraction)) + " sen";
        }

        words = words.Trim() + " rupiah " + sen;
        return words.Trim();
    }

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
