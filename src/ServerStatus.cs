internal static class ServerStatus
{
    /// <summary>
    /// The message of the print server's failure to start, "" while it runs.
    /// </summary>
    public static string GetError()
    {
        return ServerHost.Error;
    }
}
