using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Threading;

/// <summary>
/// Main window. Its handlers and actions pass their arguments, with a fixed string, to
/// ScriptHost.GetInstance().Invoke, so the work is done by that invoke target rather than in this
/// class.
/// </summary>
public sealed class MainForm : Form
{
    private bool isInitialized = false;


    private FormContext context = null;

    private Thread workerThread = null;

    private IContainer components;
    private TextBox textBox1;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem toolStripMenuItem1;
    private ToolStripMenuItem toolStripMenuItem2;
    private NotifyIcon notifyIcon1;
    private Label label1;
    private ToolStripMenuItem toolStripMenuItem3;
    private ToolStripMenuItem toolStripMenuItem4;
    private ToolStripMenuItem toolStripMenuItem5;
    private Button button1;
    private System.Windows.Forms.Timer timer1;
    private Label label2;
    private Label label3;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem toolStripMenuItem6;
    private ToolStripMenuItem toolStripMenuItem7;
    private ToolStripMenuItem toolStripMenuItem8;
    private System.Windows.Forms.Timer timer2;
    private TextBox textBox2;
    private ToolStripMenuItem toolStripMenuItem9;
    private ToolStripMenuItem toolStripMenuItem10;
    private Panel panel1;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem toolStripMenuItem11;
    private Button button2;
    private Label label4;
    private Label label5;
    private Label label6;
    private Label statusLabel;
    private System.Windows.Forms.Timer timer3;
    private ComboBox comboBox1;
    private Label label8;
    private Button button3;
    private MenuStrip menuStrip1;
    private ToolStripMenuItem toolStripMenuItem12;
    private ToolStripMenuItem toolStripMenuItem13;
    private ToolStripMenuItem toolStripMenuItem14;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem toolStripMenuItem15;
    private ToolStripMenuItem toolStripMenuItem16;
    private ToolStripMenuItem toolStripMenuItem17;
    private ToolStripMenuItem toolStripMenuItem18;
    private ToolStripMenuItem toolStripMenuItem19;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripMenuItem toolStripMenuItem20;

    public MainForm()
    {
        // Creates statusLabel, which the constructor's last line writes to, so this call must stay
        // first.
        InitializeComponent();

        ServerHost.Start();

        PrinterConfig.Load();
        // The status is read only after both the server start and the config load have run.
        statusLabel.Text = ServerStatus.GetError();
    }

    private void Handler01(object sender, EventArgs e)
    {
        // Argument order is this form, sender, then event args; every handler builds the same
        // three-element array.
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "JbJd/L%=d'", obj);
    }

    private void Handler02(object sender, EventArgs e)
    {
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "NqW/<C@^oa", obj);
    }

    private void Handler03(object sender, EventArgs e)
    {
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "N:ur:]CPL]", obj);
    }

    private void Action01()
    {
        // Actions pass only the form.
        object[] obj = new object[1];
        obj[0] = this;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "me6>GYk%>R", obj);
    }

    private void Action02()
    {
        object[] obj = new object[1];
        obj[0] = this;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "l1XfBL[t!)", obj);
    }

    private string FormatText(string text)
    {
        object[] obj = new object[2];
        obj[0] = this;
        obj[1] = text;
        // The result is cast to string, so the invoke target must return a string or null, or this
        // throws InvalidCastException.
        return (string)ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "", obj);
    }

    /// <summary>
    /// The only public forwarder, so other classes can ask the form to refresh through the invoke
    /// target.
    /// </summary>
    public void RefreshView()
    {
        object[] obj = new object[1];
        obj[0] = this;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "eb8\\.r:9CI", obj);
    }

    private void Action03()
    {
        object[] obj = new object[1];
        obj[0] = this;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "e+WJ,SFZ4>", obj);
    }

    private void Handler04(object sender, EventArgs e)
    {
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "MY?`8RI]n;", obj);
    }

    private void Handler05(object sender, EventArgs e)
    {
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "M\"^N6n+-#<", obj);
    }

    private void Handler06(object sender, EventArgs e)
    {
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "M\"^N6R.Be:", obj);
    }

    private void Action04()
    {
        object[] obj = new object[1];
        obj[0] = this;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "htHa87.Tm;", obj);
    }

    private void Handler07(object sender, EventArgs e)
    {
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "GP:_%QLaS8", obj);
    }

    private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        // The MouseEventArgs are passed as given, so the invoke target can read the button and
        // click position.
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "I.m7*Wq,]L", obj);
    }

    private void mainForm_trayToolStripMenuItem_Click(object sender, EventArgs e)
    {
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "G4tV$a7Aci", obj);
    }

    private void Handler08(object sender, EventArgs e)
    {
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "FnYM#B(GK]", obj);
    }

    private void Handler09(object sender, EventArgs e)
    {
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "FS>D\":%IiD", obj);
    }

    private void Handler10(object sender, EventArgs e)
    {
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "F8#;!o()>?", obj);
    }

    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // The FormClosingEventArgs object is passed by reference, so the invoke target can cancel
        // the close through e.Cancel.
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "HhR.)eFN/!", obj);
    }

    private void Handler11(object sender, EventArgs e)
    {
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "F8#;!WUfTK", obj);
    }

    private void Handler12(object sender, EventArgs e)
    {
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "F8#;!,4b9n", obj);
    }

    private void Handler13(object sender, EventArgs e)
    {
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "Eq]1umIKf:", obj);
    }

    private void Handler14(object sender, EventArgs e)
    {
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "EVB(tp[[kD", obj);
    }

    private void Handler15(object sender, EventArgs e)
    {
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "EVB(tYk%>R", obj);
    }

    private void Handler16(object sender, EventArgs e)
    {
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "EVB(tEUrYh", obj);
    }

    private void Handler17(object sender, EventArgs e)
    {
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "E;&ts1@ju)", obj);
    }

    private void Handler18(object sender, EventArgs e)
    {
        object[] obj = new object[3];
        obj[0] = this;
        obj[1] = sender;
        obj[2] = e;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "J+iR-E:WPg", obj);
    }

    /// <summary>
    /// Disposes the container made by InitializeComponent. Controls added to Controls are disposed
    /// by base.Dispose.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Only components and statusLabel are created here. The other control fields are not assigned
    /// in this method and stay null.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.statusLabel = new Label();
        this.SuspendLayout();
        // 
        // statusLabel
        // 
        this.statusLabel.AutoSize = true;
        this.statusLabel.Location = new System.Drawing.Point(12, 12);
        this.statusLabel.Name = "statusLabel";
        // 
        // MainForm
        // 
        this.ClientSize = new System.Drawing.Size(360, 120);
        this.Controls.Add(this.statusLabel);
        this.Name = "MainForm";
        this.Text = PrinterConfig.AppName;
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private void Action05()
    {
        object[] obj = new object[1];
        obj[0] = this;
        ScriptHost.GetInstance().Invoke(ScriptHost.GetTarget(), "JbJd/cLUMp", obj);
    }

    private delegate void ActionHandler();
}
