using System.Drawing;

namespace WeChatImageHelper.Properties
{
    /// <summary>
    /// The menu icons, embedded as the PNG files beside this file.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap InsertPictureHS1
        {
            get { return GetImage("InsertPictureHS1.png"); }
        }

        internal static Bitmap DeleteHS
        {
            get { return GetImage("DeleteHS.png"); }
        }

        internal static Bitmap saveHS1
        {
            get { return GetImage("saveHS1.png"); }
        }

        internal static Bitmap XSDSchema_ClearWorkspaceCmd
        {
            get { return GetImage("XSDSchema_ClearWorkspaceCmd.png"); }
        }

        internal static Bitmap Edit_UndoHS
        {
            get { return GetImage("Edit_UndoHS.png"); }
        }

        private static Bitmap GetImage(string fileName)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("WeChatImageHelper.Properties." + fileName));
        }
    }
}
