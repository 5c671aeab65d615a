// Stand-in for Microsoft.WindowsAPICodePack.Shell.DisplayNameType, an outside library not available
// here.
namespace Microsoft.WindowsAPICodePack.Shell
{
    public enum DisplayNameType
    {
        Default
    }
}
