using System.Windows.Forms;

/// <summary>
/// The download dialog: a progress bar and a label for a file being downloaded.
/// </summary>
internal sealed class DownloadDialog : Form
{
    public ProgressBar ProgressBar = new ProgressBar { Left = 12, Top = 12, Width = 360 };
    public Label ProgressLabel = new Label { Left = 12, Top = 44, Width = 360 };
    private readonly string path;
    private readonly string name;
    private bool closable = true;

    public DownloadDialog(string path, string name)
    {
        this.path = path;
        this.name = name;
        Text = name;
        ClientSize = new System.Drawing.Size(384, 76);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterScreen;
        Controls.Add(ProgressBar);
        Controls.Add(ProgressLabel);
        // While closable is false every close request is cancelled, including the user's.
        // SetClosable(true) must come before Close() or the dialog stays open.
        FormClosing += (s, e) => { if (!closable) e.Cancel = true; };
    }

    public string GetPath() { return path; }

    public string GetName() { return name; }

    public void SetClosable(bool closable) { this.closable = closable; }

    /// <summary>
    /// Shows progress in the title, e.g. name "setup" at 42 gives "setup 42%".
    /// </summary>
    public void SetPercentage(int percent) { Text = name + " " + percent + "%"; }
}
