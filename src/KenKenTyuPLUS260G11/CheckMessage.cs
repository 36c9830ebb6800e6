/*
 * Builds a fixed, centered notice dialog with read-only text and one OK button that Enter also
 * presses.
 */
using System.Drawing;
using System.Windows.Forms;

namespace KenKenTyuPLUS260G11
{
    public class CheckMessage : Form
    {
        public TextBox textBox1;
        private Button button1;

        public CheckMessage()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.textBox1 = new TextBox();
            this.button1 = new Button();
            this.SuspendLayout();
            this.textBox1.BackColor = Color.White;
            this.textBox1.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.textBox1.Location = new Point(12, 12);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(560, 150);
            this.textBox1.TabIndex = 1;
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new Point(472, 172);
            this.button1.Name = "button1";
            this.button1.Size = new Size(100, 30);
            this.button1.TabIndex = 0;
            this.button1.Text = "OK";
            this.AcceptButton = this.button1;
            this.ClientSize = new Size(584, 214);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckMessage";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "確認";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
