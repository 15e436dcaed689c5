using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Xml;
using System.Text;
 

namespace HouseClient
{
	/// <summary>
	/// Class for accessing resource in the Resource folder
	/// </summary>
	public class ResourceManager
	{
	    // The namespace used by auto-generated manifest resource stream.  This is different from the namespace to groups the resources to.
	    private const string _ourNamespace = "HouseResource.Resource";
	
	    // The Assembly of this dll
	    static Assembly _ourAssembly = Assembly.GetExecutingAssembly();
	
	    /// <summary>
	    /// Returns a stream for the file.  If not found, return null.
	    /// </summary>
	    /// <param name="fileName">e.g., BlueProgessBar.gif</param>
	    public static Stream GetResourceStream(string fileName)
	    {
	        try
	        {
	            // Manifest names join the namespace and folder path with dots, e.g.
	            // "Images.Housenew.ico" becomes "HouseResource.Resource.Images.Housenew.ico".
	            string fileNameGroupByNamespace = _ourNamespace + @"." + fileName;
			    return _ourAssembly.GetManifestResourceStream(fileNameGroupByNamespace);
	        }
	        catch
	        {
	            return null;
	        }
	    }
	
	    /// <summary>
	    /// Given the resource FileName, return it as a string.  If not found, return null.
	    /// </summary>
	    /// <param name="fileName">e.g., "MSN.xml"</param>
	    public static string GetString(string fileName)
	    {
	        try
	        {
	            string s = null;
	            // A missing resource gives a null stream, and the resulting exception is caught
	            // below to return null.
	            using (Stream stream = GetResourceStream(fileName))
	            {
	                byte[] b = new byte[stream.Length];
	                stream.Read(b, 0, b.Length);
	                s = Encoding.UTF8.GetString(b); // In case the resource has unicode
	            }
	            return s;
	        }
	        catch
	        {
	            return null;
	        }
	    }
	
	    /// <summary>
	    /// Given the resource FileName, return as an image.
	    /// </summary>
	    public static Image GetImage(string fileName)
	    {
	        try
	        {
	            Stream stream = GetResourceStream(fileName);
	            Image image = null;
	            // Image.FromStream needs its stream to stay open for the image's lifetime, so this
	            // stream is not closed here.
	            if (stream != null) image = Image.FromStream(stream);
	            // A 1x1 blank bitmap stands in for a missing resource, so callers never receive
	            // null.
	            if (image == null)
	            {
	                image = new Bitmap(1, 1);
	            }
	            return image;
	        }
	        catch
	        {
	            return new Bitmap(1, 1);
	        }
	    }
	
	    /// <summary>
	    /// Given the resource FileName, return as XmlDocument.  Return null if not found.
	    /// </summary>
	    public static XmlDocument GetXmlDocument(string fileName)
	    {
	        try
	        {
	            XmlDocument xmlDocument = null;
	            Stream stream = GetResourceStream(fileName);
	            if (stream != null)
	            {
	                xmlDocument = new XmlDocument();
	                // With no resolver, loading never fetches external DTDs or entities referenced
	                // by the document.
	                xmlDocument.XmlResolver = null;
	                xmlDocument.Load(stream);
	                stream.Close();
	            }
	            return xmlDocument;
	        }
	        catch
	        {
	            return null;
	        }
	    }
	
	    private static Icon _Icon = null;
	
	    /// <summary>
	    /// Return the Icon.
	    /// </summary>
	    public static Icon Icon
	    {
	        get
	        {
				// The icon is cached after the first successful load; after a failure it stays
				// null and is retried on the next get.
				if (_Icon == null)
				{
				    try
				    {
				        using (Stream stream = GetResourceStream(@"Images.Housenew.ico"))
				        {
				            _Icon = Icon.FromHandle((new Bitmap(stream)).GetHicon());
				        }
				    }
				    catch (Exception) {}
				}
				return _Icon;
	        }
	    }
	}
}
