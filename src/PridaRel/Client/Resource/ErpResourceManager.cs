/*
 * Reads files embedded as manifest resources in the executing assembly, naming each one as the
 * namespace prefix, a dot and the file name. Text is decoded as UTF-8 and images are loaded from
 * the resource stream. Both methods return a fallback instead of throwing: null for text, a 1x1
 * bitmap for images.
 */
namespace PridaRel.Client.Resource
{
    using System.IO;
    using System.Drawing;
    using System.Reflection;

    public class ErpResourceManager
    {
        /// <summary>
        /// GetExecutingAssembly returns the assembly that contains this class, so resources must be
        /// embedded in that assembly.
        /// </summary>
        private static Assembly _ourAssembly = Assembly.GetExecutingAssembly();
        private const string _ourNamespace = "PridaRel.Client.Resource";

        public static Stream GetResourceStream(string fileName)
        {
            try
            {
                // For example, a fileName of logo.png becomes PridaRel.Client.Resource.logo.png.
                // GetManifestResourceStream returns null when no resource has that name.
                string resourceKey = string.Concat(_ourNamespace, ".", fileName);
                return _ourAssembly.GetManifestResourceStream(resourceKey);
            }
            catch
            {
                return null;
            }
        }

        public static string GetString(string fileName)
        {
            try
            {
                string value = null;
                // A missing resource yields a null stream; the NullReferenceException on s.Length
                // is caught below, and the method returns null.
                using (Stream s = GetResourceStream(fileName))
                {
                    byte[] b = new byte[s.Length];
                    s.Read(b, 0, b.Length);
                    value = System.Text.Encoding.UTF8.GetString(b);
                }
                return value;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Never returns null: a missing resource or an unreadable image gives a blank 1x1 bitmap.
        /// The stream is left open, and Image.FromStream requires it to stay open for the image's
        /// lifetime.
        /// </summary>
        public static Image GetImage(string fileName)
        {
            try
            {
                Stream stream = GetResourceStream(fileName);
                Image value = null;
                if (stream != null)
                {
                    value = Image.FromStream(stream);
                }

                if (value == null)
                {
                    value = new Bitmap(1, 1);
                }

                return value;
            }
            catch
            {
                return new Bitmap(1, 1);
            }
        }
    }
}
