using System.Windows.Forms;

/// <summary>
/// The download dialog: a progress bar and a label for a file being downloaded.
/// </summary>
internal sealed class bv : Form
{
    public ProgressBar wm = new ProgressBar { Left = 12, Top = 12, Width = 360 };
    public Label wn = new Label { Left = 12, Top = 44, Width = 360 };
    private readonly string path;
    private readonly string name;
    private bool closable = true;

    public bv(string path, string name)
    {
        this.path = path;
        this.name = name;
        Text = name;
        ClientSize = new System.Drawing.Size(384, 76);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterScreen;
        Controls.Add(wm);
        Controls.Add(wn);
        FormClosing += (s, e) => { if (!closable) e.Cancel = true; };
    }

    public string wo() { return path; }

    public string wp() { return name; }

    public void wo(bool closable) { this.closable = closable; }

    public void wo(int percent) { Text = name + " " + percent + "%"; }
}
