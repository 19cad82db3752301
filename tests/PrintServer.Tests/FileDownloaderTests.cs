using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class FileDownloaderTests
{
    [Fact]
    public void HashIsLowerCaseSha256Hex()
    {
        string path = Path.GetTempFileName();
        try
        {
            File.WriteAllText(path, "abc");
            // The SHA-256 of "abc". WriteAllText writes UTF-8 without a BOM, so the file holds
            // exactly those 3 bytes.
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", FileHash.ComputeSha256(path));
        }
        finally { File.Delete(path); }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)] // no content length: the progress has no total
    public void DownloadSavesFileChecksHashAndClosesDialog(bool chunked)
    {
        byte[] body = new byte[300000];
        new Random(1).NextBytes(body);
        string hash;
        using (SHA256 sha = SHA256.Create())
            hash = string.Concat(sha.ComputeHash(body).Select(b => b.ToString("x2")));

        // Port 0 makes the OS pick a free port; the probe is stopped so HttpListener can bind that
        // port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        HttpListener server = new HttpListener();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        // The second half is sent once the dialog shows the progress of the first.
        ManualResetEventSlim progressShown = new ManualResetEventSlim();
        new Thread(() =>
        {
            try
            {
                HttpListenerContext context = server.GetContext();
                if (chunked) context.Response.SendChunked = true;
                else context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length / 2);
                // If progress never shows within 10 s, the response closes short and the file
                // checks below fail.
                if (progressShown.Wait(10000))
                    context.Response.OutputStream.Write(body, body.Length / 2, body.Length - body.Length / 2);
                context.Response.Close();
            }
            catch (Exception) { }
        }) { IsBackground = true }.Start();

        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, "update.txt");
        int boxes = 0;
        DownloadDialog dialog = null;
        try
        {
            UiThread.Run(() =>
            {
                dialog = new DownloadDialog(path, "PrintServer");
                // The 25 s deadline is under UiThread.Run's 30 s wait, so a stuck download closes
                // the dialog before Run times out.
                DateTime deadline = DateTime.Now.AddSeconds(25);
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    // Seeing this progress prefix releases the server's second half.
                    if (dialog.ProgressLabel.Text.StartsWith("Завантажили: ")) progressShown.Set();
                    // The completion handler's MessageBoxes are the only other open forms.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != dialog).ToArray())
                    {
                        boxes++;
                        box.Close();
                    }
                    if (DateTime.Now > deadline) { dialog.SetClosable(true); dialog.Close(); }
                };
                timer.Start();
                // The download starts only after Shown, so progress updates reach a dialog that is
                // already on screen.
                dialog.Shown += (s, e) => new FileDownloader().DownloadAsync("http://127.0.0.1:" + port + "/update.txt", path, hash, dialog);
                dialog.ShowDialog();
                // ShowDialog returns once the dialog closes, either when the download completes or
                // at the deadline.
                timer.Stop();
            });
            Assert.Equal(body, File.ReadAllBytes(path));
            Assert.Equal(hash, FileHash.ComputeSha256(path));
            Assert.False(dialog.Visible);
            // The success message, then the error of the installer's start: a downloaded file is not executable here.
            Assert.Equal(2, boxes);
        }
        finally
        {
            server.Close();
            // Removes the temporary folder together with the downloaded file.
            Directory.Delete(dir, true);
        }
    }
}

// Mono's Windows Forms marshals events to the first UI thread of the process, so every test that
// makes a form runs on this one STA thread.
internal static class UiThread
{
    private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

    static UiThread()
    {
        // Runs the queued actions one at a time and in order. As a background thread, it never
        // keeps the process alive.
        Thread thread = new Thread(() => { foreach (Action action in Work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    public static void Run(Action action)
    {
        Exception error = null;
        ManualResetEventSlim done = new ManualResetEventSlim();
        // Exceptions are caught on the UI thread and rethrown on the caller's thread, so the test
        // fails and the UI thread keeps serving later work.
        Work.Add(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
        // After a timeout the action may still be running on the UI thread.
        Assert.True(done.Wait(30000), "timed out");
        if (error != null) throw new Exception("UI thread failed", error);
    }
}
