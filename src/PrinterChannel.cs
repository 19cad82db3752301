using System.IO;
using System.Text;
using System.Threading.Tasks;

/// <summary>
/// The channel to the printer: on Windows a shared printer's path, elsewhere a file that takes
/// the raw bytes, one byte a char as BitmapConverter made them.
/// </summary>
internal sealed class PrinterChannel
{
    private string printer = string.Empty;

    public void SetPrinter(string name)
    {
        this.printer = name;
    }

    public async Task WriteAsync(string data)
    {
        byte[] bytes = Encoding.GetEncoding(28591).GetBytes(data);
        using (FileStream stream = new FileStream(this.printer, FileMode.Append, FileAccess.Write, FileShare.ReadWrite, 4096, true))
        {
            await stream.WriteAsync(bytes, 0, bytes.Length);
        }
    }
}
