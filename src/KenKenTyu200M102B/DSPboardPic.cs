/*
 * Builds a borderless, maximized 1280x720 board with one queue, for the picture consoles: the
 * number panels on the left, and the picture area, wait time and credit on the right. The consoles
 * write into the public boxes and the picture box. dsp_wait and update_time hide textBox9 with its
 * heading, and textBox77, while they hold their placeholders, and Load calls both once. color_set
 * turns the theme code in textBox81 into panel colours, and it also tints the header and footer
 * boxes and the picture background. NewBox makes every box multiline and does no font fitting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace KenKenTyu200M102B
{
    /// <summary>
    /// Patient display of the picture consoles (待ち番型Picture, 追加型Picture): the current number
    /// (textBox0), eight waiting numbers (textBox11-18), the fixed and supplementary texts
    /// (textBox2-5), the wait time (textBox9), the update time (textBox77), the credit
    /// (textBox69), the theme (textBox81) and the picture area of the slide show (pictureBox1),
    /// which the consoles fill.
    /// </summary>
    public class DSPboardPic : Form
    {
        /// <summary>
        /// textBox0 shows the called number at 190 pt Microsoft Sans Serif over the upper panel.
        /// </summary>
        public TextBox textBox0;
        public TextBox textBox11;
        public TextBox textBox12;
        public TextBox textBox13;
        public TextBox textBox14;
        public TextBox textBox15;
        public TextBox textBox16;
        public TextBox textBox17;
        public TextBox textBox18;
        /// <summary>
        /// textBox2 and textBox4 take the upper panel colour and textBox3 and textBox5 the lower
        /// one, both in color_set and in InitializeComponent.
        /// </summary>
        public TextBox textBox2;
        public TextBox textBox3;
        public TextBox textBox4;
        public TextBox textBox5;
        public TextBox textBox9;
        /// <summary>
        /// This is the heading paired with textBox9; it is private and changed only by dsp_wait.
        /// </summary>
        private TextBox textBox10;
        public TextBox textBox69;
        public TextBox textBox77;
        public TextBox textBox81;
        public PictureBox pictureBox1;
        public Button button0;
        /// <summary>
        /// This is the upper panel, a disabled button coloured by the theme.
        /// </summary>
        private Button button1;
        private Button button2;
        /// <summary>
        /// components is never assigned here, so Dispose passes straight to the base class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public DSPboardPic()
        {
            InitializeComponent();
        }

        private void DSPboardPic_Load(object sender, EventArgs e)
        {
            // The TextChanged handlers never saw the designer text, so Load hides the
            // placeholders the same way.
            dsp_wait(sender, e);
            update_time(sender, e);
            // The back button is kept only with exactly one monitor.
            if (Screen.AllScreens.Length != 1)
            {
                button0.Visible = false;
            }
        }

        /// <summary>
        /// "0" and "1" pick the first two themes; any other text falls to the third.
        /// </summary>
        private void color_set(object sender, EventArgs e)
        {
            Color back, upper, lower, upperText, lowerText;
            // color_set runs only when the text changes, so the placeholder never triggers it at
            // start-up; "2" or any other text gives the third theme.
            if (textBox81.Text == "0")
            {
                back = Color.DarkGray;
                upper = Color.DarkBlue;
                lower = Color.FromArgb(105, 0, 0);
                upperText = Color.White;
                // Theme 0 is the only one with white text on the lower panel.
                lowerText = Color.White;
            }
            else if (textBox81.Text == "1")
            {
                back = Color.DimGray;
                upper = Color.FromArgb(5, 115, 115);
                lower = Color.FromArgb(215, 215, 152);
                upperText = Color.White;
                lowerText = Color.Black;
            }
            else
            {
                back = Color.FromArgb(90, 90, 90);
                upper = Color.FromArgb(110, 0, 84);
                lower = Color.LightSteelBlue;
                upperText = Color.White;
                lowerText = Color.Black;
            }
            this.BackColor = back;
            // The picture area matches the form, so the margins left by Zoom blend into the
            // background.
            pictureBox1.BackColor = back;
            button1.BackColor = upper;
            textBox2.BackColor = upper;
            textBox4.BackColor = upper;
            textBox2.ForeColor = upperText;
            textBox4.ForeColor = upperText;
            button2.BackColor = lower;
            textBox3.BackColor = lower;
            textBox5.BackColor = lower;
            textBox69.BackColor = lower;
            textBox3.ForeColor = lowerText;
            textBox5.ForeColor = lowerText;
            textBox69.ForeColor = lowerText;
        }

        private void dsp_wait(object sender, EventArgs e)
        {
            // An empty text is not the placeholder, so it shows both boxes with the 約 heading.
            if (textBox9.Text == "待ち時間")
            {
                textBox9.Visible = false;
                textBox10.Visible = false;
            }
            else
            {
                if (textBox9.Text == "60分以上")
                {
                    textBox10.Text = "　待ち時間";
                }
                else
                {
                    textBox10.Text = " 待ち時間 約";
                }
                textBox9.Visible = true;
                textBox10.Visible = true;
            }
        }

        private void update_time(object sender, EventArgs e)
        {
            textBox77.Visible = textBox77.Text != "更新時間";
        }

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
        /// Unlike the DSPboardC version, this one is an instance method and has no font-shrinking
        /// loop, so callers that need a different family replace Font afterwards.
        /// </summary>
        private TextBox NewBox(string name, int x, int y, int w, int h, float size, Color back, Color fore)
        {
            TextBox t = new TextBox();
            t.BorderStyle = BorderStyle.None;
            t.BackColor = back;
            t.ForeColor = fore;
            t.Font = new Font("MS UI Gothic", size, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            t.Location = new Point(x, y);
            // Multiline lets every given height hold, down to the 20-pixel credit line, instead of
            // following the font.
            t.Multiline = true;
            t.Name = name;
            t.ReadOnly = true;
            t.Size = new Size(w, h);
            t.TabStop = false;
            t.TextAlign = HorizontalAlignment.Center;
            return t;
        }

        /// <summary>
        /// Left: the called number on the upper panel and the eight waiting numbers on the lower
        /// one; right: the picture area, the wait time and the credit. Controls added first lie
        /// on top, so the panels (disabled buttons, as in DSPboardM2) go last.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.textBox2 = NewBox("textBox2", 25, 16, 750, 44, 28F, Color.FromArgb(5, 115, 115), Color.White);
            this.textBox4 = NewBox("textBox4", 25, 62, 750, 26, 15F, Color.FromArgb(5, 115, 115), Color.White);
            this.textBox0 = NewBox("textBox0", 45, 92, 710, 330, 190F, Color.Black, Color.Yellow);
            this.textBox0.Font = new Font("Microsoft Sans Serif", 190F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.textBox77 = NewBox("textBox77", 45, 430, 430, 30, 20F, Color.Black, Color.White);
            this.textBox3 = NewBox("textBox3", 25, 492, 750, 40, 24F, Color.FromArgb(215, 215, 152), Color.Black);
            this.textBox5 = NewBox("textBox5", 25, 534, 750, 24, 13F, Color.FromArgb(215, 215, 152), Color.Black);
            TextBox[] waits = new TextBox[8];
            for (int i = 0; i < 8; i++)
            {
                waits[i] = NewBox("textBox" + (11 + i), 25 + (i % 4) * 190, 562 + (i / 4) * 76, 180, 70, 44F, Color.Black, Color.White);
                waits[i].Font = new Font("Microsoft Sans Serif", 44F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                waits[i].Text = "";
            }
            this.textBox11 = waits[0];
            this.textBox12 = waits[1];
            this.textBox13 = waits[2];
            this.textBox14 = waits[3];
            this.textBox15 = waits[4];
            this.textBox16 = waits[5];
            this.textBox17 = waits[6];
            this.textBox18 = waits[7];
            this.pictureBox1 = new PictureBox();
            this.pictureBox1.BackColor = Color.DimGray;
            this.pictureBox1.Location = new Point(800, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(470, 600);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.textBox10 = NewBox("textBox10", 800, 622, 250, 44, 26F, Color.White, Color.Black);
            this.textBox10.Text = " 待ち時間 約";
            this.textBox9 = NewBox("textBox9", 1050, 622, 220, 44, 26F, Color.White, Color.Black);
            this.textBox9.Text = "待ち時間";
            this.textBox9.TextChanged += new EventHandler(this.dsp_wait);
            this.textBox69 = NewBox("textBox69", 800, 690, 470, 20, 11F, Color.FromArgb(215, 215, 152), Color.Black);
            this.textBox69.TextAlign = HorizontalAlignment.Right;
            this.textBox69.Text = "施設名またはクレジット表記用";
            this.textBox77.Text = "更新時間";
            this.textBox77.TextChanged += new EventHandler(this.update_time);
            this.textBox81 = new TextBox();
            this.textBox81.Location = new Point(26, 18);
            this.textBox81.Name = "textBox81";
            this.textBox81.Size = new Size(100, 19);
            this.textBox81.Text = "カラーテーマ";
            this.textBox81.TextChanged += new EventHandler(this.color_set);
            this.button0 = new Button();
            this.button0.Font = new Font("MS UI Gothic", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.button0.ForeColor = Color.Red;
            this.button0.Location = new Point(0, 0);
            this.button0.Name = "button0";
            this.button0.Size = new Size(50, 82);
            this.button0.Text = "戻る";
            this.button0.Click += new EventHandler(this.button0_Click);
            this.button1 = new Button();
            this.button1.BackColor = Color.FromArgb(5, 115, 115);
            this.button1.Enabled = false;
            this.button1.Location = new Point(13, 8);
            this.button1.Name = "button1";
            this.button1.Size = new Size(775, 470);
            this.button2 = new Button();
            this.button2.BackColor = Color.FromArgb(215, 215, 152);
            this.button2.Enabled = false;
            this.button2.Location = new Point(13, 484);
            this.button2.Name = "button2";
            this.button2.Size = new Size(775, 229);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.DimGray;
            this.ClientSize = new Size(1280, 720);
            this.ControlBox = false;
            this.Controls.Add(this.button0);
            this.Controls.AddRange(new Control[] { this.textBox2, this.textBox4, this.textBox0, this.textBox77, this.textBox3, this.textBox5 });
            this.Controls.AddRange(waits);
            this.Controls.AddRange(new Control[] { this.pictureBox1, this.textBox9, this.textBox10, this.textBox69, this.button1, this.button2, this.textBox81 });
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "DSPboardPic";
            this.Text = "DSPboardPic";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.DSPboardPic_Load);
            this.ResumeLayout(false);
        }
    }
}
