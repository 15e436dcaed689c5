/*
 * Window that embeds a Chrome33359 browser filling its white panel, loads the given URL, and uses
 * the shared application icon.
 */
using System.Drawing;
using System.Windows.Forms;
namespace HouseClient.WebInfoExtracter.UI.ObleTix
{
    public partial class RefreshInfoForm : Form
    {
        private IDddWebBrowser browser = null;

        public RefreshInfoForm(string url)
        {
            InitializeComponent();
            this.Icon = ResourceManager.Icon;
            browser = DddWebbrowserManager.Create(this.pnlMain, BrowserType.Chrome33359, url);
        }
    }
}
