/*
 * Builds an always-on-top tool window, kept off the taskbar, filled by one scrolling multiline
 * text box.
 */
using System.Windows.Forms;

namespace KenKenTyuPLUS260E4
{
    public class FormMemo1 : Form
    {
        public TextBox textBox1;

        public FormMemo1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.textBox1 = new TextBox();
            this.SuspendLayout();
            this.textBox1.Dock = DockStyle.Fill;
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = ScrollBars.Vertical;
            this.textBox1.TabIndex = 0;
            this.ClientSize = new System.Drawing.Size(300, 120);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "FormMemo1";
            this.ShowInTaskbar = false;
            this.Text = "メモ1";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
