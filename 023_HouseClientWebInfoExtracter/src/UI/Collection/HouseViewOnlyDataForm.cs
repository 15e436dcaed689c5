using System.Windows.Forms;
using HouseClient.Common;

namespace HouseClient.WebInfoExtracter.UI.Collection
{
    public partial class HouseViewOnlyDataForm : Form
    {
        /// <summary>
        /// Read-only data window. The designer adds no controls, only the title.
        /// </summary>
        public HouseViewOnlyDataForm()
        {
            InitializeComponent();
        }
    }
}
