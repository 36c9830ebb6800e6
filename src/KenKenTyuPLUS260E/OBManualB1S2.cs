/*
 * A form class with no members of its own; it behaves as a plain Form.
 */
namespace KenKenTyuPLUS260E
{
    public class OBManualB1S2 : System.Windows.Forms.Form
    {
    }
}
