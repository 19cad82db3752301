/*
 * Converts Json.NET tokens to string, double, int, long or bool without throwing: a null token or
 * a failed conversion yields empty, 0 or false.
 */
using Newtonsoft.Json.Linq;
using System;

public sealed class JsonTokenConverter
{
	public static string TokenToString(JToken token)
	{
		string text = string.Empty;
		if (token != null)
		{
			try
			{
				text = token.ToObject<string>();
				// A JSON null converts to a null string, mapped here to empty so callers never get
				// null.
				if (text == null)
				{
					text = string.Empty;
				}
			}
			catch (Exception)
			{
			}
		}
		return text;
	}

	public static double TokenToDouble(JToken token)
	{
		double result = 0.0;
		if (token != null)
		{
			try
			{
				result = token.ToObject<double>();
			}
			catch (Exception)
			{
			}
		}
		return result;
	}

	public static int TokenToInt32(JToken token)
	{
		int result = 0;
		if (token != null)
		{
			try
			{
				// E.g. a token holding non-numeric text throws, and the method returns 0.
				result = token.ToObject<int>();
			}
			catch (Exception)
			{
			}
		}
		return result;
	}

	public static long TokenToInt64(JToken token)
	{
		long result = 0L;
		if (token != null)
		{
			try
			{
				result = token.ToObject<long>();
			}
			catch (Exception)
			{
			}
		}
		return result;
	}

	public static bool TokenToBoolean(JToken token)
	{
		bool result = false;
		if (token != null)
		{
			try
			{
				result = token.ToObject<bool>();
			}
			catch (Exception)
			{
			}
		}
		return result;
	}
}
