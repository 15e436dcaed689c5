/*
 * Dialog that applies one batch operation, chosen by OperModelEnum, to a list of company houses.
 * The constructor stores the owning page, the mode and the list, then styles the controls, fills
 * the option combo boxes, shows only the panel for the mode and fills the grid with one row per
 * house. Each button handler returns early on an empty list and reads its combo box. It then calls
 * the matching ErpService method through Root.AsynCall, sets IsUpdate and closes on success, and
 * shows a message otherwise. List must be set before Init runs, because Init and the handlers read
 * it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Partner.Common;
using Evsaria.House.Erp.Ui;
using HouseClient;
using Evsaria.House.Erp.Common;

namespace Evsaria.House.Erp
{
    

    public partial class BatchOperationForm : DialogBaseForm
    {
        /// <summary>
        /// Selects the one panel and title that ShowPanel makes visible, and through that the
        /// single button the user can press.
        /// </summary>
        public enum OperModelEnum
        {//操作模式
            /// <summary>关注房源
            /// </summary>
            Attention,
            /// <summary>分配房源
            /// </summary>
            Migrate,
            /// <summary>删除房源
            /// </summary>
            Delete,
            /// <summary>设置房源等级
            /// </summary>
            Level,
            /// <summary>设置房源状态
            /// </summary>
            UpdateHouseStatus,
            /// <summary>设置房源公私盘状态
            /// </summary>
            UpdatePubPrivStatus,
            /// <summary>设置房源微店状态
            /// </summary>
            UpdateWeidianStatus,



        }


        /// <summary>
        /// Starts as Attention but is always replaced by the constructor argument before Init reads
        /// it.
        /// </summary>
        private OperModelEnum OperModel = OperModelEnum.Attention;
        /// <summary>
        /// 业务数据管理器
        /// </summary>
        public CompanyPageForm Root = null;
        /// <summary>批量操作房源列表
        /// </summary>
        public List<CompanyHouseData> List = null;


        /// <summary>
        /// 房源Id列表
        /// </summary>
        public System.Collections.Generic.List<int> HouseIdList
        {
            // Builds a new list on every read, so each handler's empty check and service call see
            // the current contents of List.
            get
            {
                System.Collections.Generic.List<int> r = new System.Collections.Generic.List<int>();
                // A null List throws here, so every handler depends on the constructor having been
                // given a list.
                foreach (CompanyHouseData ch in List)
                {
                    // Only the database id of each house is sent to the service calls, in the same
                    // order as List.
                    r.Add(ch.HouseData.DbId);
                }
                return r;
            }
        }

        /// <summary>批定对象form
        /// </summary>
        /// <param name="root"></param>
        public BatchOperationForm(CompanyPageForm root, OperModelEnum operModel, System.Collections.Generic.List<CompanyHouseData> list)
        {

            // Creates the controls that the later steps style, fill and show.
            InitializeComponent();
            this.Root = root;
            this.OperModel = operModel;
            // Must be assigned before Init, which reads List[0], and before LoadData, which
            // iterates it.
            this.List = list;
            // Sets only Height to 450, shrinking the dialog from the designer's 868 so the single
            // visible panel fits.
            InitPotForm();
            // Styles and fills every panel, then calls ShowPanel to hide all but the one for
            // OperModel.
            Init();
            // Adds the grid rows last, after the grid has been styled in Init.
            LoadData();
            
        }

        private void InitPotForm()
        {
            //按内容设定宽度
            this.Height = 450;
        }

        /// <summary>
        /// Gives callers access to panel_body, the container that holds the operation panels and
        /// the grid.
        /// </summary>
        public Panel MainPanel
        {
            get { return this.panel_body; }
        }

        /// <summary>
        /// Fills the combo boxes for all modes, not only the visible one, so every handler can read
        /// a selection whatever the mode.
        /// </summary>
        private void Init()
        {
            //界面样式

            ErpWinFormStyle.ErpDataGridView.InitDataGridView(this.dataGridView);


            // All seven operation panels get the same style; only one stays visible after
            // ShowPanel.
            ErpWinFormStyle.SetPanelStyle11(panel_Attention);
            ErpWinFormStyle.SetPanelStyle11(panel_Migrate);
            ErpWinFormStyle.SetPanelStyle11(panel_Delete);
            ErpWinFormStyle.SetPanelStyle11(panel_Level);
            ErpWinFormStyle.SetPanelStyle11(panel_UpdateHouseStatus);
            ErpWinFormStyle.SetPanelStyle11(panel_UpdatePubPrivStatus);
            ErpWinFormStyle.SetPanelStyle11(panel_Weidian);

            // Every action button is styled the same way, with 80 as the width-related argument.
            ErpWinFormStyle.SetButtonStyle12(this.button_Attention, 80);
            ErpWinFormStyle.SetButtonStyle12(this.button_Migrate, 80);
            ErpWinFormStyle.SetButtonStyle12(this.button_Delete, 80);
            ErpWinFormStyle.SetButtonStyle12(this.button_Level, 80);
            ErpWinFormStyle.SetButtonStyle12(this.button_UpdateHouseStatus, 80);
            ErpWinFormStyle.SetButtonStyle12(this.button_UpdatePubPrivStatus, 80);
            ErpWinFormStyle.SetButtonStyle12(this.button_Weidian,80);
            
            


            //关注房源
            comboBox_Attention.Items.Clear();
            // Index 0 means follow and index 1 means unfollow; button_Attention_Click turns that
            // index into a bool.
            comboBox_Attention.Items.Add("关注");
            comboBox_Attention.Items.Add("取消关注");
            comboBox_Attention.SelectedIndex = 0;

            //修改房源等级
            ErpWinControlUtility.BindHouseLevel(comboBox_Level, false);
            comboBox_Level.SelectedIndex = 1;//默认 普通
            // The house status choices depend on the first house's DataType, so the list must
            // contain at least one item; the first entry stands for the whole batch.
            ErpWinControlUtility.BindHouseStatus(comboBox_HouseStatus, this.List[0].HouseData.DataType, false);
            // The text argument is passed to the binding helper together with the combo box, and
            // false is passed as in the other Bind calls.
            ErpWinControlUtility.BindPubPrivStatus(comboBox_PubPrivStatus, "盘", false);
            comboBox_Level.SelectedIndex = 1;

           //微店

            ErpWinControlUtility.BindWeidianStatus(comboBox_Weidian, false);
            // Preselects the first Weidian option so GetWeidianStatus has a selection to read.
            comboBox_Weidian.SelectedIndex = 0;
            // Runs after all combo boxes are bound, since the Migrate branch adds a handler and
            // binds the store list.
            ShowPanel();
            
        }

        /// <summary>
        /// 显示面板
        /// </summary>
        private void ShowPanel()
        {
            // Hides every panel first so that exactly one remains visible after the switch.
            this.panel_Attention.Visible = false;
            this.panel_Migrate.Visible = false;
            this.panel_Delete.Visible = false;
            this.panel_Level.Visible = false;
            this.panel_UpdateHouseStatus.Visible = false;
            this.panel_UpdatePubPrivStatus.Visible = false;
            this.panel_Weidian.Visible = false;

            // Moves every panel onto panel_Attention's location (186, 19 in the designer), so
            // whichever panel is shown sits at the top of the body.
            this.panel_Migrate.Location = this.panel_Attention.Location;
            this.panel_Delete.Location = this.panel_Attention.Location;
            this.panel_Level.Location = this.panel_Attention.Location;
            this.panel_UpdateHouseStatus.Location = this.panel_Attention.Location;
            this.panel_UpdatePubPrivStatus.Location = this.panel_Attention.Location;
            this.panel_Weidian.Location = this.panel_Attention.Location;

            // Each case sets the title and shows one panel; an OperModel value outside these cases
            // leaves every panel hidden.
            switch (this.OperModel)
            {
                case OperModelEnum.Attention:
                    this.label_Title.Text = "关注房源";
                    this.panel_Attention.Visible = true;
                    break;
                case OperModelEnum.Migrate:
                    {
                        this.label_Title.Text = "分配房源";
                        this.panel_Migrate.Visible = true;
                        // With more than one store the user picks a store first; with one or none
                        // the store combo is hidden and the agent combo moves into its place.
                        if(this.Root.StoreList.Count>1)
                        {
                            this.comboBox_Store.Visible = true;
                        }
                        else
                        {
                            this.comboBox_Store.Visible  = false;
                            this.comboBox_Agent.Location = this.comboBox_Store.Location;
                        }

                        // The handler is added before BindStore, so any selection change made
                        // while binding already refills the agent list for the chosen store.
                        this.comboBox_Store.SelectedIndexChanged+=(object sender, EventArgs e) =>
                            {
                                System.Collections.Generic.List<CompanyUserInfo> userList = new List<CompanyUserInfo>();
                                // When no store is selected, storeId is not positive, so the agent
                                // combo is rebound with an empty user list.
                                int storeId = ErpWinControlUtility.GetStore(this.comboBox_Store);

                                if (storeId > 0)
                                {
                                    // Only users that the page reports as active for this store
                                    // are offered as agents.
                                    userList = this.Root.GetActiveCompanyUserInfoListByStoreId(storeId);
                                }
                                ErpWinControlUtility.BindCompanyUser(this.comboBox_Agent, userList, "员工列表");
                            };
                        // Fills the store combo from Root.StoreList, the same list whose count
                        // decided above whether the combo is visible.
                        ErpWinControlUtility.BindStore(this.comboBox_Store, Root.StoreList);

                        
                        break;
                    }
                case OperModelEnum.Delete:
                    this.label_Title.Text = "删除房源";
                    this.panel_Delete.Visible = true;
                    break;
                case OperModelEnum.Level:
                    this.label_Title.Text = "设置房源等级";
                    this.panel_Level.Visible = true;
                    break;
                case OperModelEnum.UpdateHouseStatus:
                    this.label_Title.Text = "修改房源状态";
                    this.panel_UpdateHouseStatus.Visible = true;
                    break;
                case OperModelEnum.UpdatePubPrivStatus:
                    this.label_Title.Text = "修改房源公/私盘";
                    this.panel_UpdatePubPrivStatus.Visible = true;
                    break;
                case OperModelEnum.UpdateWeidianStatus:
                    this.label_Title.Text = "设置房源是否在微店中显示";
                    this.panel_Weidian.Visible = true;
                    break;
                   

            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData()
        {
           
            // Adds one grid row per house, in list order.
            foreach (CompanyHouseData item in this.List)
            {
                AddDataGridViewRow(item);
            }
        }

        /// <summary>
        /// 添加DataGridView行
        /// </summary>
        /// <param name="companyHouseData">房源数据对象</param>
        private void AddDataGridViewRow(CompanyHouseData companyHouseData)
        {
            // Rows.Add() returns the index of the new empty row, which is then used to fetch that
            // row.
            DataGridViewRow row = this.dataGridView.Rows[this.dataGridView.Rows.Add()];
            // Shows the system number that CreateHouseSysNO builds from the database id, rather
            // than the raw id.
            row.Cells[this.Col_HouseId.Name].Value = CompanyHouseData.CreateHouseSysNO(companyHouseData.HouseData.DbId);
            row.Cells[this.Col_HouseId.Name].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // Keeps the whole house object on the row, so code that reads the grid can get the
            // data back from the Tag.
            row.Tag = companyHouseData;
        }

        private void button_Attention_Click(object sender, EventArgs e)
        {
            try
            {
                // Stops before any service call when List is empty and shows the message next to
                // the button.
                if (this.HouseIdList.Count < 1)
                {
                    ShowMessage("选择的房源列表为空", this.button_Attention);
                    return;
                }
                // Index 0 gives true for follow and any other index gives false for unfollow.
                bool b = comboBox_Attention.SelectedIndex == 0 ? true : false;
                // Starts as ServerError, so the completion delegate reports failure unless the
                // service call stored OK.
                ErpCodeEnum result = ErpCodeEnum.ServerError;

                // The first delegate makes the service call and stores its code in result; the
                // second reads that result, and on OK sets IsUpdate and closes the dialog.
                Root.AsynCall(sender, panel_body, () =>
                    {
                        result = ErpService.House_Attention(this.Root.JoinCompanyInfo, b, this.HouseIdList);
                    },
                    () =>
                    {
                        if (result == ErpCodeEnum.OK)
                        {
                            IsUpdate = true;
                            this.Close();
                        }
                        else
                        {
                            ShowMessage("操做失败", sender);
                        }
                    });
            }
            catch (Exception ext)
            {
                // Catches exceptions thrown while this handler runs, such as from reading the
                // selection or starting AsynCall.
                ShowMessage("操做失败:" + ext.Message, sender);
            }
        }


        private void button_Migrate_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.HouseIdList.Count < 1)
                {
                    ShowMessage("选择的房源列表为空", this.button_Migrate);
                    return;
                }
                int toStoreId;
                int toUserId;
               
                // Reads the store even when its combo is hidden; then the store check below
                // decides whether migration can go on.
                toStoreId = ErpWinControlUtility.GetStore(this.comboBox_Store);
                toUserId = ErpWinControlUtility.GetCompanyUser(this.comboBox_Agent);
                // A store id below 1 means no store was chosen, so nothing is sent.
                if(toStoreId<1)
                {
                    ShowMessage("请选择门店", (Control)this.button_Migrate);
                    return;
                }

                // Both a store and an agent must be chosen before the houses are reassigned.
                if (toUserId < 1)
                {
                    ShowMessage("请选择业务员", (Control)this.button_Migrate);
                    return;
                }

                ErpCodeEnum result = ErpCodeEnum.ServerError;
                Root.AsynCall(sender, panel_body, () =>
                    {
                        // Sends the chosen store and user together with every house id in a single
                        // call.
                        result = ErpService.House_Migrate(this.Root.JoinCompanyInfo, toStoreId, toUserId, this.HouseIdList);
                    },
                    () =>
                    {
                        if (result == ErpCodeEnum.OK)
                        {
                            IsUpdate = true;
                            this.Close();
                        }
                        else
                        {
                            ShowMessage("操做失败", sender);
                        }
                    });
            }
            catch (Exception ext)
            {
                ShowMessage("操做失败:" + ext.Message, sender);
            }
        }

        private void button_Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.HouseIdList.Count < 1)
                {
                    ShowMessage("选择的房源列表为空", this.button_Delete);
                    return;
                }
                ErpCodeEnum result = ErpCodeEnum.ServerError;
                Root.AsynCall(sender, panel_body, () =>
                    {
                        // Sends the current user's id with the house ids; the panel's label says
                        // the houses go to the recycle bin and can be restored from there.
                        result = ErpService.House_Delete_Logic(this.Root.JoinCompanyInfo, HouseGlobal.CurrentUser.UserId, this.HouseIdList);
                    },
                    () =>
                    {
                        if (result == ErpCodeEnum.OK)
                        {
                            IsUpdate = true;
                            this.Close();
                        }
                        else
                        {
                            ShowMessage("操做失败", sender);
                        }
                    });
            }
            catch (Exception ext)
            {
                ShowMessage("操做失败:" + ext.Message, sender);
            }
        }


        private void button_Level_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.HouseIdList.Count < 1)
                {
                    ShowMessage("选择的房源列表为空", this.button_Level);
                    return;
                }
                 // The selected level is read on the UI thread before the asynchronous call, so
                 // the delegate uses this captured value.
                 HouseLevelEnum houseLevel = ErpWinControlUtility.GetHouseLevel(comboBox_Level);
                ErpCodeEnum result = ErpCodeEnum.ServerError;

                Root.AsynCall(sender, panel_body, () =>
                    {
                        result = ErpService.House_UpdateLevel(this.Root.JoinCompanyInfo, houseLevel, this.HouseIdList);
                    },
                    () =>
                    {
                        if (result == ErpCodeEnum.OK)
                        {
                            IsUpdate = true;
                            this.Close();
                        }
                        else
                        {
                            ShowMessage("操做失败", sender);
                        }
                    }); 
            }
            catch (Exception ext)
            {
                ShowMessage("操做失败:" + ext.Message, sender);
            }
        }

        private void button_UpdateHouseStatus_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.HouseIdList.Count < 1)
                {
                    ShowMessage("选择的房源列表为空", button_UpdateHouseStatus);
                    return;
                }
                // Captures the selected status before the call; the choices came from the first
                // house's DataType in Init.
                HouseStatusEnum type = ErpWinControlUtility.GetHouseStatus(this.comboBox_HouseStatus);
                ErpCodeEnum result = ErpCodeEnum.ServerError;
       
                Root.AsynCall(sender, panel_body, () =>
                    {
                        result = ErpService.House_UpdateStatus(this.Root.JoinCompanyInfo, type, this.HouseIdList);
                    },
                    () =>
                    {
                        if (result == ErpCodeEnum.OK)
                        {
                            IsUpdate = true;
                            this.Close();
                        }
                        else
                        {
                            ShowMessage("操做失败", sender);
                        }
                    });
                
            }
            catch (Exception ext)
            {
                ShowMessage("操做失败:" + ext.Message, button_UpdateHouseStatus);
            }
        }

        private void button_UpdatePubPrivStatus_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.HouseIdList.Count < 1)
                {
                    ShowMessage("选择的房源列表为空", this.button_UpdatePubPrivStatus);
                    return;
                }
                PubPrivStatusEnum type = ErpWinControlUtility.GetPubPrivStatus(this.comboBox_PubPrivStatus);
                ErpCodeEnum result = ErpCodeEnum.ServerError;
 
                Root.AsynCall(sender, panel_body, () =>
                {
                    result = ErpService.House_UpdatePubPriv(this.Root.JoinCompanyInfo, type, this.HouseIdList);
                },
                    () =>
                    {
                        if (result == ErpCodeEnum.OK)
                        {
                            IsUpdate = true;
                            this.Close();
                        }
                        else
                        {
                            // Unlike the other handlers, the failure message also includes the
                            // text that EnumText gives for the returned code.
                            ShowMessage("操作失败:" + EnumText.Get<ErpCodeEnum>(result), sender);
                        }
                    });
            }
            catch (Exception ext)
            {
                ShowMessage("操做失败:" + ext.Message, this.button_UpdatePubPrivStatus);
            }
        }

        private void button_Weidian_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.HouseIdList.Count < 1)
                {
                    ShowMessage("选择的房源列表为空", this.button_UpdatePubPrivStatus);
                    return;
                }

                 // The Weidian status is read as an int, and the service reports success as a bool
                 // instead of an ErpCodeEnum.
                 int weStore = ErpWinControlUtility.GetWeidianStatus(this.comboBox_Weidian);
                bool result = false;
                 // Builds the id list once, before the call, so the work delegate sends this
                 // snapshot instead of reading HouseIdList again.
                 System.Collections.Generic.List<int> houseIdList = this.HouseIdList;
                 Root.AsynCall(sender, this.panel_body, () =>
                {
                    result=ErpService.House_UpdateWeidianStatus(this.Root.JoinCompanyInfo, weStore, houseIdList);
                },
                ()=>{
                    // True means the service accepted the change; then the dialog marks IsUpdate
                    // and closes like the other operations.
                    if(result)
                    {
                        IsUpdate = true;
                        this.Close();
                    }
                    else
                    {
                        ShowMessage("操作失败", this.button_Weidian);
                    }


                });

            }
            catch (Exception ext)
            {
                ShowMessage("操做失败:" + ext.Message, this.button_UpdatePubPrivStatus);
            }
        }


    }
}
