using System.Net;

internal sealed class HttpPrintServer
{
    private HttpListener listener;

    public HttpPrintServer()
    {
    }

    public void Start()
    {
        PrinterConfig.bav();
    }

    private void HandleRequest(HttpListenerContext context)
    {
    }
}
