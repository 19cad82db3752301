/*
 * Prints a receipt described by a Base64URL-encoded JSON request read through PayloadEncoder.
 * PrintReceipt decodes the text, takes copies, header, footer and image options from one JSON
 * array and detail lines from another, then runs PrintAll. PrintAll wraps the lines in the header
 * and footer, opens an AsyncSender on the configured printer and sends one copy at a time. Every
 * failure is logged and returned as a ResultFactory response with code -1; success returns code 0.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

internal sealed class ReceiptPrinter
{
    private AsyncSender sender;
    private ArrayList lines;
    private bool printImage;
    private string request = string.Empty;
    private int copies = 1;
    /// <summary>
    /// Header and footer start as the StringTable entry that PrintAll treats as empty, so without
    /// settings no extra line is added.
    /// </summary>
    private string header = StringTable.Get(655403798);
    private string footer = StringTable.Get(655403798);
    private string imageData = string.Empty;
    private int imageWidth = 300;

    public ReceiptPrinter()
    {
        this.InitializePrinter();
    }

    private void InitializePrinter()
    {
        PrinterInitializer initializer = new PrinterInitializer();
        string error;
        // The status error text is not examined; settings are reloaded and the printer is
        // initialised in this order regardless.
        initializer.QueryStatus(out error);
        initializer.ReloadSettings();
        initializer.Initialize();
    }

    public string PrintReceipt()
    {
        this.request = PayloadEncoder.ReadText(StringTable.Get(655403450));
        string result;
        try
        {
            this.request = UrlBase64Encoder.FromBase64Url(this.request);
        }
        catch (Exception)
        {
            Logger.WriteLog(StringTable.Get(655403509), StringTable.Get(655403433));
            return ResultFactory.GetStringResponse(-1, StringTable.Get(655403433), string.Empty);
        }
        // Whitespace-only text after decoding counts as empty.
        if (this.request == null || this.request.Trim().Equals(string.Empty))
        {
            Logger.WriteLog(StringTable.Get(655403509), StringTable.Get(655403515));
            result = ResultFactory.GetStringResponse(-1, StringTable.Get(655403515), string.Empty);
        }
        else
        {
            // A fresh list per call keeps the detail, header and footer lines of an earlier
            // request out of this one.
            this.lines = new ArrayList();
            JArray settings;
            if (JsonBuilder.ParseArray(this.request, StringTable.Get(655403281), out settings) != 0)
            {
                Logger.WriteLog(StringTable.Get(655403509), StringTable.Get(655403267));
                result = ResultFactory.GetStringResponse(-1, StringTable.Get(655403267), string.Empty);
            }
            else
            {
                // Each settings object overwrites the fields, so with two objects only the second
                // one's values are used.
                foreach (JObject setting in settings)
                {
                    this.copies = JsonTokenConverter.TokenToInt32(setting[StringTable.Get(655403154)]);
                    this.header = JsonTokenConverter.TokenToString(setting[StringTable.Get(655403247)]);
                    this.footer = JsonTokenConverter.TokenToString(setting[StringTable.Get(655405132)]);
                    this.printImage = JsonTokenConverter.TokenToBoolean(setting[StringTable.Get(655403225)]);
                    this.imageData = JsonTokenConverter.TokenToString(setting[StringTable.Get(655405158)]);
                    this.imageWidth = JsonTokenConverter.TokenToInt32(setting[StringTable.Get(655409041)]);
                }
                JArray details;
                if (JsonBuilder.ParseArray(this.request, StringTable.Get(655409078), out details) != 0)
                {
                    Logger.WriteLog(StringTable.Get(655403509), StringTable.Get(655409062));
                    result = ResultFactory.GetStringResponse(-1, StringTable.Get(655409062), string.Empty);
                }
                else
                {
                    foreach (JObject detail in details)
                    {
                        this.lines.Add(JsonTokenConverter.TokenToString(detail[StringTable.Get(655409119)]));
                    }
                    try
                    {
                        // Blocks until every copy is sent; exceptions from decoding, conversion or
                        // sending surface here and their message is returned.
                        this.PrintAll().GetAwaiter().GetResult();
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLog(StringTable.Get(655403509), ex.Message);
                        return ResultFactory.GetStringResponse(-1, ex.Message, string.Empty);
                    }
                    result = ResultFactory.GetStringResponse(0, StringTable.Get(655409093), string.Empty);
                }
            }
        }
        return result;
    }

    private async Task PrintAll()
    {
        if (!this.header.Equals(StringTable.Get(655403798)))
        {
            // Inserted at index 0 so the header precedes the detail lines; the footer is appended
            // after them.
            this.lines.Insert(0, await TextPrinter.DecodeAsync(this.header) + StringTable.Get(655404351));
        }
        if (!this.footer.Equals(StringTable.Get(655403798)))
        {
            this.lines.Add(await TextPrinter.DecodeAsync(this.footer) + StringTable.Get(655404351));
        }
        this.sender = new AsyncSender();
        this.sender.Send(PrinterConfig.Printer);
        // Copies of zero or less send nothing, yet PrintReceipt still reports success.
        for (int i = 1; i <= this.copies; i++)
        {
            await this.PrintCopy();
        }
    }

    private async Task PrintCopy()
    {
        string data = string.Empty;
        // The image is decoded and rasterised again for each copy and sent ahead of the text
        // lines.
        if (this.printImage && this.imageData != string.Empty)
        {
            BitmapConverter converter = new BitmapConverter();
            converter.SetWidth(this.imageWidth);
            Image image = this.DecodeImage(this.imageData);
            string raster = converter.ConvertImage(image);
            image.Dispose();
            data = data + raster + StringTable.Get(655404351);
        }
        foreach (string line in this.lines)
        {
            data = data + line + StringTable.Get(655404351);
        }
        // Each copy goes to the printer as one string.
        await this.sender.SendAsync(data);
    }

    public Image DecodeImage(string data)
    {
        // Invalid Base64 throws FormatException, which PrintReceipt catches and reports.
        byte[] bytes = Convert.FromBase64String(data);
        MemoryStream memoryStream = new MemoryStream(bytes, 0, bytes.Length);
        memoryStream.Write(bytes, 0, bytes.Length);
        return Image.FromStream(memoryStream, true);
    }
}
