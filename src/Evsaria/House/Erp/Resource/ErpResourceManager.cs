/*
 * Reads resources embedded in the executing assembly by file name and returns them as a raw
 * stream, UTF-8 text or an image. GetString and GetImage both fetch through GetResourceStream,
 * which adds the fixed namespace prefix. Every method catches its own exceptions, so callers get
 * null, or a 1x1 bitmap for images, instead of an exception.
 */
using System;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

namespace Evsaria.House.Erp.Resource
{
    public class ErpResourceManager
    {
        private const string _ourNamespace = "Evsaria.House.Erp.Resource";
        private static Assembly _ourAssembly = Assembly.GetExecutingAssembly();

        public static Stream GetResourceStream(string fileName)
        {
            try
            {
                // Manifest resource names are the namespace plus the file name with folders joined
                // by dots, so "img.logo.png" looks up Evsaria.House.Erp.Resource.img.logo.png.
                string filename = _ourNamespace + "." + fileName;
                // GetManifestResourceStream returns null rather than throwing when no resource has
                // that name, so a missing file reaches callers as null.
                return _ourAssembly.GetManifestResourceStream(filename);
            }
            catch
            {
                return null;
            }
        }

        public static string GetString(String fileName)
        {
            try
            {
                string result = null;
                using (Stream str = GetResourceStream(fileName))
                {
                    // If the resource is missing, str is null and reading Length throws; the catch
                    // below turns that into a null result.
                    byte[] by = new byte[str.Length];
                    str.Read(by, 0, by.Length);
                    result = Encoding.UTF8.GetString(by);
                }
                return result;
            }
            catch
            {
                return null;
            }
        }

        public static System.Drawing.Image GetImage(string fileName)
        {
            try
            {
                Stream str = GetResourceStream(fileName);
                System.Drawing.Image img = null;
                if (str != null)
                {
                    // Image.FromStream needs its stream to stay open for the image's lifetime, so
                    // the stream is not disposed here.
                    img = System.Drawing.Image.FromStream(str);
                }
                if (img == null)
                {
                    // Callers always get a drawable image: a missing resource becomes a 1x1 blank
                    // bitmap instead of null.
                    img = new System.Drawing.Bitmap(1, 1);
                }

                return img;
            }
            catch
            {
                return new System.Drawing.Bitmap(1, 1);
            }
        }

    }
}
