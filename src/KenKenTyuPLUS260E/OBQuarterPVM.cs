/*
 * A form class with no members of its own; it behaves as a plain Form.
 */
namespace KenKenTyuPLUS260E
{
    public class OBQuarterPVM : System.Windows.Forms.Form
    {
    }
}
