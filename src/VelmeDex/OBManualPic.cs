/*
 * Declares a Windows Forms form type that adds nothing to the base Form.
 */
namespace VelmeDex
{
    public class OBManualPic : System.Windows.Forms.Form
    {
    }
}
