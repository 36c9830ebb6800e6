namespace TalnoNia
{
    partial class OperationBoard1366
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private System.Windows.Forms.Button NewButton(string name, string text, int x, int y, int w, int h, float size, System.EventHandler click)
        {
            System.Windows.Forms.Button b = new System.Windows.Forms.Button();
            b.BackColor = System.Drawing.Color.AliceBlue;
            b.Font = new System.Drawing.Font("MS UI Gothic", size, System.Drawing.FontStyle.Bold);
            b.Location = new System.Drawing.Point(x, y);
            b.Name = name;
            b.Size = new System.Drawing.Size(w, h);
            b.Text = text;
            b.UseVisualStyleBackColor = false;
            if (click != null)
            {
                b.Click += click;
            }
            this.Controls.Add(b);
            return b;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TabControl1 = new System.Windows.Forms.TabControl();
            this.button1002 = new System.Windows.Forms.Button();
            this.button1007 = new System.Windows.Forms.Button();
            this.button1008 = new System.Windows.Forms.Button();
            this.button1009 = new System.Windows.Forms.Button();
            this.button1010 = new System.Windows.Forms.Button();
            this.button1011 = new System.Windows.Forms.Button();
            this.button1012 = new System.Windows.Forms.Button();
            this.button1013 = new System.Windows.Forms.Button();
            this.button1014 = new System.Windows.Forms.Button();
            this.textBox15 = new System.Windows.Forms.TextBox();
            this.textBox66 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.TabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabControl1: ten pages of 100 number buttons (button1 to button1000)
            // 
            this.TabControl1.Location = new System.Drawing.Point(8, 8);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.Size = new System.Drawing.Size(830, 666);
            for (int p = 0; p < 10; p++)
            {
                System.Windows.Forms.TabPage page = new System.Windows.Forms.TabPage((p * 100 + 1) + "-" + (p * 100 + 100));
                page.Name = "tabPage" + (p + 1);
                for (int k = 0; k < 100; k++)
                {
                    int n = p * 100 + k + 1;
                    System.Windows.Forms.Button b = new System.Windows.Forms.Button();
                    b.BackColor = System.Drawing.Color.AliceBlue;
                    b.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Bold);
                    b.Location = new System.Drawing.Point(4 + (k % 10) * 81, 4 + (k / 10) * 62);
                    b.Name = "button" + n;
                    b.Size = new System.Drawing.Size(78, 58);
                    b.Text = n.ToString();
                    b.UseVisualStyleBackColor = false;
                    b.Click += new System.EventHandler(this.Buttons_Click);
                    page.Controls.Add(b);
                    if (n == 1000)
                    {
                        this.button1000 = b;
                    }
                }
                this.TabControl1.TabPages.Add(page);
            }
            // 
            // button1002, button1007-button1014: the numbers on the patient display
            // 
            this.button1002.BackColor = System.Drawing.Color.Black;
            this.button1002.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold);
            this.button1002.ForeColor = System.Drawing.Color.Yellow;
            this.button1002.Location = new System.Drawing.Point(850, 8);
            this.button1002.Name = "button1002";
            this.button1002.Size = new System.Drawing.Size(480, 100);
            this.button1002.UseVisualStyleBackColor = false;
            System.Windows.Forms.Button[] slots = { this.button1007, this.button1008, this.button1009, this.button1010, this.button1011, this.button1012, this.button1013, this.button1014 };
            for (int i = 0; i < 8; i++)
            {
                slots[i].BackColor = System.Drawing.Color.Black;
                slots[i].Font = new System.Drawing.Font("Microsoft Sans Serif", 22F, System.Drawing.FontStyle.Bold);
                slots[i].ForeColor = System.Drawing.Color.White;
                slots[i].Location = new System.Drawing.Point(850 + (i % 4) * 121, 112 + (i / 4) * 60);
                slots[i].Name = "button" + (1007 + i);
                slots[i].Size = new System.Drawing.Size(117, 56);
                slots[i].UseVisualStyleBackColor = false;
            }
            // 
            // textBox15: notice of waiting numbers that do not fit
            // 
            this.textBox15.ForeColor = System.Drawing.Color.Red;
            this.textBox15.Location = new System.Drawing.Point(850, 238);
            this.textBox15.Name = "textBox15";
            this.textBox15.ReadOnly = true;
            this.textBox15.Size = new System.Drawing.Size(480, 23);
            this.textBox15.Visible = false;
            // 
            // operator buttons: NewButton adds each to the form, after the controls above
            // 
            this.Controls.Add(this.TabControl1);
            this.Controls.Add(this.button1002);
            this.Controls.AddRange(slots);
            this.Controls.Add(this.textBox15);
            this.Button1001 = NewButton("Button1001", "呼出し", 850, 270, 235, 80, 22F, new System.EventHandler(this.button1001_Click));
            this.button1004 = NewButton("button1004", "チャイム", 1095, 270, 235, 80, 12F, new System.EventHandler(this.button1004_Click));
            this.button1023 = NewButton("button1023", "待ち時間の設定", 850, 360, 235, 45, 12F, new System.EventHandler(this.button1023_Click));
            this.button1003 = NewButton("button1003", "待ち時間", 850, 360, 235, 45, 12F, new System.EventHandler(this.button1003_Click));
            this.button1005 = NewButton("button1005", "設定", 1095, 360, 235, 45, 12F, new System.EventHandler(this.button1005_Click));
            this.button1015 = NewButton("button1015", "メモ1", 850, 415, 115, 40, 12F, new System.EventHandler(this.button1015_Click));
            this.button1016 = NewButton("button1016", "メモ2", 970, 415, 115, 40, 12F, new System.EventHandler(this.button1016_Click));
            this.button1017 = NewButton("button1017", "読み上げ文をコピー", 1095, 415, 235, 40, 12F, new System.EventHandler(this.button1017_Click));
            this.button1018 = NewButton("button1018", "読み上げ文を再コピー", 1095, 415, 235, 40, 12F, new System.EventHandler(this.button1018_Click));
            this.button1019 = NewButton("button1019", "一括クリア", 850, 465, 235, 40, 12F, new System.EventHandler(this.button1019_Click));
            this.button1006 = NewButton("button1006", "終了", 1095, 465, 235, 40, 12F, new System.EventHandler(this.button1006_Click));
            // 
            // status: phone check, blinks, update time, capture preview and its mask
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(850, 520);
            this.label12.Name = "label12";
            this.label12.Text = "スマホで確認";
            this.label12.TextChanged += new System.EventHandler(this.label12_TextChanged);
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(850, 545);
            this.label13.Name = "label13";
            this.label13.Text = "点滅回数";
            this.textBox66.Location = new System.Drawing.Point(850, 570);
            this.textBox66.Name = "textBox66";
            this.textBox66.ReadOnly = true;
            this.textBox66.Size = new System.Drawing.Size(235, 23);
            this.textBox66.TextChanged += new System.EventHandler(this.textBox66_TextChanged);
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(1095, 515);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Text = "プレビューを隠す";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(1095, 540);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(235, 132);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox5.BackColor = System.Drawing.Color.DarkGray;
            this.pictureBox5.Location = new System.Drawing.Point(1095, 540);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(235, 132);
            // 
            // timer1: call button blink, timer2: changed numbers blink, timer3: capture delay
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            this.timer3.Interval = 1000;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // OperationBoard1366
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1340, 682);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.textBox66);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.pictureBox1);
            this.Name = "OperationBoard1366";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "待ち番型";
            this.Load += new System.EventHandler(this.OperationBoard1366_Load);
            this.TabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TabControl TabControl1;
        private System.Windows.Forms.Button button1000;
        private System.Windows.Forms.Button Button1001;
        private System.Windows.Forms.Button button1002;
        private System.Windows.Forms.Button button1003;
        private System.Windows.Forms.Button button1004;
        private System.Windows.Forms.Button button1005;
        private System.Windows.Forms.Button button1006;
        private System.Windows.Forms.Button button1007;
        private System.Windows.Forms.Button button1008;
        private System.Windows.Forms.Button button1009;
        private System.Windows.Forms.Button button1010;
        private System.Windows.Forms.Button button1011;
        private System.Windows.Forms.Button button1012;
        private System.Windows.Forms.Button button1013;
        private System.Windows.Forms.Button button1014;
        private System.Windows.Forms.Button button1015;
        private System.Windows.Forms.Button button1016;
        private System.Windows.Forms.Button button1017;
        private System.Windows.Forms.Button button1018;
        private System.Windows.Forms.Button button1019;
        private System.Windows.Forms.Button button1023;
        private System.Windows.Forms.TextBox textBox15;
        private System.Windows.Forms.TextBox textBox66;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Timer timer3;
    }
}
