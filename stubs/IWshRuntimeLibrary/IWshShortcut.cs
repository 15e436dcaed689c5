// Stands for IWshShortcut of the Windows Script Host COM library (Interop.IWshRuntimeLibrary): a
// shortcut (.lnk) file; only the target path is read.
namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; }
    }
}
