/*
 * Builds a borderless, maximized two-row number board in code and leaves its public boxes for
 * other code to fill. Three kinds of TextChanged handler react to that filling. A wait time in
 * textBox9 or textBox29 shows the box with its heading and picks the heading wording. textBox77
 * appears once it holds anything but its placeholder. A theme code in textBox81 recolours the
 * form, the row panels, the header and footer boxes and the credit line. Load repeats the
 * placeholder checks, and NewBox sizes every box, shrinking the number fonts until four digits
 * fit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace KenKenTyu200M102B
{
    /// <summary>
    /// Two-queue patient display for 1366x768: the upper row shows queue 1 (textBox0 and waiting
    /// textBox11-18), the lower row queue 2 (textBox1 and waiting textBox31-38).
    /// </summary>
    public class DSPboardC : Form
    {
        /// <summary>
        /// textBox2-5 are the header and footer rows that color_set recolours; textBox6 only takes
        /// the focus at Load.
        /// </summary>
        public TextBox textBox0, textBox1, textBox2, textBox3, textBox4, textBox5, textBox6;
        public TextBox textBox11, textBox12, textBox13, textBox14, textBox15, textBox16, textBox17, textBox18;
        public TextBox textBox31, textBox32, textBox33, textBox34, textBox35, textBox36, textBox37, textBox38;
        /// <summary>
        /// textBox9 and textBox29 hold the two wait times, textBox77 the update time, textBox69 the
        /// credit line and textBox81 the theme code; textBox69 has no handler.
        /// </summary>
        public TextBox textBox9, textBox29, textBox69, textBox77, textBox81;
        /// <summary>
        /// These are the headings paired with textBox9 and textBox29; after construction only
        /// dsp_wait and Load change them.
        /// </summary>
        private TextBox textBox10, textBox30;
        public Button button0;
        private Button button1, button2;
        /// <summary>
        /// This class only places the strip at the bottom left and loads nothing into it.
        /// </summary>
        public Microsoft.Web.WebView2.WinForms.WebView2 webView21;
        private System.ComponentModel.IContainer components = null;

        public DSPboardC()
        {
            InitializeComponent();
        }

        private void DSPboardC_Load(object sender, EventArgs e)
        {
            // The TextChanged handlers never saw the designer text, so Load hides the wait and
            // update boxes while they still hold their placeholders.
            textBox9.Visible = textBox10.Visible = textBox9.Text != "待ち時間";
            textBox29.Visible = textBox30.Visible = textBox29.Text != "待ち時間";
            textBox77.Visible = textBox77.Text != "更新時間";
            // The focus goes to a box that a row panel covers, so no visible box holds it.
            this.ActiveControl = textBox6;
            // The back button is kept only with exactly one monitor.
            if (Screen.AllScreens.Length != 1)
            {
                button0.Visible = false; // 単一モニター用
            }
        }

        /// <summary>
        /// "0" and "1" pick the first two themes; any other text the third. The designer colours
        /// equal theme "1". The number boxes keep their own colours, which the consoles' blink
        /// restores.
        /// </summary>
        private void color_set(object sender, EventArgs e)
        {
            // For example, "1" gives t = 1: a DimGray background, a teal upper panel and a sand
            // lower panel. "2", an empty text and the placeholder "カラーテーマ" all give t = 2.
            int t = textBox81.Text == "0" ? 0 : textBox81.Text == "1" ? 1 : 2;
            Color[] back = { Color.DarkGray, Color.DimGray, Color.FromArgb(90, 90, 90) };
            Color[] upper = { Color.DarkBlue, Color.FromArgb(5, 115, 115), Color.FromArgb(110, 0, 84) };
            Color[] lower = { Color.FromArgb(105, 0, 0), Color.FromArgb(215, 215, 152), Color.LightSteelBlue };
            this.BackColor = back[t];
            button1.BackColor = upper[t];
            button2.BackColor = lower[t];
            foreach (TextBox text in new[] { textBox2, textBox3, textBox4, textBox5 })
            {
                text.BackColor = back[t];
            }
            textBox69.BackColor = lower[t];
            // Only theme 0 has a dark lower colour, so only it needs white credit text.
            textBox69.ForeColor = t == 0 ? Color.White : Color.Black;
        }

        private void dsp_wait(object sender, EventArgs e)
        {
            TextBox wait = (TextBox)sender;
            // Only textBox9 and textBox29 are wired to this handler, so any sender other than
            // textBox9 is textBox29.
            TextBox heading = wait == textBox9 ? textBox10 : textBox30;
            if (wait.Text == "待ち時間")
            {
                wait.Visible = false;
                heading.Visible = false;
            }
            else
            {
                // For "60分以上" the heading drops 約; an empty text counts as a real value and shows
                // both boxes.
                heading.Text = wait.Text == "60分以上" ? "　待ち時間" : " 待ち時間 約";
                wait.Visible = true;
                heading.Visible = true;
            }
        }

        /// <summary>
        /// An empty text also makes the box visible, because only the exact placeholder hides it.
        /// </summary>
        private void update_time(object sender, EventArgs e)
        {
            textBox77.Visible = textBox77.Text != "更新時間";
        }

        private void button0_Click(object sender, EventArgs e)
        {
            // With no border, this lowers the board so other windows can be reached.
            this.SendToBack();
        }

        /// <summary>
        /// components is never assigned in this class, so only base.Dispose does any work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each box comes back borderless, read-only, centred and out of the tab order.
        /// </summary>
        private static TextBox NewBox(string name, int x, int y, int w, int h, float size, Color back, Color fore)
        {
            TextBox box = new TextBox();
            box.BackColor = back;
            box.BorderStyle = BorderStyle.None;
            box.Font = new Font("MS UI Gothic", size, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            box.ForeColor = fore;
            box.Location = new Point(x, y);
            // Only the number boxes (140 pt and 56 pt) are multiline, so their given heights hold;
            // a single-line box takes its height from its font.
            box.Multiline = size > 30F;
            box.Name = name;
            box.ReadOnly = true;
            box.Size = new Size(w, h);
            box.TabStop = false;
            box.TextAlign = HorizontalAlignment.Center;
            box.WordWrap = false;
            // A number with its thousands digit stays whole: where four digits are wider than the
            // box at the font found here, the font shrinks until they fit.
            while (box.Multiline && TextRenderer.MeasureText("0000", box.Font).Width > w)
            {
                // Each pass lowers the size by one point and keeps the family, style and charset,
                // stopping at the first size whose "0000" fits within w.
                box.Font = new Font("MS UI Gothic", box.Font.Size - 1F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            }
            return box;
        }

        /// <summary>
        /// Controls added first lie on top: the wait time covers the right end of its heading, and
        /// the row panels button1/button2 cover textBox6 and textBox81. Handlers are attached after
        /// each initial Text is set, so they do not run for the designer text.
        /// </summary>
        private void InitializeComponent()
        {
            Color teal = Color.FromArgb(5, 115, 115), sand = Color.FromArgb(215, 215, 152);
            this.SuspendLayout();
            this.button0 = new Button();
            this.button0.Font = new Font("MS UI Gothic", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.button0.ForeColor = Color.Red;
            this.button0.Location = new Point(0, 0);
            this.button0.Name = "button0";
            this.button0.Size = new Size(50, 56);
            this.button0.Text = "戻る";
            this.button0.Click += new EventHandler(this.button0_Click);
            base.Controls.Add(this.button0);
            this.textBox2 = NewBox("textBox2", 55, 8, 470, 44, 20F, Color.DimGray, Color.White);
            this.textBox3 = NewBox("textBox3", 540, 8, 820, 44, 20F, Color.DimGray, Color.White);
            this.textBox4 = NewBox("textBox4", 10, 688, 515, 30, 18F, Color.DimGray, Color.White);
            this.textBox5 = NewBox("textBox5", 540, 688, 820, 30, 18F, Color.DimGray, Color.White);
            this.textBox0 = NewBox("textBox0", 15, 68, 500, 290, 140F, Color.Black, Color.Yellow);
            this.textBox1 = NewBox("textBox1", 15, 382, 500, 290, 140F, Color.Black, Color.Yellow);
            base.Controls.AddRange(new Control[] { this.textBox2, this.textBox3, this.textBox4, this.textBox5, this.textBox0, this.textBox1 });
            TextBox[] waiting = new TextBox[16];
            for (int i = 0; i < 16; i++)
            {
                int row = i / 8, slot = i % 8;
                waiting[i] = NewBox("textBox" + (row == 0 ? 11 + slot : 31 + slot), 540 + (slot % 4) * 207, 68 + (slot / 4) * 112 + row * 314, 197, 104, 56F, Color.Black, Color.White);
            }
            base.Controls.AddRange(waiting);
            this.textBox11 = waiting[0]; this.textBox12 = waiting[1]; this.textBox13 = waiting[2]; this.textBox14 = waiting[3];
            this.textBox15 = waiting[4]; this.textBox16 = waiting[5]; this.textBox17 = waiting[6]; this.textBox18 = waiting[7];
            this.textBox31 = waiting[8]; this.textBox32 = waiting[9]; this.textBox33 = waiting[10]; this.textBox34 = waiting[11];
            this.textBox35 = waiting[12]; this.textBox36 = waiting[13]; this.textBox37 = waiting[14]; this.textBox38 = waiting[15];
            this.textBox9 = NewBox("textBox9", 1160, 300, 195, 44, 24F, Color.White, Color.Black);
            this.textBox10 = NewBox("textBox10", 745, 300, 420, 44, 24F, Color.White, Color.Black);
            this.textBox29 = NewBox("textBox29", 1160, 614, 195, 44, 24F, Color.White, Color.Black);
            this.textBox30 = NewBox("textBox30", 745, 614, 420, 44, 24F, Color.White, Color.Black);
            this.textBox9.Text = this.textBox29.Text = "待ち時間";
            this.textBox10.Text = this.textBox30.Text = " 待ち時間 約";
            this.textBox10.TextAlign = this.textBox30.TextAlign = HorizontalAlignment.Left;
            this.textBox9.TextChanged += new EventHandler(this.dsp_wait);
            this.textBox29.TextChanged += new EventHandler(this.dsp_wait);
            this.textBox77 = NewBox("textBox77", 805, 724, 245, 30, 16F, Color.Black, Color.White);
            this.textBox77.Font = new Font("MS UI Gothic", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.textBox77.Text = "更新時間";
            this.textBox77.TextChanged += new EventHandler(this.update_time);
            this.textBox69 = NewBox("textBox69", 1056, 724, 300, 20, 11F, sand, Color.Black);
            this.textBox69.TextAlign = HorizontalAlignment.Right;
            this.textBox69.Text = "施設名またはクレジット表記用";
            this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.webView21.Location = new Point(10, 722);
            this.webView21.Name = "webView21";
            this.webView21.Size = new Size(790, 42);
            this.webView21.TabIndex = 1;
            base.Controls.AddRange(new Control[] { this.textBox9, this.textBox10, this.textBox29, this.textBox30, this.textBox77, this.textBox69, this.webView21 });
            this.button1 = new Button();
            this.button2 = new Button();
            this.button1.BackColor = teal;
            this.button1.Location = new Point(5, 58);
            this.button1.Size = new Size(1356, 310);
            this.button2.BackColor = sand;
            this.button2.Location = new Point(5, 372);
            this.button2.Size = new Size(1356, 310);
            this.button1.Name = "button1";
            this.button2.Name = "button2";
            this.button1.Enabled = this.button2.Enabled = false;
            this.button1.UseVisualStyleBackColor = this.button2.UseVisualStyleBackColor = false;
            this.textBox6 = new TextBox();
            this.textBox6.Location = new Point(20, 70);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Size(100, 19);
            this.textBox81 = new TextBox();
            this.textBox81.Location = new Point(20, 70);
            this.textBox81.Name = "textBox81";
            this.textBox81.Size = new Size(100, 19);
            this.textBox81.Text = "カラーテーマ";
            this.textBox81.TextChanged += new EventHandler(this.color_set);
            base.Controls.AddRange(new Control[] { this.button1, this.button2, this.textBox6, this.textBox81 });
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.DimGray;
            base.ClientSize = new Size(1366, 768);
            this.ControlBox = false;
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "DSPboardC";
            this.Text = "DSPboardC";
            this.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.DSPboardC_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
