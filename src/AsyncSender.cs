using System.Threading.Tasks;

/// <summary>
/// Forwards calls to a single PrinterChannel that is created together with this instance.
/// </summary>
public sealed class AsyncSender
{
    private PrinterChannel channel;


    public AsyncSender()
    {
        channel = new PrinterChannel();
    }

    //-----------------------------------------

    public void Send(string printer)
    {  
        channel.SetPrinter(printer);
    }

    //-----------------------------------------

    public async Task SendAsync(string data)
    {
        await channel.WriteAsync(data);
    }
}
