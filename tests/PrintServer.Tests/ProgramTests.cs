using System;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The start, the routes and the main window, with PORT and PRINTER set in the registry. The
// hidden strings read as their ids under the StringTable stand-in, so the receipt request's field
// and JSON keys are ids here, and ToBase64Url keeps the padding (its padding string is an id too).
public sealed class ProgramTests : IDisposable
{
    private static readonly string Base = AppDomain.CurrentDomain.BaseDirectory;
    private readonly RegistryStore store = new RegistryStore();
    private readonly string printer = Path.Combine(Base, "test-printer.prn");
    private readonly int port;

    public ProgramTests()
    {
        // Port 0 makes the system pick a free loopback port; the probe is stopped at once so the
        // server under test can bind that number.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        store.WriteValue("PORT", port.ToString());
        store.WriteValue("PRINTER", printer);
        // Each test starts with no printer output and no database file, so the printed bytes and
        // stored rows come only from this test.
        File.Delete(printer);
        File.Delete(Path.Combine(Base, "database.sqlite"));
    }

    public void Dispose()
    {
        // The tests share one registry key, one port range and these files, which is why parallel
        // runs are disabled for the assembly.
        store.DeleteKeyTree();
    }

    private string Get(string route)
    {
        return new WebClient().DownloadString("http://127.0.0.1:" + port + "/x/" + route);
    }

    private JObject Post(string route, string field, string value)
    {
        NameValueCollection form = new NameValueCollection { { field, value } };
        return JObject.Parse(Encoding.UTF8.GetString(new WebClient().UploadValues("http://127.0.0.1:" + port + "/x/" + route, form)));
    }

    private static int LogLines()
    {
        string log = Path.Combine(Base, "logs", "log.txt");
        // A missing log counts as zero lines, so the first logged failure still shows as one more
        // line.
        return File.Exists(log) ? File.ReadAllLines(log).Length : 0;
    }

    [Fact]
    public void PrinterConfigReadsRegistryOrDefaults()
    {
        store.WriteValue("log", "1");
        PrinterConfig.Load();
        Assert.Equal(port, PrinterConfig.Port);
        Assert.Equal(printer, PrinterConfig.Printer);
        Assert.True(PrinterConfig.IsActive);

        // With the key gone, Load falls back to DefaultPort, printer.prn beside the binaries, and
        // an inactive log.
        store.DeleteKeyTree();
        PrinterConfig.Load();
        Assert.Equal(PrinterConfig.DefaultPort, PrinterConfig.Port);
        Assert.Equal(Path.Combine(Base, "printer.prn"), PrinterConfig.Printer);
        Assert.False(PrinterConfig.IsActive);
    }

    [Fact]
    public void ServerAnswersTestAndUnknownRoutes()
    {
        HttpPrintServer server = new HttpPrintServer();
        server.Start();
        try
        {
            Assert.Equal("{\"error\":null,\"message\":\"test\",\"data\":\"ok\"}", Get("assyscan"));
            Assert.Equal("No handler for request '/x/nothing'", Get("nothing"));
        }
        finally
        {
            server.Stop();
        }
    }

    [Fact]
    public void ReceiptIsPrintedAndBadPayloadsAreRefused()
    {
        string png;
        using (Bitmap bitmap = new Bitmap(8, 8))
        using (MemoryStream stream = new MemoryStream())
        {
            bitmap.SetPixel(0, 0, Color.Black);
            bitmap.Save(stream, ImageFormat.Png);
            png = Convert.ToBase64String(stream.ToArray());
        }
        string request = "{\"655403281\":[{\"655403154\":2,\"655403247\":\"72#105\",\"655403225\":true,\"655405158\":\"" + png +
            "\",\"655409041\":8}],\"655409078\":[{\"655409119\":\"first\"},{\"655409119\":\"second\"}]}";
        HttpPrintServer server = new HttpPrintServer();
        server.Start();
        try
        {
            // The receipt is printed before the answer, its raster bytes unchanged (the 8 x 8 image is all black).
            Assert.Equal(0, (int)Post("assyscanlist", "655403450", UrlBase64Encoder.ToBase64Url(request))["error"]);
            string printed = File.ReadAllText(printer, Encoding.GetEncoding(28591));
            Assert.StartsWith("\u001b@", printed);
            // ESC * with mode 0x21 and width 8 (low byte 8, high byte 0). The first column's top
            // byte has all eight dots set, and its two lower bytes are empty because the image is
            // only 8 rows high.
            Assert.Contains("\u001b*!\u0008\0\u00ff\0\0", printed);
            // Three parts from the split mean the decoded text and the two detail lines appear
            // exactly twice in the output.
            Assert.Equal(3, printed.Split(new[] { "Hi655404351655404351first655404351second" }, StringSplitOptions.None).Length);

            // Each of the three refused payloads below must write one log line.
            int lines = LogLines();
            Assert.Equal("655403433", (string)Post("assyscanlist", "655403450", "%%%")["message"]);
            Assert.Equal("655403515", (string)Post("assyscanlist", "655403450", "")["message"]);
            JObject noDetail = Post("assyscanlist", "655403450", UrlBase64Encoder.ToBase64Url("{\"655403281\":[]}"));
            Assert.Equal(-1, (int)noDetail["error"]);
            Assert.Equal("655409062", (string)noDetail["message"]);
            Assert.Equal(lines + 3, LogLines());

            // A printer that cannot be written is an error, not a success.
            store.WriteValue("PRINTER", Path.Combine(Base, "missing", "printer.prn"));
            Assert.Equal(-1, (int)Post("assyscanlist", "655403450", UrlBase64Encoder.ToBase64Url(request))["error"]);
        }
        finally
        {
            server.Stop();
        }
    }

