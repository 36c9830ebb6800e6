/*
 * Shows nine waiting-time buttons in a dialog. On load, the read-only box echoes the caller's
 * strParam. A click stores that button's value in strParam and closes, while the back button
 * cancels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalnoNia
{
    public class WaitingTimeBoard : Form
    {
        /// <summary>
        /// The caller puts the waiting time now shown here, and reads the choice back after the
        /// form closes. "待ち時間" means that no waiting time is shown; closing without a choice
        /// leaves the value as it was.
        /// </summary>
        public string strParam;

        private TextBox textBox1;
        private Button button0;

        public WaitingTimeBoard()
        {
            InitializeComponent();
        }

        private void WaitingTimeBoard_Load(object sender, EventArgs e)
        {
            textBox1.Text = strParam == "待ち時間" ? "表示しない" : strParam;
        }

        private void time_Click(object sender, EventArgs e)
        {
            // Tag holds the raw entry from times, so the first button returns "待ち時間" even though
            // its caption reads "表示しない".
            strParam = (string)((Button)sender).Tag;
            Close();
        }

        private void InitializeComponent()
        {
            string[] times = { "待ち時間", "5分", "10分", "15分", "20分", "30分", "40分", "50分", "60分以上" };
            this.textBox1 = new TextBox();
            this.button0 = new Button();
            this.SuspendLayout();
            this.textBox1.Font = new Font("MS UI Gothic", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.textBox1.Location = new Point(12, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(330, 29);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextAlign = HorizontalAlignment.Center;
            for (int i = 0; i < times.Length; i++)
            {
                Button button = new Button();
                button.Font = new Font("MS UI Gothic", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
                button.Location = new Point(12 + (i % 3) * 112, 52 + (i / 3) * 46);
                button.Name = "button" + (i + 1);
                button.Size = new Size(106, 40);
                button.TabIndex = i + 1;
                button.Tag = times[i];
                button.Text = i == 0 ? "表示しない" : times[i];
                button.Click += new EventHandler(this.time_Click);
                this.Controls.Add(button);
            }
            this.button0.DialogResult = DialogResult.Cancel;
            this.button0.Location = new Point(236, 192);
            this.button0.Name = "button0";
            this.button0.Size = new Size(106, 32);
            this.button0.TabIndex = 10;
            this.button0.Text = "戻る";
            this.CancelButton = this.button0;
            this.ClientSize = new Size(354, 236);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button0);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitingTimeBoard";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "待ち時間";
            this.Load += new EventHandler(this.WaitingTimeBoard_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
