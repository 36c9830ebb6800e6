/*
 * Shows a borderless, maximized 1280×720 board whose texts are filled from outside; its own code
 * only reacts to them. A change to textBox81 recolors the board. A change to textBox19 shows or
 * hides the wait time with its caption textBox20. A change to textBox77 shows or hides the update
 * time. Load runs the wait and update-time checks once for the initial texts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalnoNia
{
    /// <summary>
    /// Patient display of the single-queue consoles (待ち番型, 追加型): the current number
    /// (textBox0), eight more numbers (textBox11-18), the fixed texts of lines 8 and 9
    /// (textBox2, textBox3) and their supplements of lines 11 and 12 (textBox4, textBox5).
    /// </summary>
    public class DSPboard1366 : Form
    {
        public TextBox textBox0;
        /// <summary>
        /// textBox11 to textBox18 are built in one loop, four per row 302 pixels apart: textBox15
        /// starts the second row at x 40, y 582.
        /// </summary>
        public TextBox textBox11;
        public TextBox textBox12;
        public TextBox textBox13;
        public TextBox textBox14;
        public TextBox textBox15;
        public TextBox textBox16;
        public TextBox textBox17;
        public TextBox textBox18;
        public TextBox textBox2;
        public TextBox textBox3;
        public TextBox textBox4;
        public TextBox textBox5;
        public TextBox textBox19;
        /// <summary>
        /// Caption in front of the wait time; only dsp_wait sets its text and visibility.
        /// </summary>
        private TextBox textBox20;
        public TextBox textBox69;
        public TextBox textBox77;
        public TextBox textBox81;
        public Button button0;
        /// <summary>
        /// button1 and button2 are disabled buttons that serve as colored background panels behind
        /// the upper and lower texts.
        /// </summary>
        private Button button1;
        private Button button2;
        public Microsoft.Web.WebView2.WinForms.WebView2 webView21;
        private System.ComponentModel.IContainer components = null;

        public DSPboard1366()
        {
            InitializeComponent();
        }

        private void DSPboard1366_Load(object sender, EventArgs e)
        {
            dsp_wait(sender, e);
            update_time(sender, e);
            // textBox81 is added last, so it lies beneath button1 and textBox2, out of sight while
            // holding focus.
            this.ActiveControl = textBox81;
            // The back button is kept only with one monitor, where the board covers the console.
            if (Screen.AllScreens.Length != 1)
            {
                button0.Visible = false;
            }
        }

        /// <summary>
        /// "0" and "1" pick the first two themes; any other text the third.
        /// </summary>
        private void color_set(object sender, EventArgs e)
        {
            // upper colors button1, textBox2 and textBox4; lower colors button2, textBox3,
            // textBox5, textBox69 and webView21; textBox0 and the eight number boxes keep their
            // black.
            Color back, upper, lower, lowerText;
            // Until textBox81 changes, the colors from InitializeComponent apply, and they equal
            // theme "1"; its initial text "カラーテーマ" is set before this handler is attached.
            if (textBox81.Text == "0")
            {
                back = Color.DarkGray;
                upper = Color.DarkBlue;
                lower = Color.FromArgb(105, 0, 0);
                lowerText = Color.White;
            }
            else if (textBox81.Text == "1")
            {
                back = Color.DimGray;
                upper = Color.FromArgb(5, 115, 115);
                lower = Color.FromArgb(215, 215, 152);
                lowerText = Color.Black;
            }
            else
            {
                back = Color.FromArgb(90, 90, 90);
                upper = Color.FromArgb(110, 0, 84);
                lower = Color.LightSteelBlue;
                lowerText = Color.Black;
            }
            this.BackColor = back;
            button1.BackColor = upper;
            textBox2.BackColor = upper;
            textBox4.BackColor = upper;
            button2.BackColor = lower;
            textBox3.BackColor = lower;
            textBox5.BackColor = lower;
            textBox69.BackColor = lower;
            webView21.BackColor = lower;
            textBox2.ForeColor = Color.White;
            textBox4.ForeColor = Color.White;
            textBox3.ForeColor = lowerText;
            textBox5.ForeColor = lowerText;
            textBox69.ForeColor = lowerText;
            webView21.ForeColor = lowerText;
        }

        /// <summary>
        /// The caption starts at x 662 and textBox19 covers x 954 to 1174, so the caption text
        /// shows in the 292 pixels left of the value.
        /// </summary>
        private void dsp_wait(object sender, EventArgs e)
        {
            // "待ち時間" is the initial text and counts as no wait given.
            if (textBox19.Text == "待ち時間")
            {
                textBox19.Visible = false;
                textBox20.Visible = false;
            }
            else
            {
                // Waits of 60 minutes or more drop the "約".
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

        private void update_time(object sender, EventArgs e)
        {
            // Hidden only while it holds its initial text "更新時間"; any other text, empty included,
            // shows it.
            textBox77.Visible = textBox77.Text != "更新時間";
        }

        private void button0_Click(object sender, EventArgs e)
        {
            // Only the window order changes; the form stays open with its texts.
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
        /// Builds a borderless, read-only, multiline box with no tab stop, in bold MS UI Gothic
        /// with GDI charset 128 (Shift JIS); textBox0 and the number boxes replace this font
        /// afterwards.
        /// </summary>
        private static TextBox NewBox(string name, int x, int y, int w, int h, float size, Color back, Color fore, string text)
        {
            TextBox t = new TextBox();
            t.BackColor = back;
            t.BorderStyle = BorderStyle.None;
            t.Font = new Font("MS UI Gothic", size, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            t.ForeColor = fore;
            t.Location = new Point(x, y);
            t.Multiline = true;
            t.Name = name;
            t.ReadOnly = true;
            t.Size = new Size(w, h);
            t.TabStop = false;
            t.Text = text;
            return t;
        }

        /// <summary>
        /// Controls added first lie on top: textBox19 covers the right end of textBox20, and the
        /// panels button1 and button2 lie under the texts. Handlers are attached after each
        /// initial Text is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox2 = NewBox("textBox2", 40, 16, 1200, 56, 36F, Color.FromArgb(5, 115, 115), Color.White, "下の番号の方までお薬ができました");
            this.textBox4 = NewBox("textBox4", 40, 74, 1200, 30, 16F, Color.FromArgb(5, 115, 115), Color.White, "");
            this.textBox77 = NewBox("textBox77", 70, 112, 420, 32, 20F, Color.Black, Color.White, "更新時間");
            this.textBox77.TextChanged += new EventHandler(this.update_time);
            this.textBox19 = NewBox("textBox19", 954, 108, 220, 43, 30F, Color.White, Color.Black, "待ち時間");
            this.textBox19.TextChanged += new EventHandler(this.dsp_wait);
            this.textBox20 = NewBox("textBox20", 662, 108, 512, 43, 30F, Color.White, Color.Black, " 待ち時間 約");
            this.textBox0 = NewBox("textBox0", 190, 156, 900, 240, 150F, Color.Black, Color.Yellow, "");
            this.textBox0.Font = new Font("Microsoft Sans Serif", 150F, FontStyle.Bold);
            this.textBox0.TextAlign = HorizontalAlignment.Center;
            this.textBox3 = NewBox("textBox3", 40, 420, 1200, 46, 28F, Color.FromArgb(215, 215, 152), Color.Black, "こちらの番号の方はしばらくお待ち下さい");
            this.textBox5 = NewBox("textBox5", 40, 468, 1200, 24, 14F, Color.FromArgb(215, 215, 152), Color.Black, "");
            TextBox[] waits = new TextBox[8];
            for (int i = 0; i < 8; i++)
            {
                waits[i] = NewBox("textBox" + (11 + i), 40 + (i % 4) * 302, 496 + (i / 4) * 86, 290, 80, 54F, Color.Black, Color.White, "");
                waits[i].Font = new Font("Microsoft Sans Serif", 54F, FontStyle.Bold);
                waits[i].TextAlign = HorizontalAlignment.Center;
            }
            this.textBox11 = waits[0];
            this.textBox12 = waits[1];
            this.textBox13 = waits[2];
            this.textBox14 = waits[3];
            this.textBox15 = waits[4];
            this.textBox16 = waits[5];
            this.textBox17 = waits[6];
            this.textBox18 = waits[7];
            this.textBox69 = NewBox("textBox69", 1010, 688, 250, 20, 11.25F, Color.FromArgb(215, 215, 152), Color.Black, "施設名またはクレジット表記用");
            this.textBox69.TextAlign = HorizontalAlignment.Right;
            this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.webView21.BackColor = Color.FromArgb(215, 215, 152);
            this.webView21.Font = new Font("MS UI Gothic", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.webView21.Location = new Point(20, 672);
            this.webView21.Name = "webView21";
            this.webView21.Size = new Size(980, 36);
            this.webView21.TabIndex = 0;
            this.button0 = new Button();
            this.button0.Font = new Font("MS UI Gothic", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.button0.ForeColor = Color.Red;
            this.button0.Location = new Point(0, 0);
            this.button0.Name = "button0";
            this.button0.Size = new Size(50, 82);
            this.button0.Text = "戻る";
            this.button0.UseVisualStyleBackColor = true;
            this.button0.Click += new EventHandler(this.button0_Click);
            this.button1 = new Button();
            this.button1.BackColor = Color.FromArgb(5, 115, 115);
            this.button1.Enabled = false;
            this.button1.Location = new Point(13, 8);
            this.button1.Name = "button1";
            this.button1.Size = new Size(1254, 400);
            this.button1.UseVisualStyleBackColor = false;
            this.button2 = new Button();
            this.button2.BackColor = Color.FromArgb(215, 215, 152);
            this.button2.Enabled = false;
            this.button2.Location = new Point(13, 412);
            this.button2.Name = "button2";
            this.button2.Size = new Size(1254, 301);
            this.button2.UseVisualStyleBackColor = false;
            this.textBox81 = new TextBox();
            this.textBox81.Location = new Point(26, 18);
            this.textBox81.Name = "textBox81";
            this.textBox81.Size = new Size(100, 19);
            this.textBox81.Text = "カラーテーマ";
            this.textBox81.TextChanged += new EventHandler(this.color_set);
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.DimGray;
            base.ClientSize = new Size(1280, 720);
            this.ControlBox = false;
            base.Controls.Add(this.button0);
            base.Controls.Add(this.textBox2);
            base.Controls.Add(this.textBox4);
            base.Controls.Add(this.textBox77);
            base.Controls.Add(this.textBox19);
            base.Controls.Add(this.textBox20);
            base.Controls.Add(this.textBox0);
            base.Controls.Add(this.textBox3);
            base.Controls.Add(this.textBox5);
            base.Controls.AddRange(waits);
            base.Controls.Add(this.textBox69);
            base.Controls.Add(this.webView21);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.textBox81);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "DSPboard1366";
            this.Text = "DSPboard1366";
            this.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.DSPboard1366_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
