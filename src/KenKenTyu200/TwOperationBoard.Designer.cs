namespace KenKenTyu200
{
    partial class TwOperationBoard
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl TabControl1;
        private System.Windows.Forms.TabControl TabControl2;
        private System.Windows.Forms.Button button1000;
        private System.Windows.Forms.Button button2000;
        private System.Windows.Forms.Button button2100, button2101, button2102, button2103, button2104, button2105, button2106, button2107, button2108;
        private System.Windows.Forms.Button button2200, button2201, button2202, button2203, button2204, button2205, button2206, button2207, button2208;
        private System.Windows.Forms.Button Button3001, Button3002, Button3003, button4003, button3203, button4004, Button3004, Button3005;
        private System.Windows.Forms.Button button3017, button3018, button4017, button4018, button3020, button4020, button2004, button2002;
        private System.Windows.Forms.Label label8, label22, label23;
        private System.Windows.Forms.TextBox textBox9, textBox39, textBox10, textBox15, textBox16, textBox66, textBox69;
        private System.Windows.Forms.PictureBox pictureBox1, pictureBox2, pictureBox5;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Timer timer1, timer3, timer4;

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

        /// <summary>
        /// Each TabControl holds ten pages of 100 number buttons (buttonN, Text N) and nothing
        /// else, because Batch_finished_A/B parse a number from every control name there. Controls
        /// added first lie on top: button4003 covers Button3003, button4004 covers button3203,
        /// button3017 covers button3018, button4017 covers button4018, and pictureBox2 (logo)
        /// covers pictureBox1 (capture preview) and pictureBox5 (mask).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TabControl1 = new System.Windows.Forms.TabControl();
            this.TabControl2 = new System.Windows.Forms.TabControl();
            this.button2100 = new System.Windows.Forms.Button();
            this.button2101 = new System.Windows.Forms.Button();
            this.button2102 = new System.Windows.Forms.Button();
            this.button2103 = new System.Windows.Forms.Button();
            this.button2104 = new System.Windows.Forms.Button();
            this.button2105 = new System.Windows.Forms.Button();
            this.button2106 = new System.Windows.Forms.Button();
            this.button2107 = new System.Windows.Forms.Button();
            this.button2108 = new System.Windows.Forms.Button();
            this.button2200 = new System.Windows.Forms.Button();
            this.button2201 = new System.Windows.Forms.Button();
            this.button2202 = new System.Windows.Forms.Button();
            this.button2203 = new System.Windows.Forms.Button();
            this.button2204 = new System.Windows.Forms.Button();
            this.button2205 = new System.Windows.Forms.Button();
            this.button2206 = new System.Windows.Forms.Button();
            this.button2207 = new System.Windows.Forms.Button();
            this.button2208 = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.textBox39 = new System.Windows.Forms.TextBox();
            this.textBox10 = new System.Windows.Forms.TextBox();
            this.textBox15 = new System.Windows.Forms.TextBox();
            this.textBox16 = new System.Windows.Forms.TextBox();
            this.textBox66 = new System.Windows.Forms.TextBox();
            this.textBox69 = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // TabControl1, TabControl2: buttons 1-1000 (upper) and 1001-2000 (lower)
            // 
            this.TabControl1.Location = new System.Drawing.Point(5, 30);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.Size = new System.Drawing.Size(560, 312);
            this.TabControl2.Location = new System.Drawing.Point(5, 377);
            this.TabControl2.Name = "TabControl2";
            this.TabControl2.Size = new System.Drawing.Size(560, 312);
            for (int p = 0; p < 20; p++)
            {
                System.Windows.Forms.TabPage tabPage = new System.Windows.Forms.TabPage();
                tabPage.Name = "tabPage" + (p + 1);
                tabPage.Text = ((p % 10) * 100 + 1) + "-" + ((p % 10) * 100 + 100);
                tabPage.SuspendLayout();
                for (int k = 0; k < 100; k++)
                {
                    int n = p * 100 + k + 1;
                    System.Windows.Forms.Button button = new System.Windows.Forms.Button();
                    button.BackColor = System.Drawing.Color.AliceBlue;
                    button.Location = new System.Drawing.Point(3 + (k % 10) * 54, 3 + (k / 10) * 27);
                    button.Name = "button" + n;
                    button.Size = new System.Drawing.Size(52, 25);
                    button.TabIndex = k;
                    button.Text = n.ToString();
                    button.UseVisualStyleBackColor = false;
                    if (p < 10)
                        button.Click += new System.EventHandler(this.u_Buttons_Click);
                    else
                        button.Click += new System.EventHandler(this.d_Buttons_Click);
                    if (n == 1000)
                        this.button1000 = button;
                    if (n == 2000)
                        this.button2000 = button;
                    tabPage.Controls.Add(button);
                }
                tabPage.ResumeLayout(false);
                (p < 10 ? this.TabControl1 : this.TabControl2).Controls.Add(tabPage);
            }
            // 
            // button2100-2108, button2200-2208: the operator's mirror of the display rows
            // 
            System.Windows.Forms.Button[] mirror = { this.button2100, this.button2101, this.button2102, this.button2103, this.button2104, this.button2105, this.button2106, this.button2107, this.button2108,
                this.button2200, this.button2201, this.button2202, this.button2203, this.button2204, this.button2205, this.button2206, this.button2207, this.button2208 };
            for (int m = 0; m < 18; m++)
            {
                int row = m / 9, slot = m % 9;
                mirror[m].BackColor = row == 0 ? System.Drawing.Color.LightCyan : System.Drawing.Color.MistyRose;
                mirror[m].Font = new System.Drawing.Font("MS UI Gothic", slot == 0 ? 26F : 14F, System.Drawing.FontStyle.Bold);
                mirror[m].Location = slot == 0 ? new System.Drawing.Point(575, 30 + row * 347) : new System.Drawing.Point(735 + ((slot - 1) % 4) * 92, 30 + ((slot - 1) / 4) * 46 + row * 347);
                mirror[m].Name = "button" + (2100 + row * 100 + slot);
                mirror[m].Size = slot == 0 ? new System.Drawing.Size(152, 88) : new System.Drawing.Size(88, 42);
                mirror[m].TabStop = false;
                mirror[m].UseVisualStyleBackColor = false;
            }
            // 
            // queue labels, overflow notices, call notice
            // 
            System.Windows.Forms.TextBox[] boxes = { this.textBox9, this.textBox39, this.textBox15, this.textBox16, this.textBox10, this.textBox66, this.textBox69 };
            string[] boxNames = { "textBox9", "textBox39", "textBox15", "textBox16", "textBox10", "textBox66", "textBox69" };
            int[,] boxPlaces = { { 5, 4, 160 }, { 5, 351, 160 }, { 575, 124, 520 }, { 575, 471, 520 }, { 1110, 124, 235 }, { 1110, 560, 235 }, { 1110, 590, 235 } };
            for (int b = 0; b < boxes.Length; b++)
            {
                boxes[b].BorderStyle = System.Windows.Forms.BorderStyle.None;
                boxes[b].Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
                boxes[b].Location = new System.Drawing.Point(boxPlaces[b, 0], boxPlaces[b, 1]);
                boxes[b].Name = boxNames[b];
                boxes[b].ReadOnly = true;
                boxes[b].Size = new System.Drawing.Size(boxPlaces[b, 2], 22);
                boxes[b].TabStop = false;
            }
            this.textBox15.ForeColor = System.Drawing.Color.Red;
            this.textBox16.ForeColor = System.Drawing.Color.Red;
            this.textBox10.ForeColor = System.Drawing.Color.Red;
            this.textBox10.Text = "確定ボタンを押してください";
            this.textBox66.TextChanged += new System.EventHandler(this.textBox66_TextChanged);
            // 
            // command buttons: NewButton adds each to the form, after the controls above
            // 
            this.Controls.Add(this.TabControl1);
            this.Controls.Add(this.TabControl2);
            this.Controls.AddRange(mirror);
            this.Controls.AddRange(boxes);
            this.Button3001 = NewButton("Button3001", "確定", 1110, 30, 235, 88, 24F, new System.EventHandler(this.Button3001_Click));
            this.Button3001.TabIndex = 0;
            this.button4003 = NewButton("button4003", "上段 待ち時間を設定", 915, 154, 150, 40, 11F, new System.EventHandler(this.button4003_Click));
            this.button4003.TabIndex = 1;
            this.Button3003 = NewButton("Button3003", "待ち時間", 915, 154, 150, 40, 11F, new System.EventHandler(this.Button3003_Click));
            this.Button3003.TabIndex = 2;
            this.button4004 = NewButton("button4004", "下段 待ち時間を設定", 915, 501, 150, 40, 11F, new System.EventHandler(this.button4004_Click));
            this.button4004.TabIndex = 3;
            this.button3203 = NewButton("button3203", "待ち時間", 915, 501, 150, 40, 11F, new System.EventHandler(this.button3203_Click_1));
            this.button3203.TabIndex = 4;
            this.button3017 = NewButton("button3017", "上段 読み上げ文をコピー", 575, 154, 200, 40, 11F, new System.EventHandler(this.button3017_Click));
            this.button3017.TabIndex = 5;
            this.button3018 = NewButton("button3018", "上段 読み上げ文を再コピー", 575, 154, 200, 40, 11F, new System.EventHandler(this.button3018_Click));
            this.button3018.TabIndex = 6;
            this.button4017 = NewButton("button4017", "下段 読み上げ文をコピー", 575, 501, 200, 40, 11F, new System.EventHandler(this.button4017_Click));
            this.button4017.TabIndex = 7;
            this.button4018 = NewButton("button4018", "下段 読み上げ文を再コピー", 575, 501, 200, 40, 11F, new System.EventHandler(this.button4018_Click));
            this.button4018.TabIndex = 8;
            this.button3020 = NewButton("button3020", "上段クリア", 785, 154, 120, 40, 11F, new System.EventHandler(this.button3020_Click));
            this.button3020.TabIndex = 9;
            this.button4020 = NewButton("button4020", "下段クリア", 785, 501, 120, 40, 11F, new System.EventHandler(this.button4020_Click));
            this.button4020.TabIndex = 10;
            this.Button3002 = NewButton("Button3002", "チャイム", 1230, 154, 115, 40, 11F, new System.EventHandler(this.Button3002_Click));
            this.Button3002.TabIndex = 11;
            this.Button3004 = NewButton("Button3004", "設定", 1230, 210, 115, 40, 11F, new System.EventHandler(this.Button3004_Click));
            this.Button3004.TabIndex = 12;
            this.button2004 = NewButton("button2004", "メモ1", 1230, 260, 115, 35, 11F, new System.EventHandler(this.button2004_Click));
            this.button2004.TabIndex = 13;
            this.button2002 = NewButton("button2002", "メモ2", 1230, 300, 115, 35, 11F, new System.EventHandler(this.button2002_Click));
            this.button2002.TabIndex = 14;
            this.Button3005 = NewButton("Button3005", "終了", 1230, 640, 115, 45, 11F, new System.EventHandler(this.Button3005_Click));
            this.Button3005.TabIndex = 15;
            // 
            // label8 (focus target), label22 (phone check), label23 (blink count)
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(1110, 8);
            this.label8.Name = "label8";
            this.label8.Text = "待ち番型2系統";
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(1110, 210);
            this.label22.Name = "label22";
            this.label22.TextChanged += new System.EventHandler(this.label22_TextChanged);
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(1110, 235);
            this.label23.Name = "label23";
            // 
            // pictureBox2 (logo, blank), pictureBox1 (capture preview), pictureBox5 (mask), checkBox1
            // 
            System.Windows.Forms.PictureBox[] pictures = { this.pictureBox2, this.pictureBox1, this.pictureBox5 };
            for (int q = 0; q < 3; q++)
            {
                pictures[q].BackColor = q == 2 ? System.Drawing.Color.Gray : System.Drawing.Color.White;
                pictures[q].Location = new System.Drawing.Point(1110, 377);
                pictures[q].Name = q == 0 ? "pictureBox2" : q == 1 ? "pictureBox1" : "pictureBox5";
                pictures[q].Size = new System.Drawing.Size(235, 133);
                pictures[q].SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
                pictures[q].TabStop = false;
            }
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(1110, 515);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Text = "マスク";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // timer1 (call button blink), timer3 (number blink), timer4 (capture delay)
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick_1);
            this.timer3.Interval = 1000;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick_1);
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            // 
            // TwOperationBoard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1350, 695);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label23);
            this.Controls.AddRange(pictures);
            this.Controls.Add(this.checkBox1);
            this.Name = "TwOperationBoard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "待ち番型2系統";
            this.Load += new System.EventHandler(this.TwOperationBoard_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