    [Fact]
    public void SalesOrderSettingsAreStoredAndOrdersExported()
    {
        HttpPrintServer server = new HttpPrintServer();
        server.Start();
        try
        {
            // The data field is a JSON string holding the array, not an array token.
            Assert.Equal("[]", (string)JObject.Parse(Get("picking-request-list"))["data"]);

            string order = "{\"salesorder\":[{\"sales_order_no\":\"SO-1\",\"branch_id\":\"B1\",\"note\":\"n\",\"print_zero_price\":true}]}";
            Assert.Equal(0, (int)Post("picking-request", "salesorderjson", UrlBase64Encoder.ToBase64Url(order))["error"]);
            Assert.Equal(-1, (int)Post("picking-request", "salesorderjson", "%%%")["error"]);

            // PrinterInitializer's Database is used to read the parameter rows the route stored.
            Database database = new PrinterInitializer().Database;
            DataTable table = null;
            string message;
            Assert.Equal(0, database.sqliteProcQuery("SELECT tag, value FROM parameter", ref table, out message));
            Assert.Equal("SO-1", table.Select("tag = 'sales_order_no'")[0]["value"]);
            Assert.Equal("B1", table.Select("tag = 'branch_id'")[0]["value"]);
            // The boolean print_zero_price is stored as the text "1".
            Assert.Equal("1", table.Select("tag = 'print_zero_price'")[0]["value"]);

            // A row inserted directly appears first in the list, and a NULL note comes back as
            // JSON null.
            database.sqliteProcQuery("INSERT INTO sales_order (sales_order_no, note) VALUES ('SO-2', NULL)", ref table, out message);
            JArray rows = JArray.Parse((string)JObject.Parse(Get("picking-request-list"))["data"]);
            Assert.Equal("SO-2", (string)rows[0]["sales_order_no"]);
            Assert.Equal(JTokenType.Null, rows[0]["note"].Type);
        }
        finally
        {
            server.Stop();
        }
    }

    [Fact]
    public void DatabaseReportsFailures()
    {
        Database database = new Database();
        DataTable table = null;
        string message;
        // Failures return a nonzero code, and the SQLite message names the missing table.
        Assert.NotEqual(0, database.sqliteProcQuery("SELECT * FROM missing", ref table, out message));
        Assert.Contains("missing", message);

        // A queued update against a missing table does not throw; its error only surfaces in the
        // message from sqliteProcSave.
        database.ClearQueue();
        database.BeginCommand(ConfigFile.PCType.Update, "missing");
        database.AddQueue("value", "x");
        database.ExecQueue();
        database.sqliteProcSave(out message);
        Assert.Contains("missing", message);
    }

    [Fact]
    public void ImageBecomesEscStarRaster()
    {
        using (Bitmap bitmap = new Bitmap(8, 8))
        {
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
            }
            // Row 1 is black in columns 0 to 3. In each column's top byte, bit 7 is row 0, so row
            // 1 gives 0x40.
            for (int x = 0; x < 4; x++)
            {
                bitmap.SetPixel(x, 1, Color.Black);
            }
            BitmapConverter converter = new BitmapConverter();
            converter.SetWidth(8);
            string raster = converter.ConvertImage(bitmap);
            StringBuilder columns = new StringBuilder();
            for (int x = 0; x < 8; x++)
            {
                columns.Append(x < 4 ? "\u0040\0\0" : "\0\0\0");
            }
            // ESC @ resets the printer and ESC 3 24 sets the band spacing. ESC * 33 width 8 is
            // followed by 8 columns of 3 bytes and a line feed, then ESC 3 30 sets the spacing to
            // 30.
            Assert.Equal("\u001b@\u001b3\u0018\u001b*!\u0008\0" + columns + "\n\u001b3\u001e", raster);
        }
    }

    [Fact]
    public async System.Threading.Tasks.Task CodePointsAreDecoded()
    {
        // '#' separates decimal code points, and an empty item is skipped while non-numeric text
        // is kept.
        Assert.Equal("Hi", await TextPrinter.DecodeAsync("72#105"));
        Assert.Equal("Hx", await TextPrinter.DecodeAsync("72##x"));
        // 1114112 is 0x110000, one past the last code point, and decoding stops there, so 105 is
        // never emitted.
        Assert.Equal("H", await TextPrinter.DecodeAsync("72#1114112#105"));
    }

    [Fact]
    public void MainWindowShowsServerStatus()
    {
        string first = null, second = null;
        UiThread.Run(() =>
        {
            FieldInfo label = typeof(MainForm).GetField("statusLabel", BindingFlags.NonPublic | BindingFlags.Instance);
            using (MainForm form = new MainForm())
            {
                form.Show();
                first = ((Label)label.GetValue(form)).Text;
            }
            HttpPrintServer running = ServerHost.Server;
            // This form is made while the first form's server still runs, so it shows
            // ServerStatus.GetError() instead of an empty status.
            using (MainForm form = new MainForm())
            {
                second = ((Label)label.GetValue(form)).Text;
            }
            running.Stop();
        });
        Assert.Equal(string.Empty, first);
        Assert.NotEqual(string.Empty, second);
        Assert.Equal(ServerStatus.GetError(), second);
    }
}
