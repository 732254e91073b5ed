/*
 * Small fixed-size dialog, centred on its parent, that shows the main window's title in white on
 * dark grey and enables that window again when it closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace C64VideoEditor
{
    /// <summary>
    /// Shows the program's title line. Form1 disables itself while this window is open, so
    /// closing it enables Form1 again.
    /// </summary>
    public class AboutForm : Form
    {
        private Form1 mainForm;
        private Label titleLabel;

        public AboutForm(Form1 mainForm)
        {
            this.mainForm = mainForm;
            this.InitializeComponent();
            // Set after InitializeComponent, because titleLabel is created there.
            titleLabel.Text = mainForm.Text;
        }

        private void InitializeComponent()
        {
            this.titleLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();

            // titleLabel
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleLabel.ForeColor = System.Drawing.Color.White;
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // AboutForm
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(420, 100);
            this.Controls.Add(this.titleLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AboutForm_FormClosed);
            this.ResumeLayout(false);
        }

        private void AboutForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            mainForm.Enabled = true;
        }
    }
}
