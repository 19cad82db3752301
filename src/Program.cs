using System;
using System.ServiceProcess;
using System.Windows.Forms;

internal static class Program
{
    /// <summary>
    /// Under a service manager the print server runs as a service; on a desktop it runs in the
    /// main window. Mono always answers false for UserInteractive, so there an X display tells.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        bool desktop = Type.GetType("Mono.Runtime") == null
            ? Environment.UserInteractive
            : !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY"));
        if (desktop)
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
        else
        {
            ServiceBase.Run(new ServiceBase[] { new PrintService() });
        }
    }
}
