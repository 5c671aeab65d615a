// Stand-in for Microsoft.WindowsAPICodePack.Shell.ShellLink (a Windows shortcut), an outside
// library not available here: the shortcut's target is not read, so it points at itself and has no
// comment or arguments.
namespace Microsoft.WindowsAPICodePack.Shell
{
    public class ShellLink : ShellObject
    {
        internal ShellLink(string path) : base(path) { }

        public string Comments => "";

        public string Arguments => "";

        public ShellObject TargetShellObject => this;
    }
}
