/*
 * Appends one line, made of a timestamp, the label and the message joined by spaces, to log.txt in
 * a logs folder under the application base directory, and creates the folder and the file on first
 * use. WriteLog writes unconditionally, while WriteLogIfEnabled writes the same line only while
 * PrinterConfig.IsActive is true.
 */
using System;
using System.IO;

internal sealed class Logger
{
    public Logger()
    {
    }

    public static void WriteLog(string label, string message)
    {
        string directoryName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "./logs");
        string fileName = "log.txt";
        if (!Directory.Exists(directoryName))
        {
            Directory.CreateDirectory(directoryName);
        }

        string file = Path.Combine(directoryName, fileName);
        // Day, full month name, year and 24-hour time, with the month name taken from the current
        // culture.
        string timestamp = DateTime.Now.ToString("dd MMMM yyyy HH:mm:ss");
        message = timestamp + " " + label + " " + message + Environment.NewLine;
        if (!File.Exists(file))
        {
            File.WriteAllText(file, message);
        }
        else
        {
            File.AppendAllText(file, message);
        }
    }

    public static void WriteLogIfEnabled(string label, string message)
    {
        // When logging is off, the call returns without touching the file system.
        if (PrinterConfig.IsActive)
        {
            string directoryName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "./logs");
            string fileName = "log.txt";
            if (!Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }

            string file = Path.Combine(directoryName, fileName);
            string timestamp = DateTime.Now.ToString("dd MMMM yyyy HH:mm:ss");
            message = timestamp + " " + label + " " + message + Environment.NewLine;
            if (!File.Exists(file))
            {
                File.WriteAllText(file, message);
            }
            else
            {
                File.AppendAllText(file, message);
            }
        }
    }
}
