/*
 * Declares a form type that adds nothing to the Windows Forms Form.
 */
namespace KenKenTyu200
{
    public class OBForM16 : System.Windows.Forms.Form
    {
    }
}
