using System.Threading.Tasks;

/// <summary>
/// Forwards calls to a single ci channel that is created together with this instance.
/// </summary>
public sealed class AsyncSender
{
    private ci channel;


    public AsyncSender()
    {
        channel = new ci();
    }

    //-----------------------------------------

    public void Send(string _sql)
    {  
        channel.sq(_sql);
    }

    //-----------------------------------------

    public async Task SendAsync(string _path)
    {
        await channel.bdr(_path);
    }
}
