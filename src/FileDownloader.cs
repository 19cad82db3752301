using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Security.Cryptography;
using System.Windows.Forms;

/// <summary>
/// Downloads one file with a progress dialog, compares its SHA-256 with the expected hash, and
/// starts the file only on a match.
/// </summary>
sealed class FileDownloader
{
    private WebClient webClient = null;
    private DownloadDialog downloadDialog = null;
    private string expectedHash = string.Empty;

    public FileDownloader() { }


    /// <summary>
    /// The hash is compared with FileHash output by exact string equality, so it must be lower-case
    /// hex. Each call replaces the dialog, hash and client held by this instance.
    /// </summary>
    public void DownloadAsync(string url, string path, string hash, DownloadDialog downloadDialog)
    {
        // Setting the current dialog (which represents the view in this context).
        this.downloadDialog = downloadDialog;
        this.expectedHash = hash;

        // Block parent's modal.
        this.downloadDialog.SetClosable(false);


        webClient = new WebClient();


        // Add event listener.
        webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(OnDownloadProgressChanged);

        webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(OnDownloadFileCompleted);

        // Start to download at the net asynchronously so we don't lock the main thread.
        webClient.DownloadFileAsync(new Uri(url), path);
    }

    private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
        double bytesIn = e.BytesReceived;
        double totalBytes = e.TotalBytesToReceive;
        // Without a content length the total is -1 (or 0), so the percentage stays 0.
        double percentage = totalBytes > 0 ? (bytesIn / totalBytes * 100) : 0;

        // The percentage is truncated for the bar, e.g. 524288 of 2097152 bytes gives 25.
        this.downloadDialog.ProgressBar.Value = (int)percentage;
        this.downloadDialog.ProgressLabel.Text = "Завантажили: " + (bytesIn / 1024).ToString("0.00") + " КБ із " + (totalBytes / 1024).ToString("0.00") + " КБ. (" + percentage.ToString("0.00") + "%)";

        this.downloadDialog.SetPercentage((int)percentage);
    }

    private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
    {
        // e.Error is not checked here; the hash comparison is the only test of the downloaded
        // file.
        this.webClient.Dispose();
        this.downloadDialog.SetClosable(true);
        this.downloadDialog.Close();

        // The dialog is already closed, but it still holds the path that is hashed here.
        string fileHash = FileHash.ComputeSha256(this.downloadDialog.GetPath());
        if (this.expectedHash.Equals(fileHash))
        {
            _ = MessageBox.Show("Бодай " + this.downloadDialog.GetName() + " завантажений. Просимо завершити процеси, які використовують програму. Автоматично запуститься установник.", PrinterConfig.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        else
        {
            _ = MessageBox.Show("Бодай " + this.downloadDialog.GetName() + "! Помилка завантаження. Перевірте роботу інтернет-з'єднання та повторіть спробу.", PrinterConfig.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }

        try
        {
            // Runs only after a hash match. A launch failure is shown in a message box instead of
            // propagating.
            new Process()
            {
                StartInfo = { FileName = this.downloadDialog.GetPath() }
            }.Start();
        }
        catch (Exception ex)
        {
            _ = MessageBox.Show(ex.Message, PrinterConfig.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void StartInstaller(object sender, EventArgs e)
    {
        new Process()
        {
            StartInfo = { FileName = this.downloadDialog.GetPath() }
        }.Start();
    }
}
