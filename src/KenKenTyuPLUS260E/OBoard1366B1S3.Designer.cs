using System.Drawing;
using System.Windows.Forms;

namespace KenKenTyuPLUS260E
{
    partial class OBoard1366B1S3
    {
        private System.ComponentModel.IContainer components = null;
        private TabControl TabControl1;
        private Button Button1001;
        private Button button1002, button1003, button1004, button1005, button1006, button1007, button1008, button1009;
        private Button button1010, button1011, button1012, button1013, button1014, button1015, button1016, button1017;
        private Button button1018, button1019, button1023;
        private Label label10, label11;
        private TextBox textBox15;
        private PictureBox pictureBox1, pictureBox5;
        private CheckBox checkBox1;
        private Timer timer1, timer2, timer3;

        #region Windows Form Designer generated code

        /// <summary>
        /// The 1000 number buttons sit ten pages of 100 in a 10 x 10 grid. button1002 mirrors the
        /// called number and button1007-button1009 the three waiting ones; button1010-button1014
        /// have no place on the form, so their clicks do nothing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TabControl1 = new TabControl();
            this.Button1001 = new Button();
            this.button1002 = new Button();
            this.button1003 = new Button();
            this.button1004 = new Button();
            this.button1005 = new Button();
            this.button1006 = new Button();
            this.button1007 = new Button();
            this.button1008 = new Button();
            this.button1009 = new Button();
            this.button1010 = new Button();
            this.button1011 = new Button();
            this.button1012 = new Button();
            this.button1013 = new Button();
            this.button1014 = new Button();
            this.button1015 = new Button();
            this.button1016 = new Button();
            this.button1017 = new Button();
            this.button1018 = new Button();
            this.button1019 = new Button();
            this.button1023 = new Button();
            this.label10 = new Label();
            this.label11 = new Label();
            this.textBox15 = new TextBox();
            this.pictureBox1 = new PictureBox();
            this.pictureBox5 = new PictureBox();
            this.checkBox1 = new CheckBox();
            this.timer1 = new Timer(this.components);
            this.timer2 = new Timer(this.components);
            this.timer3 = new Timer(this.components);
            this.TabControl1.SuspendLayout();
            this.SuspendLayout();
            this.TabControl1.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold);
            this.TabControl1.Location = new Point(5, 5);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.Size = new Size(760, 690);
            for (int p = 0; p < 10; p++)
            {
                TabPage page = new TabPage((p * 100 + 1) + "-" + (p * 100 + 100));
                page.Name = "tabPage" + (p + 1);
                for (int k = 0; k < 100; k++)
                {
                    int n = p * 100 + k + 1;
                    Button b = new Button();
                    b.BackColor = Color.AliceBlue;
                    b.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
                    b.Location = new Point(3 + k % 10 * 74, 3 + k / 10 * 64);
                    b.Name = "button" + n;
                    b.Size = new Size(72, 62);
                    b.Text = n.ToString();
                    b.UseVisualStyleBackColor = false;
                    b.Click += new System.EventHandler(this.Buttons_Click);
                    page.Controls.Add(b);
                }
                this.TabControl1.TabPages.Add(page);
            }
            this.button1002.Font = new Font("Microsoft Sans Serif", 48F, FontStyle.Bold);
            this.button1002.Location = new Point(775, 5);
            this.button1002.Size = new Size(270, 110);
            this.button1007.Location = new Point(775, 120);
            this.button1008.Location = new Point(866, 120);
            this.button1009.Location = new Point(957, 120);
            foreach (Button b in new Button[] { this.button1002, this.button1007, this.button1008, this.button1009 })
            {
                b.BackColor = Color.Black;
                b.ForeColor = Color.White;
                b.UseVisualStyleBackColor = false;
                if (b != this.button1002)
                {
                    b.Font = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold);
                    b.Size = new Size(88, 60);
                }
            }
            this.button1002.ForeColor = Color.Yellow;
            this.button1002.Name = "button1002";
            this.button1007.Name = "button1007";
            this.button1008.Name = "button1008";
            this.button1009.Name = "button1009";
            this.textBox15.ForeColor = Color.Red;
            this.textBox15.Location = new Point(775, 186);
            this.textBox15.Name = "textBox15";
            this.textBox15.ReadOnly = true;
            this.textBox15.Size = new Size(560, 19);
            this.Button1001.BackColor = Color.AliceBlue;
            this.Button1001.Font = new Font("MS UI Gothic", 24F, FontStyle.Bold);
            this.Button1001.Location = new Point(1055, 5);
            this.Button1001.Name = "Button1001";
            this.Button1001.Size = new Size(140, 175);
            this.Button1001.Text = "呼出し";
            this.Button1001.UseVisualStyleBackColor = false;
            this.Button1001.Click += new System.EventHandler(this.Button1001_Click);
            this.button1004.Location = new Point(1205, 5);
            this.button1004.Name = "button1004";
            this.button1004.Text = "チャイム";
            this.button1004.Click += new System.EventHandler(this.button1004_Click);
            this.button1003.Location = new Point(1205, 65);
            this.button1003.Name = "button1003";
            this.button1003.Text = "待ち時間";
            this.button1003.Click += new System.EventHandler(this.button1003_Click);
            this.button1023.Location = new Point(1205, 65);
            this.button1023.Name = "button1023";
            this.button1023.Text = "待ち時間設定";
            this.button1023.Click += new System.EventHandler(this.button1023_Click);
            this.button1005.Location = new Point(1205, 125);
            this.button1005.Name = "button1005";
            this.button1005.Text = "設定";
            this.button1005.Click += new System.EventHandler(this.button1005_Click);
            this.button1019.Location = new Point(775, 215);
            this.button1019.Name = "button1019";
            this.button1019.Text = "一括クリア";
            this.button1019.Click += new System.EventHandler(this.button1019_Click);
            this.button1015.Location = new Point(920, 215);
            this.button1015.Name = "button1015";
            this.button1015.Text = "メモ1";
            this.button1015.Click += new System.EventHandler(this.button1015_Click);
            this.button1016.Location = new Point(1065, 215);
            this.button1016.Name = "button1016";
            this.button1016.Text = "メモ2";
            this.button1016.Click += new System.EventHandler(this.button1016_Click);
            this.button1006.Location = new Point(1205, 215);
            this.button1006.Name = "button1006";
            this.button1006.Text = "終了";
            this.button1006.Click += new System.EventHandler(this.button1006_Click);
            this.button1017.Location = new Point(775, 270);
            this.button1017.Name = "button1017";
            this.button1017.Text = "読み上げ文をコピー";
            this.button1017.Click += new System.EventHandler(this.button1017_Click);
            this.button1018.Location = new Point(775, 270);
            this.button1018.Name = "button1018";
            this.button1018.Text = "読み上げ文を再コピー";
            this.button1018.Click += new System.EventHandler(this.button1018_Click);
            foreach (Button b in new Button[] { this.button1003, this.button1004, this.button1005, this.button1006, this.button1015, this.button1016, this.button1017, this.button1018, this.button1019, this.button1023 })
            {
                b.Font = new Font("MS UI Gothic", 12F, FontStyle.Bold);
                b.Size = new Size(b == this.button1017 || b == this.button1018 ? 280 : 130, 50);
            }
            this.label10.AutoSize = true;
            this.label10.Location = new Point(1065, 275);
            this.label10.Name = "label10";
            this.label10.TextChanged += new System.EventHandler(this.label10_TextChanged);
            this.label11.AutoSize = true;
            this.label11.Location = new Point(1065, 300);
            this.label11.Name = "label11";
            this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBox1.Location = new Point(775, 330);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(560, 315);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox5.BackColor = Color.Gray;
            this.pictureBox5.Location = new Point(775, 330);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Size(560, 315);
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(775, 655);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Text = "画像を隠す";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(1345, 700);
            this.Controls.Add(this.TabControl1);
            this.Controls.Add(this.button1002);
            this.Controls.Add(this.button1007);
            this.Controls.Add(this.button1008);
            this.Controls.Add(this.button1009);
            this.Controls.Add(this.textBox15);
            this.Controls.Add(this.Button1001);
            this.Controls.Add(this.button1004);
            this.Controls.Add(this.button1023);
            this.Controls.Add(this.button1003);
            this.Controls.Add(this.button1005);
            this.Controls.Add(this.button1019);
            this.Controls.Add(this.button1015);
            this.Controls.Add(this.button1016);
            this.Controls.Add(this.button1006);
            this.Controls.Add(this.button1017);
            this.Controls.Add(this.button1018);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.checkBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "OBoard1366B1S3";
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(0, 0);
            this.Text = "待ち番型大きい文字";
            this.Load += new System.EventHandler(this.OBoard1366B1S3_Load);
            this.TabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
