using System.Drawing;
using System.Windows.Forms;

namespace KenKenTyu200M102B
{
    /// <summary>
    /// The two-queue patient display for 1280x720, chosen when line 19 of the settings is not 0:
    /// the controls of DSPboardC, scaled to the smaller screen.
    /// </summary>
    public class DSPboardC3 : DSPboardC
    {
        public DSPboardC3()
        {
            this.Scale(new SizeF(1280F / 1366F, 720F / 768F));
            foreach (Control control in this.Controls)
            {
                control.Font = new Font(control.Font.FontFamily, control.Font.Size * 720F / 768F, control.Font.Style);
            }
            this.Name = "DSPboardC3";
            this.Text = "DSPboardC3";
        }
    }
}
