/*
 * Lets the user edit configPLUS260S.ini line by line. On load, each line is split after its first
 * 11 characters and the tail goes into an editable box. On OK, each key is joined back to its
 * edited tail and the file is rewritten in UTF-8. Cancel closes without writing. main_line holds
 * the lines between load and OK, and the box names tie each box back to its line.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TalnoNia
{
    public class ConfigBoard : Form
    {
        private string[] main_line;
        /// <summary>
        /// Resolved against the application base directory, not the current working directory.
        /// </summary>
        private string configpath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "configPLUS260S.ini");
        private Panel panel1;
        private Button button1;
        private Button button2;

        public ConfigBoard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each line of the settings file gets its 11-character key as a label and its value in a
        /// text box named textBox1 to textBox38 after the line number.
        /// </summary>
        private void ConfigBoard_Load(object sender, EventArgs e)
        {
            main_line = File.ReadAllLines(configpath, Encoding.UTF8);
            for (int i = 0; i < main_line.Length; i++)
            {
                Label label = new Label();
                // Rows are 26 pixels apart and each label sits 3 pixels below its box: for line
                // index 2 the box is at y 56 and the label at y 59.
                label.Location = new Point(4, 7 + i * 26);
                label.Size = new Size(110, 18);
                // Each line must be at least 11 characters long, or Substring throws and loading
                // stops.
                label.Text = (i + 1) + " " + main_line[i].Substring(0, 11);
                TextBox textBox = new TextBox();
                textBox.Location = new Point(118, 4 + i * 26);
                textBox.Name = "textBox" + (i + 1);
                textBox.Size = new Size(600, 19);
                textBox.Text = main_line[i].Substring(11);
                panel1.Controls.Add(label);
                panel1.Controls.Add(textBox);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < main_line.Length; i++)
            {
                // Finds each box by the name given at load, so box names and line count must stay
                // in step; the original first 11 characters are kept unchanged.
                main_line[i] = main_line[i].Substring(0, 11) + panel1.Controls["textBox" + (i + 1)].Text;
            }
            File.WriteAllLines(configpath, main_line, Encoding.UTF8);
            // button1 has no DialogResult of its own, so the file is written before setting it
            // closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            this.panel1.AutoScroll = true;
            this.panel1.Location = new Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(760, 560);
            this.panel1.TabIndex = 0;
            this.button1.Location = new Point(556, 582);
            this.button1.Name = "button1";
            this.button1.Size = new Size(100, 32);
            this.button1.TabIndex = 1;
            this.button1.Text = "OK";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(672, 582);
            this.button2.Name = "button2";
            this.button2.Size = new Size(100, 32);
            this.button2.TabIndex = 2;
            this.button2.Text = "キャンセル";
            this.CancelButton = this.button2;
            this.ClientSize = new Size(784, 626);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigBoard";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "設定";
            this.Load += new EventHandler(this.ConfigBoard_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
