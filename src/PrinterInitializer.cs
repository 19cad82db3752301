using System;
using System.IO;

/// <summary>
/// Readies the printer named by PrinterConfig.Printer, and holds the program's database.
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
            using (new FileStream(PrinterConfig.Printer, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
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

    public void ReloadSettings()
    {
        PrinterConfig.Load();
    }

    /// <summary>
    /// Sends the printer its initialise command, ESC @.
    /// </summary>
    public void Initialize()
    {
        PrinterChannel channel = new PrinterChannel();
        channel.SetPrinter(PrinterConfig.Printer);
        try
        {
            channel.WriteAsync("\u001b@").Wait();
        }
        catch (AggregateException ex)
        {
            Logger.WriteLogIfEnabled("Printer", ex.InnerException.Message);
        }
    }
}
