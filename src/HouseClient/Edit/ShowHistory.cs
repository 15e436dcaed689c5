/*
 * Lists where one house has been published by loading its rows from HousePostTable into a grid of
 * site icon, site name, account, post time and address, starting when HouseId is set. In the Ame
 * save mode the local copy is first compared with CurrentData and, when it is missing or stale,
 * refreshed from the cloud before binding, so CurrentData must be set before HouseId.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using HouseCommon;
using System.Data.SqlClient;
namespace HouseClient
{
    /// <summary>
    /// 发布历史类
    /// </summary>
    public partial class ShowHistory : BaseForm
    {
        public ShowHistory()
        {
            InitializeComponent();
            HouseHelper.SetDoubleBuffered(this.dgvHistory, true);

        }

        private HouseData bl;
        public HouseData CurrentData
        {
            get { return bl; }
            set { bl = value; }
        }

        /// <summary>
        /// Update times are compared as text in this format, that is to the second, so differences
        /// below a second count as equal.
        /// </summary>
        string format = "yyyy-MM-dd HH:mm:ss";

        private int _houseId = 0;
        public int HouseId
        {
            get
            {
                return _houseId;
            }
            // Only a positive id loads anything; in the refresh case the grid is filled from the
            // cloud call's callback, and the data passed to it is ignored.
            set
            {
                _houseId = value;
                if (value > 0)
                {
                    if (HouseGlobal.CurrentUser.SaveModel == HouseSaveMode.Ame)
                    {
                        HouseData hd = HouseDbHelper.GetHouseData(CurrentData.DbId);
                        if (hd == null || hd.UpdateTime.ToString(format) != CurrentData.UpdateTime.ToString(format))
                        {
                            HouseClient.DravoRa.CouldHelper.GetHouseData(CurrentData.DbId, (temp) =>
                            {
                                this.BindPostList();
                            });
                        }
                        else
                        {
                            this.BindPostList();
                        }
                    }
                    else
                    {
                        this.BindPostList();
                    }
                }
            }

        }

        /// <summary>
        /// Adds one row per post record of HouseId whose site id PostWebSiteManager knows; other
        /// records are skipped, and rows are appended to whatever the grid already holds.
        /// </summary>
        private void BindPostList()
        {
            DataSet ds=DbHelper.ExecuteQueryDataSet( "SELECT [SiteId],[PostTime],[Title],[Url],[AccountName],SuccType FROM [HousePostTable] WHERE [HouseId]=" + this.HouseId.ToString());
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                int siteId = Convert.ToInt32(dr[0]);
                string postTime = Convert.ToDateTime(dr[1]).ToString();
                string title = dr[2].ToString();
                string url = dr[3].ToString();
                PostWebSite webSite = PostWebSiteManager.Instance.GetPostWebSite(siteId);
                if (webSite != null)
                {
                    this.dgvHistory.Rows.Add();
                    DataGridViewRow dr2 = this.dgvHistory.Rows[this.dgvHistory.Rows.Count - 1];
                    Image img = webSite.SiteImage;
                    if (img == null)
                    {
                        img = ResourceManager.GetImage("Images.Spacer.png");
                    }
                    else
                    {
                        // Rows with a site logo are 40 pixels high; the spacer image keeps the
                        // 23-pixel template height.
                        dr2.Height = 40;
                    }
                    dr2.Cells[0].Value = img;
                    dr2.Cells[1].Value = webSite.SiteName;
                    if (dr[4] != System.DBNull.Value)
                    {
                        dr2.Cells[2].Value = dr[4].ToString();
                    }
                    dr2.Cells[3].Value = postTime;

                    // Successful posts (SuccType 1) show a link text and keep the address,
                    // possibly empty, in the row Tag; other posts show the raw address and have no
                    // Tag.
                    if (dr["SuccType"].ToString() == "1")
                    { 
                         dr2.Cells[4].Value = "查看";
                         dr2.Tag = url;
                    }
                    else
                    {
                         dr2.Cells[4].Value = url; 
                    }
                }
            }
        }

        /// <summary>
        /// Only the address column reacts: a non-empty Tag is opened, with failures logged and
        /// shown, while an empty but non-null Tag marks a successful post whose address was not
        /// saved.
        /// </summary>
        private void dgvHistory_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >-1 && e.ColumnIndex == 4)
            {
                string url = this.dgvHistory.Rows[e.RowIndex].Tag as string;
                if (!string.IsNullOrEmpty(url))
                {
                    try
                    {
                        HouseGlobal.OpenUrl(url);
                    }
                    catch(Exception ex) 
                    {
                        LogManager.Error("dgvHistory_CellClick", ex);
                        this.ShowInfo(ex.Message);
                    }
                }
                else
                {
                    if (this.dgvHistory.Rows[e.RowIndex].Tag != null)
                    {
                        this.ShowError("发布成功，但地址没有保存", this.dgvHistory);
                    }
                }
            }
        }
    }
}
