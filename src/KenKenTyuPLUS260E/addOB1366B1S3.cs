/*
 * Declares a form with no controls, fields or code of its own.
 */
namespace KenKenTyuPLUS260E
{
    public class addOB1366B1S3 : System.Windows.Forms.Form
    {
    }
}
