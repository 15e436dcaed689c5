/*
 * Loads files embedded in this assembly under a fixed resource namespace, as a stream, UTF-8 text
 * or an image. Each call joins the namespace and file name with a dot to form the manifest name.
 * Failures return null, or for images a 1x1 bitmap, instead of throwing.
 */
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Text;

namespace HouseClient.WebInfoExtracter
{
	public class WebInfoExtracterResourceManager
	{
		private const string _ourNamespace="HouseClient.WebInfoExtracter.Resources";
		private static Assembly _ourAssembly=Assembly.GetExecutingAssembly();
		public static Stream GetResourceStream(string fileName) 
		{
            try
            {
                string tempPath = string.Concat(_ourNamespace, ".", fileName);
                // GetManifestResourceStream returns null when no resource has that name.
                return _ourAssembly.GetManifestResourceStream(tempPath);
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
                string text = null;
                using (Stream stream = WebInfoExtracterResourceManager.GetResourceStream(fileName))
                {
                    // A missing resource leaves stream null, so this throws and the catch returns
                    // null; otherwise the bytes are decoded as UTF-8.
                    byte[] array = new byte[stream.Length];
                    stream.Read(array, 0, array.Length);
                    text = Encoding.UTF8.GetString(array);
                }
                return text;
            }
            catch
            {
                return null;
            }
        }
		public static Image GetImage(string fileName) 
		{
            try
            {
                Stream resourceStream = GetResourceStream(fileName);
                Image image = null;
                if (resourceStream != null)
                {
                    // The stream is left open because Image.FromStream needs it for the image's
                    // whole lifetime.
                    image = Image.FromStream(resourceStream);
                }
                if (image == null)
                {
                    // Callers never get null: a missing resource or any failure yields a 1x1
                    // bitmap.
                    image = new Bitmap(1, 1);
                }
                return image;
            }
            catch
            {
                return new Bitmap(1, 1);
            }
		}
	}
}
