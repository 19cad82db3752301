/*
 * Loads printer settings, then runs an HTTP server on the configured port for all host names,
 * handing each request and its URL path to a new RequestRouter.
 */
using System.Net;

internal sealed class HttpPrintServer
{
    private HttpListener listener;

    private HttpServer server;

    public HttpPrintServer()
    {
    }

    public void Start()
    {
        PrinterConfig.Load();
        server = new HttpServer(req => new RequestRouter().HandleRequest(req, req.Url.AbsolutePath), "http://+:" + PrinterConfig.Port + "/");
        server.Start();
    }

    /// <summary>
    /// Valid only after Start has created the server.
    /// </summary>
    public void Stop()
    {
        server.Stop();
    }

    private void HandleRequest(HttpListenerContext context)
    {
    }
}
