using System.ServiceProcess;

internal sealed class PrintService : ServiceBase
{
    private HttpPrintServer server;

    public PrintService()
    {
        ServiceName = PrinterConfig.AppName;
    }

    protected override void OnStart(string[] args)
    {
        server = new HttpPrintServer();
        server.Start();
    }

    /// <summary>
    /// server is set only in OnStart, so this relies on OnStart having run first.
    /// </summary>
    protected override void OnStop()
    {
        server.Stop();
    }
}
