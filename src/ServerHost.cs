using System;

/// <summary>
/// Starts the program's print server and keeps the message of a failure to start it.
/// </summary>
internal static class ServerHost
{
    public static HttpPrintServer Server;

    public static string Error = string.Empty;

    public static void Start()
    {
        try
        {
            Server = new HttpPrintServer();
            Server.Start();
            Error = string.Empty;
        }
        catch (Exception ex)
        {
            Error = ex.Message;
        }
    }
}
