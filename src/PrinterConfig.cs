using System;
using System.IO;

/// <summary>
/// The program's settings, read from the registry through RegistryStore: PORT, PRINTER and LOG.
/// </summary>
internal static class PrinterConfig
{
    public const string AppName = "PrintServer";

    public const int DefaultPort = 8080;

    public static int Port = DefaultPort;

    /// <summary>
    /// The printer: on Windows a shared printer's path, elsewhere a file that takes the raw bytes.
    /// </summary>
    public static string Printer = DefaultPrinter();

    public static bool IsActive;

    public static void Load()
    {
        RegistryStore store = new RegistryStore();
        int port;
        Port = int.TryParse(store.ReadValue("PORT"), out port) ? port : DefaultPort;
        string printer = store.ReadValue("PRINTER");
        Printer = string.IsNullOrEmpty(printer) ? DefaultPrinter() : printer;
        string log = store.ReadValue("LOG");
        IsActive = log == "1" || string.Equals(log, "true", StringComparison.OrdinalIgnoreCase);
    }

    private static string DefaultPrinter()
    {
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "printer.prn");
    }
}
