// Stand-in for AxInterop.WMPLib.dll, the Windows Media Player ActiveX interop (COM, Windows only).
// The program imports the namespace and checks that the file exists; it calls nothing in it.
namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : System.Windows.Forms.Control
    {
    }
}
