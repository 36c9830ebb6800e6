/*
 * A form class with no members of its own; it behaves as a plain Form.
 */
namespace KenKenTyuPLUS260B
{
    public class TwinManual : System.Windows.Forms.Form
    {
    }
}
