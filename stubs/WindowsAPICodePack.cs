// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.Dialogs), an outside library
// that no package registry here serves. MonitorWindow imports the namespace and uses none of its types.
namespace Microsoft.WindowsAPICodePack.Dialogs
{
}
