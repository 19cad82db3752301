using System;
using System.IO;

internal sealed class Logger
{
    public Logger()
    {
    }

    /// <summary>
    /// Writes one line, "timestamp label message", to logs/log.txt under the application base
    /// directory. The directory and file are created on first use, and the month name follows the
    /// current culture.
    /// </summary>
    public static void WriteLog(string path, string async)
    {
        string directoryName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "./logs");
        string path2 = "log.txt";
        if (!Directory.Exists(directoryName))
        {
            Directory.CreateDirectory(directoryName);
        }

        string text = Path.Combine(directoryName, path2);
        string text2 = DateTime.Now.ToString("dd MMMM yyyy HH:mm:ss");
        async = text2 + " " + path + " " + async + Environment.NewLine;
        if (!File.Exists(text))
        {
            File.WriteAllText(text, async);
        }
        else
        {
            File.AppendAllText(text, async);
        }
    }

    /// <summary>
    /// Uses the same format and file as WriteLog, but writes only while PrinterConfig.IsActive is
    /// true.
    /// </summary>
    public static void WriteLogIfEnabled(string path, string async)
    {
        if (PrinterConfig.IsActive)
        {
            string directoryName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "./logs");
            string path2 = "log.txt";
            if (!Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }

            string text = Path.Combine(directoryName, path2);
            string text2 = DateTime.Now.ToString("dd MMMM yyyy HH:mm:ss");
            async = text2 + " " + path + " " + async + Environment.NewLine;
            if (!File.Exists(text))
            {
                File.WriteAllText(text, async);
            }
            else
            {
                File.AppendAllText(text, async);
            }
        }
    }
}
