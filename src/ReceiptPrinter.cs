using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

internal sealed class ReceiptPrinter
{
    private AsyncSender sender;
    private System.Collections.ArrayList lines;
    private bool printImage;
    private string request = string.Empty;
    private int copies = 1;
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
        string text;
        initializer.QueryStatus(out text);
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
        bool flag = this.request == null || this.request.Trim().Equals(string.Empty);
        if (flag)
        {
            Logger.WriteLog(StringTable.Get(655403509), StringTable.Get(655403515));
            result = ResultFactory.GetStringResponse(-1, StringTable.Get(655403515), string.Empty);
        }
        else
        {
            this.lines = new System.Collections.ArrayList();
            JArray jarray;
            bool flag2 = JsonBuilder.ParseArray(this.request, StringTable.Get(655403281), out jarray) != 0;
            if (flag2)
            {
                Logger.WriteLog(StringTable.Get(655403509), StringTable.Get(655403267));
                result = ResultFactory.GetStringResponse(-1, StringTable.Get(655403267), string.Empty);
            }
            else
            {
                foreach (JObject jobject in ((IEnumerable)jarray))
                {
                    this.copies = JsonTokenConverter.TokenToInt32(jobject[StringTable.Get(655403154)]);
                    this.header = JsonTokenConverter.TokenToString(jobject[StringTable.Get(655403247)]);
                    this.footer = JsonTokenConverter.TokenToString(jobject[StringTable.Get(655405132)]);
                    this.printImage = JsonTokenConverter.TokenToBoolean(jobject[StringTable.Get(655403225)]);
                    this.imageData = JsonTokenConverter.TokenToString(jobject[StringTable.Get(655405158)]);
                    this.imageWidth = JsonTokenConverter.TokenToInt32(jobject[StringTable.Get(655409041)]);
                }
                JArray jarray2;
                bool flag3 = JsonBuilder.ParseArray(this.request, StringTable.Get(655409078), out jarray2) != 0;
                if (flag3)
                {
                    Logger.WriteLog(StringTable.Get(655403509), StringTable.Get(655409062));
                    result = ResultFactory.GetStringResponse(-1, StringTable.Get(655409062), string.Empty);
                }
                else
                {
                    foreach (JToken jtoken in ((IEnumerable)jarray2))
                    {
                        string item = JsonTokenConverter.TokenToString(((JObject)jtoken)[StringTable.Get(655409119)]);
                        this.lines.Add(item);
                    }
                    try
                    {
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
        bool flag = !this.header.Equals(StringTable.Get(655403798));
        if (flag)
        {
            string text = await TextPrinter.DecodeAsync(this.header);
            this.lines.Insert(0, text + StringTable.Get(655404351));
        }
        bool flag2 = !this.footer.Equals(StringTable.Get(655403798));
        if (flag2)
        {
            string text2 = await TextPrinter.DecodeAsync(this.footer);
            this.lines.Add(text2 + StringTable.Get(655404351));
        }
        this.sender = new AsyncSender();
        this.sender.Send(PrinterConfig.Printer);
        for (int i = 1; i <= this.copies; i++)
        {
            await this.PrintCopy();
        }
    }

    private async Task PrintCopy()
    {
        string data = string.Empty;
        bool flag = this.printImage && this.imageData != string.Empty;
        if (flag)
        {
            BitmapConverter converter = new BitmapConverter();
            converter.SetWidth((double)(this.imageWidth));
            Image image = this.DecodeImage(this.imageData);
            string text = converter.ConvertImage(image);
            image.Dispose();
            data = data + text + StringTable.Get(655404351);
        }
        foreach (object obj in this.lines)
        {
            string text2 = (string)obj;
            data = data + text2 + StringTable.Get(655404351);
        }
        await this.sender.SendAsync(data);
    }

    public Image DecodeImage(string data)
    {
        byte[] array = Convert.FromBase64String(data);
        MemoryStream memoryStream = new MemoryStream(array, 0, array.Length);
        memoryStream.Write(array, 0, array.Length);
        return Image.FromStream(memoryStream, true);
    }
}
