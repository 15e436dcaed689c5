using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Partner.Common;

namespace Evsaria.House.Erp.Ui.CustomerManager
{
    /// <summary>
    /// 客户详情的"带看统计":这位客户跟进过、带看过的房源
    /// </summary>
    public class InfoStageForm : Form
    {
        private InfoMainForm _parent;
        public Panel MainPanel;
        private ErpDataGridView dgv;

        public InfoStageForm(InfoMainForm parent)
        {
            this._parent = parent;
            this.MainPanel = new Panel() { Dock = DockStyle.Fill, BackColor = Color.White };
            this.dgv = new ErpDataGridView() { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
            this.dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv.Columns.Add("Col_HouseId", "房源编号");
            this.dgv.Columns.Add("Col_AreaName", "小区");
            this.dgv.Columns.Add("Col_FollowUpCount", "跟进次数");
            this.dgv.Columns.Add("Col_TakeLookCount", "带看次数");
            this.dgv.Columns.Add("Col_LastTime", "最后跟进");
            this.MainPanel.Controls.Add(this.dgv);
            this.Controls.Add(this.MainPanel);
        }

        public void LoadData()
        {
            ErpRespArgsV3 resp = null;
            CompanyClientGlobal.Root.AsynCall(this.dgv, this.MainPanel,
                () => resp = ErpService.FollowUp_GroupByCustomer_GetList(CompanyClientGlobal.Root.JoinCompanyInfo, this._parent._customerId),
                () =>
                {
                    this.dgv.Rows.Clear();
                    foreach (Hashtable item in resp.GetData<List<Hashtable>>("List") ?? new List<Hashtable>())
                    {
                        HashtableConvert h = new HashtableConvert(item);
                        this.dgv.Rows.Add(CompanyHouseData.CreateHouseSysNO(h.GetInt("HouseId")), h.GetString("AreaName"), h.GetInt("FollowUpCount"),
                            h.GetInt("TakeLookCount"), h.GetDateTime("LastTime").ToString("yyyy.MM.dd HH:mm"));
                    }
                    this.dgv.InitEnd();
                });
        }
    }
}
