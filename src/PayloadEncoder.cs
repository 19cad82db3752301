using System.Collections.Specialized;
using System.Web;

/// <summary>
/// Keeps the parameters of the current request: those of the query string and of the
/// form-encoded body.
/// </summary>
internal static class PayloadEncoder
{
    private static NameValueCollection parameters = new NameValueCollection();

    public static void Load(string query, string body)
    {
        NameValueCollection values = HttpUtility.ParseQueryString(query ?? string.Empty);
        values.Add(HttpUtility.ParseQueryString(body ?? string.Empty));
        parameters = values;
    }

    public static string ReadText(string name)
    {
        return parameters[name] ?? string.Empty;
    }
}
