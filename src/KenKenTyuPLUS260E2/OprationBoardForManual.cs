/*
 * Declares an empty form class; everything it shows or does comes from Form.
 */
namespace KenKenTyuPLUS260E2
{
    public class OprationBoardForManual : System.Windows.Forms.Form
    {
    }
}
