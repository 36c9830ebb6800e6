/*
 * A borderless, maximized 1280x720 board form that shows numbers in large text boxes, with a
 * wait-time line and an update-time line that appear only when needed. Other code drives it by
 * writing to the public text boxes, and TextChanged handlers react to those writes. Writing to
 * textBox81 recolors the form through color_set. Writing to textBox19 or textBox77 shows or hides
 * the matching boxes, which stay hidden while they still hold their initial text. Load runs the
 * same visibility checks once, and hides the back button when more than one screen is attached.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace KenKenTyuPLUS260E
{
    public class DSPboardM2 : Form
    {
        public TextBox textBox3;
        public Button button0;
        public TextBox textBox19;
        private TextBox textBox20;
        public TextBox textBox11;
        public TextBox textBox12;
        public TextBox textBox2;
        public TextBox textBox1;
        public TextBox textBox77;
        public TextBox textBox0;
        private Button button1;
        private Button button2;
        public TextBox textBox14;
        /// <summary>
        /// Color theme selector. It sits at the same location as textBox14 but is added to Controls
        /// after it, so it is drawn beneath it.
        /// </summary>
        public TextBox textBox81;
        public Label label8;
        public TextBox textBox69;
        private System.ComponentModel.IContainer components = null;

        public DSPboardM2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The initial texts are set in InitializeComponent before the handlers are attached, so no
        /// TextChanged has run for them yet. This check settles visibility for whatever text the
        /// boxes hold when the form is shown.
        /// </summary>
        private void DSPboardM2_Load(object sender, EventArgs e)
        {
            if (textBox19.Text == "待ち時間")
            {
                textBox19.Visible = false;
                textBox20.Visible = false;
            }
            else
            {
                textBox19.Visible = true;
                textBox20.Visible = true;
            }
            if (textBox77.Text == "更新時間")
            {
                textBox77.Visible = false;
            }
            else
            {
                textBox77.Visible = true;
            }
            this.ActiveControl = textBox81;

            int count = Screen.AllScreens.Length;
            if (count != 1)
            {
                button0.Visible = false; // 単一モニター用
            }
        }

        /// <summary>
        /// Only the exact strings "0" and "1" pick a named theme, and any other text falls to the
        /// last branch. The handler does not run at startup, so the teal and khaki designer colors
        /// stay until textBox81 changes. For example, setting it to "0" gives dark blue and dark
        /// red, while "2" or an empty string gives purple and light steel blue.
        /// </summary>
        private void color_set(object sender, EventArgs e)
        {
            if (textBox81.Text == "0")
            {
                this.BackColor = Color.DarkGray;
                button1.BackColor = Color.DarkBlue;
                button2.BackColor = Color.FromArgb(105, 0, 0);
                textBox11.BackColor = Color.DarkBlue;
                textBox12.BackColor = Color.FromArgb(105, 0, 0);
                label8.BackColor = Color.DarkGray;
                textBox19.BackColor = Color.White;
                textBox20.BackColor = Color.White;
                textBox77.BackColor = Color.Black;
                textBox69.BackColor = Color.FromArgb(105, 0, 0);
                textBox11.ForeColor = Color.White;
                textBox12.ForeColor = Color.White;
                textBox77.ForeColor = Color.White;
                label8.ForeColor = Color.Silver;
                textBox69.ForeColor = Color.White;
            }
            else if (textBox81.Text == "1")
            {
                this.BackColor = Color.DimGray;
                button1.BackColor = Color.FromArgb(5, 115, 115);
                button2.BackColor = Color.FromArgb(215, 215, 152);
                textBox11.BackColor = Color.FromArgb(5, 115, 115);
                textBox12.BackColor = Color.FromArgb(215, 215, 152);
                label8.BackColor = Color.DimGray;
                textBox19.BackColor = Color.White;
                textBox20.BackColor = Color.White;
                textBox77.BackColor = Color.Black;
                textBox69.BackColor = Color.FromArgb(215, 215, 152);
                textBox11.ForeColor = Color.White;
                textBox12.ForeColor = Color.Black;
                textBox77.ForeColor = Color.White;
                label8.ForeColor = Color.Gray;
                textBox69.ForeColor = Color.Black;
            }
            else
            {
                this.BackColor = Color.FromArgb(90, 90, 90);
                button1.BackColor = Color.FromArgb(110, 0, 84);
                button2.BackColor = Color.LightSteelBlue;
                textBox11.BackColor = Color.FromArgb(110, 0, 84);
                textBox12.BackColor = Color.LightSteelBlue;
                label8.BackColor = Color.FromArgb(90, 90, 90);
                textBox19.BackColor = Color.White;
                textBox20.BackColor = Color.White;
                textBox77.BackColor = Color.Black;
                textBox69.BackColor = Color.LightSteelBlue;
                textBox11.ForeColor = Color.White;
                textBox12.ForeColor = Color.Black;
                textBox77.ForeColor = Color.White;
                label8.ForeColor = Color.DimGray;
                textBox69.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// textBox20 is the caption beside the value in textBox19. For "60分以上" the caption drops
        /// the trailing 約; every other value keeps it.
        /// </summary>
        private void dsp_wait(object sender, EventArgs e)
        {
            if (textBox19.Text == "待ち時間")
            {
                textBox19.Visible = false;
                textBox20.Visible = false;
            }
            else
            {
                if (textBox19.Text == "60分以上")
                {
                    textBox20.Text = "　待ち時間";
                }
                else
                {
                    textBox20.Text = " 待ち時間 約";
                }
                textBox19.Visible = true;
                textBox20.Visible = true;
            }
        }

        /// <summary>
        /// Same rule as the wait-time boxes: the box stays hidden until its text differs from the
        /// initial "更新時間".
        /// </summary>
        private void update_time(object sender, EventArgs e)
        {
            if (textBox77.Text == "更新時間")
            {
                textBox77.Visible = false;
            }
            else
            {
                textBox77.Visible = true;
            }
        }

        /// <summary>
        /// This only lowers the form in the window z-order and does not close it. Load hides this
        /// button when more than one screen is attached.
        /// </summary>
        private void button0_Click(object sender, EventArgs e)
        {
            this.SendToBack();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// button1 and button2 are disabled, full-width colored blocks that serve as the top and
        /// bottom panels. In Controls the first added control is topmost, so all the text boxes
        /// added earlier draw over these panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox3 = new TextBox();
            this.button0 = new Button();
            this.textBox19 = new TextBox();
            this.textBox20 = new TextBox();
            this.textBox11 = new TextBox();
            this.textBox12 = new TextBox();
            this.textBox2 = new TextBox();
            this.textBox1 = new TextBox();
            this.textBox77 = new TextBox();
            this.textBox0 = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.textBox14 = new TextBox();
            this.textBox81 = new TextBox();
            this.label8 = new Label();
            this.textBox69 = new TextBox();
            this.SuspendLayout();
            this.textBox3.BackColor = Color.Black;
            this.textBox3.Font = new Font("Microsoft Sans Serif", 93.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.textBox3.ForeColor = Color.White;
            this.textBox3.Location = new Point(859, 550);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Size(366, 137);
            this.textBox3.TabIndex = 223;
            this.textBox3.Text = "6666";
            this.textBox3.TextAlign = HorizontalAlignment.Center;
            this.button0.Font = new Font("MS UI Gothic", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.button0.ForeColor = Color.Red;
            this.button0.Location = new Point(0, 0);
            this.button0.Name = "button0";
            this.button0.Size = new Size(50, 82);
            this.button0.TabIndex = 215;
            this.button0.Text = "戻る";
            this.button0.UseVisualStyleBackColor = true;
            this.button0.Click += new EventHandler(this.button0_Click);
            this.textBox19.BackColor = Color.White;
            this.textBox19.BorderStyle = BorderStyle.None;
            this.textBox19.Font = new Font("ＭＳ ゴシック", 32.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.textBox19.ForeColor = Color.Black;
            this.textBox19.Location = new Point(954, 93);
            this.textBox19.Name = "textBox19";
            this.textBox19.ReadOnly = true;
            this.textBox19.Size = new Size(197, 43);
            this.textBox19.TabIndex = 213;
            this.textBox19.Text = "待ち時間";
            this.textBox19.TextChanged += new EventHandler(this.dsp_wait);
            this.textBox20.BackColor = Color.White;
            this.textBox20.BorderStyle = BorderStyle.None;
            this.textBox20.Font = new Font("ＭＳ ゴシック", 32F, FontStyle.Bold);
            this.textBox20.ForeColor = Color.Black;
            this.textBox20.Location = new Point(662, 93);
            this.textBox20.Name = "textBox20";
            this.textBox20.ReadOnly = true;
            this.textBox20.Size = new Size(494, 43);
            this.textBox20.TabIndex = 212;
            this.textBox20.Text = " 待ち時間 約";
            this.textBox11.BackColor = Color.FromArgb(5, 115, 115);
            this.textBox11.BorderStyle = BorderStyle.None;
            this.textBox11.Font = new Font("MS UI Gothic", 50.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.textBox11.ForeColor = Color.White;
            this.textBox11.Location = new Point(70, 16);
            this.textBox11.Name = "textBox11";
            this.textBox11.ReadOnly = true;
            this.textBox11.Size = new Size(1147, 67);
            this.textBox11.TabIndex = 221;
            this.textBox11.Text = "下の番号の方までお薬ができました１２";
            this.textBox12.BackColor = Color.FromArgb(215, 215, 152);
            this.textBox12.BorderStyle = BorderStyle.None;
            this.textBox12.Font = new Font("MS UI Gothic", 42F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.textBox12.ForeColor = Color.Black;
            this.textBox12.Location = new Point(55, 490);
            this.textBox12.Name = "textBox12";
            this.textBox12.ReadOnly = true;
            this.textBox12.Size = new Size(1170, 56);
            this.textBox12.TabIndex = 220;
            this.textBox12.Text = "こちらの番号の方はしばらくお待ち下さい";
            this.textBox2.BackColor = Color.Black;
            this.textBox2.Font = new Font("Microsoft Sans Serif", 93.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.ForeColor = Color.White;
            this.textBox2.Location = new Point(457, 550);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(366, 137);
            this.textBox2.TabIndex = 219;
            this.textBox2.Text = "6666";
            this.textBox2.TextAlign = HorizontalAlignment.Center;
            this.textBox1.BackColor = Color.Black;
            this.textBox1.Font = new Font("Microsoft Sans Serif", 93.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.ForeColor = Color.White;
            this.textBox1.Location = new Point(55, 550);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(366, 137);
            this.textBox1.TabIndex = 218;
            this.textBox1.Text = "8888";
            this.textBox1.TextAlign = HorizontalAlignment.Center;
            this.textBox77.BackColor = Color.Black;
            this.textBox77.BorderStyle = BorderStyle.None;
            this.textBox77.Font = new Font("ＭＳ ゴシック", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.textBox77.ForeColor = Color.White;
            this.textBox77.Location = new Point(144, 96);
            this.textBox77.Name = "textBox77";
            this.textBox77.ReadOnly = true;
            this.textBox77.Size = new Size(429, 29);
            this.textBox77.TabIndex = 217;
            this.textBox77.Text = "更新時間";
            this.textBox77.TextChanged += new EventHandler(this.update_time);
            this.textBox0.BackColor = Color.Black;
            this.textBox0.Font = new Font("Microsoft Sans Serif", 285.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.textBox0.ForeColor = Color.Yellow;
            this.textBox0.Location = new Point(124, 88);
            this.textBox0.Multiline = true;
            this.textBox0.Name = "textBox0";
            this.textBox0.ReadOnly = true;
            this.textBox0.Size = new Size(1038, 393);
            this.textBox0.TabIndex = 211;
            this.textBox0.Text = "9997";
            this.textBox0.TextAlign = HorizontalAlignment.Center;
            this.button1.BackColor = Color.FromArgb(5, 115, 115);
            this.button1.Enabled = false;
            this.button1.ForeColor = Color.Black;
            this.button1.Location = new Point(13, 8);
            this.button1.Margin = new Padding(2);
            this.button1.Name = "button1";
            this.button1.Size = new Size(1254, 478);
            this.button1.TabIndex = 210;
            this.button1.UseVisualStyleBackColor = false;
            this.button2.BackColor = Color.FromArgb(215, 215, 152);
            this.button2.Enabled = false;
            this.button2.Location = new Point(13, 484);
            this.button2.Name = "button2";
            this.button2.Size = new Size(1254, 229);
            this.button2.TabIndex = 222;
            this.button2.UseVisualStyleBackColor = false;
            this.textBox14.BackColor = Color.Black;
            this.textBox14.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.textBox14.ForeColor = Color.White;
            this.textBox14.Location = new Point(26, 18);
            this.textBox14.Multiline = true;
            this.textBox14.Name = "textBox14";
            this.textBox14.ReadOnly = true;
            this.textBox14.Size = new Size(100, 30);
            this.textBox14.TabIndex = 216;
            this.textBox14.Text = "121";
            this.textBox14.TextAlign = HorizontalAlignment.Center;
            this.textBox81.Location = new Point(26, 18);
            this.textBox81.Name = "textBox81";
            this.textBox81.Size = new Size(100, 19);
            this.textBox81.TabIndex = 214;
            this.textBox81.Text = "カラーテーマ";
            this.textBox81.TextChanged += new EventHandler(this.color_set);
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.DimGray;
            this.label8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = Color.Gray;
            this.label8.Location = new Point(1266, 471);
            this.label8.Name = "label8";
            this.label8.Size = new Size(16, 13);
            this.label8.TabIndex = 224;
            this.label8.Text = "M";
            this.textBox69.BackColor = Color.FromArgb(215, 215, 152);
            this.textBox69.BorderStyle = BorderStyle.None;
            this.textBox69.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.textBox69.ForeColor = Color.Black;
            this.textBox69.Location = new Point(952, 691);
            this.textBox69.Name = "textBox69";
            this.textBox69.ReadOnly = true;
            this.textBox69.Size = new Size(270, 15);
            this.textBox69.TabIndex = 225;
            this.textBox69.Text = "施設名またはクレジット表記用";
            this.textBox69.TextAlign = HorizontalAlignment.Right;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.DimGray;
            base.ClientSize = new Size(1280, 720);
            this.ControlBox = false;
            base.Controls.Add(this.textBox69);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.textBox3);
            base.Controls.Add(this.button0);
            base.Controls.Add(this.textBox19);
            base.Controls.Add(this.textBox20);
            base.Controls.Add(this.textBox11);
            base.Controls.Add(this.textBox12);
            base.Controls.Add(this.textBox2);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.textBox77);
            base.Controls.Add(this.textBox0);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.textBox14);
            base.Controls.Add(this.textBox81);
            this.DoubleBuffered = true;
            this.ForeColor = Color.LightGray;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "DSPboardM2";
            this.Text = "DSPboardM2";
            this.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.DSPboardM2_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
