/*
 * Modal dialog telling a store that its house storage is full. It shows the maximum house count
 * and the service end date from the owning CompanyPageForm. Its link opens that company's renewal
 * and expansion payment page.
 */
using System.Windows.Forms;
using HouseCommon;
using HouseClient;

namespace Evsaria.House.Erp.Ui {
    public partial class PayAlertForm : DialogBaseForm {
        public CompanyPageForm Root = null;
        public PayAlertForm(CompanyPageForm root) {
            InitializeComponent();
            this.Root = root;
            // Root and its JoinCompanyInfo.CompanyInfo must be non-null here, because the
            // constructor reads them at once.
            this.label_HouseCount.Text = Root.JoinCompanyInfo.CompanyInfo.CurrMaxHouseCount.ToString();
            this.label_SeviceEndTime.Text = Root.JoinCompanyInfo.CompanyInfo.ServiceEndTime.ToString("yyyy.MM.dd");
        }
        public static string GetPayUrl(int companyId) {
            int UCount = 0;
            // UCount is always 0, so the URL always ends in ucount=0. For example, companyId 12
            // yields host + "erp/PayForRenew.aspx?cid=12&ucount=0".
            string Url = string.Format("{0}erp/PayForRenew.aspx?cid={1}&ucount={2}", Program.WebSiteHost, companyId, UCount);
            return Url;
        }
        public static void ShowAlert(CompanyPageForm root) {
            // The using block disposes the form once ShowDialog returns.
            using (PayAlertForm f = new PayAlertForm(root)) {
                f.ShowDialog();
            }
        }

        private void linkLabel_Pay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            IEHelper.OpenUrl(GetPayUrl(Root.JoinCompanyInfo.CompanyInfo.CompanyId));
        }


    }
}
