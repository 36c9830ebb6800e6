/*
 * Builds a fixed, centered yes/no dialog: read-only message text, はい closing with OK, and いいえ or
 * Esc closing with Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace KenKenTyuPLUS260G
{
    public class ConfirmExit : Form
    {
        public TextBox textBox1;
        public Button button3;
        private Button button4;

        public ConfirmExit()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.textBox1 = new TextBox();
            this.button3 = new Button();
            this.button4 = new Button();
            this.SuspendLayout();
            this.textBox1.Font = new Font("MS UI Gothic", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.textBox1.Location = new Point(12, 12);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(460, 100);
            this.textBox1.TabIndex = 2;
            this.button3.DialogResult = DialogResult.OK;
            this.button3.Location = new Point(136, 124);
            this.button3.Name = "button3";
            this.button3.Size = new Size(110, 36);
            this.button3.TabIndex = 0;
            this.button3.Text = "はい";
            this.button4.DialogResult = DialogResult.Cancel;
            this.button4.Location = new Point(262, 124);
            this.button4.Name = "button4";
            this.button4.Size = new Size(110, 36);
            this.button4.TabIndex = 1;
            this.button4.Text = "いいえ";
            this.CancelButton = this.button4;
            this.ClientSize = new Size(484, 172);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button4);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmExit";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "確認";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
