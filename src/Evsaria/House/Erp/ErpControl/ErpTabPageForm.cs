using System.Windows.Forms;

namespace Evsaria.House.Erp.ErpControl
{
    /// <summary>
    /// 标签页外框:panelMain 铺满标签页,页面的主面板放在其中的 panelBody 里
    /// </summary>
    public class ErpTabPageForm : Form
    {
        public Panel PanelMain;
        public Panel PanelBody;

        public ErpTabPageForm()
        {
            this.PanelMain = new Panel();
            this.PanelMain.Name = "panelMain";
            this.PanelMain.Dock = DockStyle.Fill;
            this.PanelBody = new Panel();
            this.PanelBody.Name = "panelBody";
            this.PanelBody.Dock = DockStyle.Fill;
            this.PanelMain.Controls.Add(this.PanelBody);
            this.Controls.Add(this.PanelMain);
        }
    }
}
