using System;
using System.IO;

/// <summary>
/// Readies the printer named by PrinterConfig.bau, and holds the program's database.
/// </summary>
internal sealed class PrinterInitializer
{
    private readonly Database database = new Database();

    public Database Database
    {
        get { return this.database; }
    }

    /// <summary>
    /// Tells whether the printer can be written, with the reason when it cannot.
    /// </summary>
    public bool QueryStatus(out string error)
    {
        error = string.Empty;
        try
        {
            using (new FileStream(PrinterConfig.bau, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            {
            }
            return true;
        }
        catch (Exception ex)
        {
            error = ex.Message;
            return false;
        }
    }

    public void bbb()
    {
        PrinterConfig.bav();
    }

    /// <summary>
    /// Sends the printer its initialise command, ESC @.
    /// </summary>
    public void bba()
    {
        ci channel = new ci();
        channel.sq(PrinterConfig.bau);
        try
        {
            channel.bdr("\u001b@").Wait();
        }
        catch (AggregateException ex)
        {
            Logger.WriteLogIfEnabled("Printer", ex.InnerException.Message);
        }
    }
}
