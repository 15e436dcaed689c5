// Stands for WshShell of the Windows Script Host COM library (Interop.IWshRuntimeLibrary): opens a
// shortcut (.lnk) file and reads its target from the file's link information.
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }

        private class WshShortcut : IWshShortcut
        {
            private readonly string _path;

            public WshShortcut(string path)
            {
                _path = path;
            }

            /// <summary>
            /// The local base path of the link (MS-SHLLINK LinkInfo); "" when the file has none.
            /// </summary>
            public string TargetPath
            {
                get
                {
                    if (!File.Exists(_path))
                    {
                        return string.Empty;
                    }
                    byte[] b = File.ReadAllBytes(_path);
                    int flags = BitConverter.ToInt32(b, 0x14);
                    int pos = 0x4C;
                    if ((flags & 0x1) != 0)
                    {
                        pos += 2 + BitConverter.ToUInt16(b, pos);
                    }
                    if ((flags & 0x2) == 0)
                    {
                        return string.Empty;
                    }
                    int start = pos + BitConverter.ToInt32(b, pos + 0x10);
                    int end = Array.IndexOf(b, (byte)0, start);
                    return Encoding.Default.GetString(b, start, end - start);
                }
            }
        }
    }
}
