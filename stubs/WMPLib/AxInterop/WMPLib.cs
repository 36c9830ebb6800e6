// Stand-in for AxInterop.WMPLib.dll, the Windows Media Player ActiveX interop (COM, Windows only).
// The program only checks that the file exists beside it; it calls nothing in it.
namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : System.Windows.Forms.Control
    {
    }
}
