/*
 * A form class with no members of its own; it behaves as a plain Form.
 */
namespace KenKenTyuLight150A
{
    public class OB1366Video : System.Windows.Forms.Form
    {
    }
}
