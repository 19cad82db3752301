/*
 * Serves HTTP by handing each request to a function supplied by the caller, which turns the
 * request into a response string. The constructor checks its arguments, registers the prefixes and
 * starts the listener. Start then runs a thread-pool loop that blocks on GetContext and passes
 * each context to a separate pool work item, so several requests can be answered at once. Stop
 * halts the listener, which makes the blocked GetContext throw and ends the loop through its empty
 * catch.
 */
using System;
using System.Text;

using System.Net;
using System.Threading;

#pragma warning disable 8601   
#pragma warning disable 8602
#pragma warning disable 8600

internal sealed class HttpServer
{
    private readonly HttpListener listener = new HttpListener();
    private readonly Func<HttpListenerRequest, string> responderMethod;

    public HttpServer(string[] prefixes, Func<HttpListenerRequest, string> method)
    {
        if (!HttpListener.IsSupported)
            throw new NotSupportedException(StringTable.Get(655393961));

        if (prefixes == null || prefixes.Length == 0)
            throw new ArgumentException(StringTable.Get(655394023));

        if (method == null)
            throw new ArgumentException(StringTable.Get(655394024));

        foreach (string s in prefixes)
            listener.Prefixes.Add(s);

        responderMethod = method;
        // The listener starts here, so the prefixes are bound even if Start is never called; Start
        // only begins taking requests.
        listener.Start();
    }

    /// <summary>
    /// Same as the first constructor with the arguments swapped, so prefixes can be passed as a
    /// params list.
    /// </summary>
    public HttpServer(Func<HttpListenerRequest, string> method, params string[] prefixes)
        : this(prefixes, method) { }

    public void Start()
    {
        ThreadPool.QueueUserWorkItem(o =>
        {
            Console.WriteLine(StringTable.Get(655393819));
            try
            {
                while (listener.IsListening)
                {
                    // listener.GetContext() is evaluated before the work item is queued, so the
                    // loop blocks here until a request arrives and then passes that context as the
                    // work item's state.
                    ThreadPool.QueueUserWorkItem((state) =>
                    {
                        var context = state as HttpListenerContext;
                        string response = null;
                        try
                        {
                            response = responderMethod(context.Request);
                            // The text is converted to UTF-8 bytes before the headers are set so
                            // that ContentLength64 is the byte count, which is larger than the
                            // character count for non-ASCII text.
                            byte[] buf = Encoding.UTF8.GetBytes(response);
                            context.Response.ContentType = StringTable.Get(655407691);
                            context.Response.AddHeader(StringTable.Get(655393840), DateTime.Now.ToString(StringTable.Get(655393829)));
                            context.Response.AddHeader(StringTable.Get(655393837), StringTable.Get(655404546));
                            context.Response.AddHeader(StringTable.Get(655393867), StringTable.Get(655404546));
                            context.Response.ContentLength64 = buf.Length;
                            context.Response.OutputStream.Write(buf, 0, buf.Length);
                        }
                        catch (Exception ex)
                        {
                            // A responder that fails answers 500; once its answer is being sent, the status can no longer change.
                            Logger.WriteLog(context.Request.Url.AbsolutePath, ex.Message);
                            if (response == null)
                            {
                                context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
                            }
                            return;
                        }
                        finally
                        {
                            // Closing the output stream in finally ends the response on every
                            // path, including the error path that returns early.
                            context.Response.OutputStream.Close();
                        }
                    }, listener.GetContext());
                }
            }
            catch { }
        });
    }

    public void Stop()
    {
        listener.Stop();
        listener.Close();
    }
}
