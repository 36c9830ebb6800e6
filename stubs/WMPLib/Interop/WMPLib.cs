// Stand-in for Interop.WMPLib.dll, the Windows Media Player COM interop (Windows only).
// The first commit only checks that the file exists beside the program.
namespace WMPLib
{
    public interface IWMPPlayer
    {
    }
}
