internal static class ed
{
    /// <summary>
    /// The message of the print server's failure to start, "" while it runs.
    /// </summary>
    public static string ano()
    {
        return k.Error;
    }
}
