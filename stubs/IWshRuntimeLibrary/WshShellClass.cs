// Stands for WshShellClass of the Windows Script Host COM library (Interop.IWshRuntimeLibrary): the
// creatable class of WshShell.
namespace IWshRuntimeLibrary
{
    public class WshShellClass : WshShell
    {
    }
}
