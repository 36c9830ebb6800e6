namespace VelmeDex
{
    partial class OB1366Pic
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl TabControl1;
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
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBox15;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Timer timer3;
        private System.Windows.Forms.Timer timer4;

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

        private System.Windows.Forms.Label NewLabel(string name, string text, int x, int y)
        {
            System.Windows.Forms.Label l = new System.Windows.Forms.Label();
            l.AutoSize = true;
            l.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            l.Location = new System.Drawing.Point(x, y);
            l.Name = name;
            l.Text = text;
            this.Controls.Add(l);
            return l;
        }

        /// <summary>
        /// The 1000 number buttons sit on ten tab pages of 100 in a 10 x 10 grid; the pages hold
        /// nothing else. Controls added first lie on top: button1023 covers button1003 and
        /// button1017 covers button1018 until their handlers swap them, and pictureBox5 masks the
        /// capture preview until Mask_the_picture sends it back.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TabControl1 = new System.Windows.Forms.TabControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            this.TabControl1.Location = new System.Drawing.Point(8, 8);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.Size = new System.Drawing.Size(578, 478);
            for (int p = 0; p < 10; p++)
            {
                System.Windows.Forms.TabPage page = new System.Windows.Forms.TabPage((p * 100 + 1) + "-" + (p * 100 + 100));
                page.Name = "tabPage" + (p + 1);
                for (int i = 0; i < 100; i++)
                {
                    int n = p * 100 + i + 1;
                    System.Windows.Forms.Button b = new System.Windows.Forms.Button();
                    b.BackColor = System.Drawing.Color.AliceBlue;
                    b.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
                    b.Location = new System.Drawing.Point(2 + (i % 10) * 56, 2 + (i / 10) * 44);
                    b.Name = "button" + n;
                    b.Size = new System.Drawing.Size(55, 43);
                    b.Text = n.ToString();
                    b.UseVisualStyleBackColor = false;
                    b.Click += new System.EventHandler(this.Buttons_Click);
                    page.Controls.Add(b);
                }
                this.TabControl1.TabPages.Add(page);
            }
            this.Controls.Add(this.TabControl1);
            this.button1002 = NewButton("button1002", "", 600, 8, 200, 100, 40F, null);
            this.button1002.BackColor = System.Drawing.Color.Black;
            this.button1002.ForeColor = System.Drawing.Color.Yellow;
            System.Windows.Forms.Button[] slots = new System.Windows.Forms.Button[8];
            for (int i = 0; i < 8; i++)
            {
                slots[i] = NewButton("button" + (1007 + i), "", 600 + (i % 4) * 100, 116 + (i / 4) * 60, 96, 56, 20F, null);
                slots[i].BackColor = System.Drawing.Color.Black;
                slots[i].ForeColor = System.Drawing.Color.White;
            }
            this.button1007 = slots[0];
            this.button1008 = slots[1];
            this.button1009 = slots[2];
            this.button1010 = slots[3];
            this.button1011 = slots[4];
            this.button1012 = slots[5];
            this.button1013 = slots[6];
            this.button1014 = slots[7];
            this.Button1001 = NewButton("Button1001", "呼出し", 1010, 8, 160, 100, 22F, new System.EventHandler(this.button1001_Click));
            this.button1004 = NewButton("button1004", "音だけ", 1180, 8, 150, 46, 14F, new System.EventHandler(this.button1004_Click));
            this.button1023 = NewButton("button1023", "待ち時間設定", 1180, 62, 150, 46, 14F, new System.EventHandler(this.button1023_Click));
            this.button1003 = NewButton("button1003", "待ち時間", 1180, 62, 150, 46, 14F, new System.EventHandler(this.button1003_Click));
            this.button1005 = NewButton("button1005", "設定", 600, 440, 110, 46, 14F, new System.EventHandler(this.button1005_Click));
            this.button1019 = NewButton("button1019", "一括クリア", 720, 440, 110, 46, 14F, new System.EventHandler(this.button1019_Click));
            this.button1015 = NewButton("button1015", "メモ1", 840, 440, 110, 46, 14F, new System.EventHandler(this.button1015_Click));
            this.button1016 = NewButton("button1016", "メモ2", 960, 440, 110, 46, 14F, new System.EventHandler(this.button1016_Click));
            this.button1017 = NewButton("button1017", "読上げコピー", 1080, 440, 130, 46, 12F, new System.EventHandler(this.button1017_Click));
            this.button1018 = NewButton("button1018", "再コピー", 1080, 440, 130, 46, 12F, new System.EventHandler(this.button1018_Click));
            this.button1006 = NewButton("button1006", "終了", 1220, 440, 110, 46, 14F, new System.EventHandler(this.button1006_Click));
            this.textBox15 = new System.Windows.Forms.TextBox();
            this.textBox15.Location = new System.Drawing.Point(600, 240);
            this.textBox15.Name = "textBox15";
            this.textBox15.ReadOnly = true;
            this.textBox15.Size = new System.Drawing.Size(396, 19);
            this.Controls.Add(this.textBox15);
            this.label14 = NewLabel("label14", "画像：", 600, 272);
            this.label15 = NewLabel("label15", "", 600, 298);
            this.label12 = NewLabel("label12", "", 600, 324);
            this.label12.TextChanged += new System.EventHandler(this.label12_TextChanged);
            this.label13 = NewLabel("label13", "", 600, 350);
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox5.BackColor = System.Drawing.Color.Gray;
            this.pictureBox5.Location = new System.Drawing.Point(1010, 240);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(320, 180);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(1010, 240);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(320, 180);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.pictureBox1);
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(1010, 218);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Text = "マスク";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            this.Controls.Add(this.checkBox1);
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1340, 496);
            this.Name = "OB1366Pic";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Location = new System.Drawing.Point(0, 0);
            this.Text = "待ち番型Picture";
            this.Load += new System.EventHandler(this.OB1366Pic_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
