using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 发布详情：一条房源的发布历史（ShowHistory，读 HousePostTable），以及网站账号管理窗口。
    /// </summary>
    public static class ShowPostDataDetail
    {
        /// <summary>
        /// 显示这条房源在各网站的发布记录。
        /// </summary>
        public static void ShowDetail(IWin32Window owner, HouseData house)
        {
            using (ShowHistory form = new ShowHistory())
            {
                form.Text = "发布详情 - " + house.Title;
                form.CurrentData = house;
                form.HouseId = house.DbId;
                form.ShowDialog(owner);
            }
        }

        /// <summary>
        /// 打开网站账号管理窗口。
        /// </summary>
        public static void GotoEditMyAccount()
        {
            using (SiteUserForm form = new SiteUserForm())
            {
                form.ShowDialog();
            }
        }
    }
}
