// Stand-in for Interop.WMPLib.dll, the Windows Media Player COM interop (Windows only).
// The program only checks that the file exists beside it.
namespace WMPLib
{
    public interface IWMPPlayer
    {
    }
}
