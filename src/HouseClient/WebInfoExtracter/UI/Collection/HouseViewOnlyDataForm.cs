/*
 * A plain Windows Forms window whose only setup is the designer-generated initialization.
 */
using System.Windows.Forms;

namespace HouseClient.WebInfoExtracter.UI.Collection
{
    public partial class HouseViewOnlyDataForm : Form
    {
        public HouseViewOnlyDataForm()
        {
            InitializeComponent();
        }
    }
}
