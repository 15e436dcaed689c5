// Stands for Gipmis.Client.Controls.TreeList.Node of the outside Gipmis.Client library: a node of a
// tree menu, with its text, a tag and the index of its image.
using System.Windows.Forms;

namespace Gipmis.Client.Controls.TreeList
{
    public class Node : TreeNode
    {
        public Node(string text)
            : base(text)
        {
        }

        /// <summary>Index of the node's image in the tree's image list.</summary>
        public int ImageId
        {
            get { return ImageIndex; }
            set
            {
                ImageIndex = value;
                SelectedImageIndex = value;
            }
        }
    }
}
