/*
 * Event handlers and helpers for the house-editing form: they react to the sell/rent choice and
 * the property-type combo by showing, hiding, relabeling and moving controls, copy type-specific
 * inputs into CurrentData, and recompute derived fields such as usable area, tax rates, the fee
 * summary and the per-day rent. The network load and save callbacks rebind the form or close it.
 * Handlers chain into each other: cbHouseType_SelectedIndexChanged calls
 * rbDataTypeSell_CheckedChanged or SetOtherRentView and then SetDayPrice, which calls
 * SetSplitRentLabel, while txtbuildArea_TextChanged and ReBuilderFeeInfo both finish with
 * ReSetDayPrice. Shared form state includes oldIndex, priceTextLeft/priceInputLeft,
 * _isValueChange, isDayPriceChange, _isUpdateNo and dictImageDelPath.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using HouseCommon;
using System.IO;
using System.Diagnostics;

using System.Drawing;
using System.Web;

using HouseClientHelper.Ui;
using HouseClient.DravoRa;
using System.Security.Cryptography;
using HouseClient.FormTemplate;
using Gipmis.Client.Controls;
using System.Linq;



namespace HouseClient
{
	/// <summary>
	/// 编辑
	/// </summary>
	public partial class HouseEdit : BaseForm
	{

        /// <summary>
        /// 图片的删除参数
        /// </summary>
        /// <param name="imgs"></param>
        private void DeleteImages(List<HouseImage> imgs)
        {
            // A null or empty list does nothing; for each image the local file name is looked up
            // in dictImageDelPath, and only images with an entry there have files deleted.
            if (imgs != null && imgs.Count > 0)
            {
                string fileName;
                DelImageArgs delImg;
                foreach (HouseImage img in imgs)
                {
                    // The key is the bare file name without its folder, so images with the same
                    // file name in different folders map to one entry.
                    fileName = Path.GetFileName(img.LocalImage);
                    delImg = null;
                    if (dictImageDelPath.TryGetValue(fileName, out delImg))
                    {
                        if (File.Exists(delImg.Img1))
                        {
                            try
                            {
                                // Delete errors such as a locked file are swallowed; the entry is
                                // still removed below, so the file is not tried again by a later
                                // call.
                                File.Delete(delImg.Img1);
                            }
                            catch
                            { }
                        }
                        // Img2 is optional and is checked for empty before the existence test;
                        // Img1 is only checked with File.Exists.
                        if (!string.IsNullOrEmpty(delImg.Img2) && File.Exists(delImg.Img2))
                        {
                            try
                            {
                                File.Delete(delImg.Img2);
                            }
                            catch
                            { }
                        }
                        // Removing the entry makes a repeated call for the same image a no-op.
                        dictImageDelPath.Remove(fileName);
                    }
                }
            }
        }

        /// <summary>
        /// Controls are re-enabled first; a null result skips binding, but BaseLoadInfo runs in
        /// both cases.
        /// </summary>
        private void NetGetCallback(HouseData d)
        {
            SetControlStatus(true);
            if (d != null)
            {
                BindHouseData(d);
            }
            BaseLoadInfo();
        }

        private void NetSaveCallback(bool ret, object obj)
        {
            // _isSave starts false on every callback and becomes true only when the server returns
            // a positive id.
            _isSave = false;
            SetControlStatus(true);
            if (ret)
            {
                var response = obj as HouseSaveResponse;
                // An id of zero or less is treated as the house quota being reached: an error is
                // shown and the DelHouseManage dialog opens modally so records can be removed.
                if (response.Id > 0)
                {
                    _isSave = true;
                    // The server id is written to CurrentData.DbId before closing, so whoever
                    // reads CurrentData after the form closes sees the saved id.
                    this.CurrentData.DbId = response.Id;
                    this.Close();
                }
                else
                {
                    this.ShowErrorEx("房源已达上限，请删除部分房源，点[房源管理]-[回收站]，清空回收站", this.btnOK);
                    using (DelHouseManage dhm = new DelHouseManage())
                    {
                        dhm.Initial(this, null);
                        dhm.Icon = this.Icon;
                        dhm.ShowDialog();
                    }
                }
            }
            else
            {
                // On failure obj is read as a message string; CouldHelper.IsSaveError takes
                // precedence and shows the network-instability advice instead of that message.
                string msg = obj as string;
                if (CouldHelper.IsSaveError)
                {
                    this.ShowErrorEx("您的网络不稳定，建议您切换为本地存储，等网络良好时再换为网络存储", this.btnOK);
                }
                else
                {
                    // An empty or missing message falls back to a generic "contact the
                    // administrator" text.
                    this.ShowErrorEx(string.IsNullOrEmpty(msg) ? "保存失败，请联系管理员。" : msg, this.btnOK);
                }
            }
        }

        /// <summary>
        /// tabpage页切换
        /// </summary>
        private void rbDataTypeSell_CheckedChanged(object sender, EventArgs e)
        {
            // The auto-number checkbox is shown only when sale is not checked; this handler also
            // runs from cbHouseType_SelectedIndexChanged to refresh type-dependent labels.
            cbAutoHushihao.Visible = false == rbDataTypeSell.Checked;

            if (rbDataTypeSell.Checked)
            {
                cbNewHouse.Visible = true;
                this.label7.Text = "售价：";
                this.label12.Text = "万";

            }
            else
            {
                cbNewHouse.Visible = false;
            }
            // All commission fields are hidden in this handler; rbDataTypeRent_CheckedChanged
            // shows them again.
            cbResidence.Visible = true;

            lbVillaCommission.Visible = false;
            txtVillaCommission.Visible = false;
            cbVillaCommission.Visible = false;
            lbCommission.Visible = false;
            txtRentCommission.Visible = false;
            cbRentCommission.Visible = false;

            // Indexes 0–3 and 8 keep the title-deed area label and the usable-area field; any
            // other index takes its label from HouseData.SubTypeName by casting the combo index to
            // HouseDataSubType, so the combo order must match the enum order, e.g. index 5 becomes
            // (HouseDataSubType)5.
            if (cbHouseType.SelectedIndex < 4|| cbHouseType.SelectedIndex == 8)
            {
                label2.Text = "产证面积：";
                lbUseArea.Visible = true;
                txtUseArea.Visible = true;
            }
            else
            {
                HouseData hd = new HouseData();
                hd.SubType = (HouseDataSubType)cbHouseType.SelectedIndex;
                label2.Text = hd.SubTypeName + "面积：";
            }
            // When _isUpdateNo is set, the user-defined number is rebuilt with the "ES" prefix for
            // sale; the rent handler uses "CZ" with the same counter.
            if (_isUpdateNo)
            {
                txtUserDefine.Text = "ES" + PostEnableSiteManage.Instance.HouseNo;
            }
            // Rent details are enabled only for rent, and the fee group is visible and enabled
            // only for sale.
            gbRent.Enabled = !rbDataTypeSell.Checked;
            gbFee.Visible = rbDataTypeSell.Checked;
            gbFee.Enabled = rbDataTypeSell.Checked;

            SetDayPrice();
        }

        /// <summary>
        /// Only the combination of rent and single-room mode labels the second area as building
        /// area; every other combination calls it actual area.
        /// </summary>
        private void SetSplitRentLabel()
        {
            if (rbDataTypeRent.Checked&&rbRentModeSingle.Checked)
            {
                lbUseArea.Text = "建筑面积：";
            }
            else
            {
                lbUseArea.Text = "实际面积：";
            }
        }

        /// <summary>
        /// For rent with a type index above 1, the area label and input move into the usable-area
        /// slot, the usable-area pair is hidden and the rent unit combo appears; otherwise the
        /// original layout is restored.
        /// </summary>
        private void SetDayPrice()
        {
            SetSplitRentLabel();
            pnlDayPrice.Visible = false;
            if (cbHouseType.SelectedIndex>1 && rbDataTypeRent.Checked)
            {
                // A left value of 0 means the designer positions have not been saved yet, so they
                // are captured once, before the first move; capturing later would record the moved
                // positions.
                if (priceTextLeft==0)
                {
                    priceTextLeft = label2.Left;
                    priceInputLeft = txtbuildArea.Left;
                }
                label2.Left = lbUseArea.Left;
                txtbuildArea.Left = txtUseArea.Left;
                lbUseArea.Visible = false;
                this.txtUseArea.Visible = false;

                cbRentUnit.Visible = true;
            }
            else
            {
                // priceInputLeft above 0 means the controls were moved at least once; until then
                // they are still at their designer positions and nothing needs restoring.
                if (priceInputLeft>0)
                {
                    this.label2.Left = priceTextLeft;
                    this.txtbuildArea.Left = priceInputLeft;
                    this.lbUseArea.Visible = true;
                    this.txtUseArea.Visible = true;
                }

                cbRentUnit.Visible = false;
            }
        }

        private void SetHouseAreaSize()
        {
 
        }

        private void rbDataTypeRent_CheckedChanged(object sender, EventArgs e)
        {
            // Most assignments in this handler ignore rbDataTypeRent.Checked; only the gbRent and
            // gbFee lines follow it.
            cbAutoHushihao.Visible = true;
            cbNewHouse.Visible = false;
            gbRent.Enabled = rbDataTypeRent.Checked;
            gbRent.Visible = rbDataTypeRent.Checked;
            gbFee.Visible = !rbDataTypeRent.Checked;

            cbResidence.Visible = false;
            cbIsDipost.Visible = false;
            lbCommission.Visible = true;
            txtRentCommission.Visible = true;
            cbRentCommission.Visible = true;
            lbVillaCommission.Visible = true;
            txtVillaCommission.Visible = true;
            cbVillaCommission.Visible = true;

            // The price caption and unit switch to monthly rent in yuan, while the sale handler
            // uses a sale price in 万.
            this.label7.Text = "租金：";
            this.label12.Text = "元/月";

            if (_isUpdateNo)
            {
                txtUserDefine.Text = "CZ" + PostEnableSiteManage.Instance.HouseNo;
            }

            SetHouseAreaSize();

            // label2 is set here before SetDayPrice, which may move it into the usable-area slot.
            label2.Text = "出租面积：";

            SetDayPrice();
        }

        private void SetOtherTypeDisplay()
        {
        }

        /// <summary>
        /// 取出额外的房源信息
        /// </summary>
        private void GetDataExpandInfo()
        {
            // The branch is chosen by CurrentData.SubType rather than the combo, so SubType must
            // already be set; only villa, shop and office copy anything, and every other subtype
            // leaves CurrentData unchanged.
            VillaData vd;
            if (CurrentData.SubType == HouseDataSubType.别墅)
            {
                vd = CurrentData.VillaData;
                vd.BuildeType = this.cbVillaBuildingType.Text;
                vd.RoomType = this.cbVillaStructure.Text;
                CurrentData.HouseOri = this.cboHouseOri.Text;
                vd.GardenSize = txtVillaGarden.FloatValue;
                // The basement size is kept only when rbVilla_baseArea1 is checked; otherwise 0 is
                // stored, so text left in the box is ignored.
                if (rbVilla_baseArea1.Checked)
                {
                    vd.BasementSize = txtVillaBaseArea.FloatValue;
                }
                else
                {
                    vd.BasementSize = 0;
                }
                /////// 车位 //////////
                vd.CarStoreCount = txtVillaNumber.Value;
                CurrentData.Jzjg = this.cbVillaJzjg.Text;
                vd.CarParkingPlace = txtVillaCarCount.Value;
                
                CurrentData.FitmentType = cbVillaFitment.Text;
                // SetListValue replaces the villa's facility list with the captions of the checked
                // boxes.
                SetListValue(vd.HaveList, rbVillaHaveList);
            }
            #region 商铺
            else if (CurrentData.SubType == HouseDataSubType.商铺)
            {
                

                // The shop's minimum rent time and rent-free months are stored in
                // CurrentData.School and CurrentData.MiddleSchool; the office branch writes its
                // own values into the same two fields.
                CurrentData.School = ((TextBox)txtShopRentMinTime).Text;
                CurrentData.MiddleSchool = ((TextBox)txtShopRentFreeMonth).Text;

                ShopData sp = CurrentData.ShopData;
                sp.Type = cbShopBuildType.Text;
                sp.ShopType = cbShopType.Text; 
                CurrentData.PropFee = txtShopSrvFee.FloatValue;
                CurrentData.PropCompany = txtShopSrvCompany.Text;
                CurrentData.FitmentType = cbShopFitment.Text;
                // Selection index 0 of the split combo means the space can be divided.
                CurrentData.IsDivisi = cbShopIsSplit.SelectedIndex == 0;
                // 基础设施
                SetListValue(sp.BaseService, rbShopHaveList);
                SetListValue(sp.AimOperastion, rbShopAimOperastion);
                sp.TransferPrcie = txtTransferPrice.FloatValue;
                sp.Hitsory = txtShopHistory.Text;
                // Restrict is a bit set that is reset first: restaurant adds 1 and sewer adds 2,
                // so both checked gives 3.
                sp.Restrict = 0;
                sp.Restrict += chkShopRestaurant.Checked ? 1 : 0;
                sp.Restrict += chkShopSewer.Checked ? 2 : 0;
                sp.RestrictOther = txtShopOther.Text;
                // If none of the three state radios is checked, State keeps whatever value it
                // already had.
                if (rbShopNew.Checked)
                {
                    sp.State = "新铺";
                }
                else if (rbShopEmpty.Checked)
                {
                    sp.State = "空铺";
                }
                else if (rbShopRuning.Checked)
                {
                    sp.State = "营业中";
                }

                sp.Width = txtShopWidth.FloatValue;
                sp.Height = txtShopHeight.FloatValue;
                sp.Deep = txtShopDeep.FloatValue;
                sp.RentalIncome = txtRentalIncome.FloatValue;
                sp.ShopIndustry = cbShopIndustry.Text;
                sp.ShopIndustry1 = cbShopIndustry1.Text;
            }
            #endregion
            ////// 写字楼  
            else if (CurrentData.SubType == HouseDataSubType.写字楼)
            {
                // The same School and MiddleSchool fields used by the shop branch receive the
                // office rent time and rent-free months.
                CurrentData.School = ((TextBox)txtOfficeRentTime).Text;
                CurrentData.MiddleSchool = ((TextBox)txtOfficeRentFreeMonth).Text;


                OfficeData sp = CurrentData.OfficeData;
                CurrentData.IsDivisi = cbOfficeIsSplit.SelectedIndex == 0;

                CurrentData.PropFee = txtOffceSrvFee.FloatValue;
                CurrentData.PropCompany = txtOfficeSrvCompany.Text;
                sp.Type = cbOfficeType.Text;
                CurrentData.FitmentType = cbOfficeFitment.Text;
                sp.PropertyGrade = cbOfficeLevel.Text;

                SetListValue(sp.BaseService, rbOfficeHaveList);
            }
        }
        private void SetListValue(List<string> list, List<CheckBox> cbList)
        {
            // The list is cleared first so boxes that were unchecked since the last call drop out;
            // the added items follow the order of cbList.
            list.Clear();
            foreach (CheckBox cb in cbList)
            {
                if (cb.Checked)
                {
                    list.Add(cb.Text);
                }
            }
        }

        private void cbHaveAll_CheckedChanged(object sender, EventArgs e)
        {
            SetHaveList(rbHaveList, cbRentSelAll);
        }
        private void SetHaveList(List<CheckBox> list,CheckBox select)
        {
            // Each box takes the state of the select-all box; setting Checked raises that box's
            // own CheckedChanged whenever its state actually changes.
            foreach (CheckBox cb in list)
            {
                cb.Checked = select.Checked;
            }
            // The select-all caption flips between "invert" and "select all" to match its current
            // state.
            if (select.Checked)
            {
                select.Text = "反选";
            }
            else
            {
                select.Text = "全选";
            }
        }

        /// <summary>
        /// 模板选择
        /// </summary>
        /// <param name="s"></param>
        public void SelectTemplateHandler(string s, FormTemplate.TemplateType tt)
        {
            // Title templates fill the title box; any other template type reloads the HTML editor
            // and goes into the content.
            if (tt == FormTemplate.TemplateType.Title || tt == FormTemplate.TemplateType.ExpandTitle)
            {
                txtProName.Text = s;
            }
            else
            {
                ReloadHtmlEditor();
                // In edit mode the HTML template is reduced to its inner text through HouseHelper
                // before it is inserted.
                if (PostEnableSiteManage.Instance.EditModel)
                {
                    s = HouseHelper.Instance.GetInnerText(s);
                }
                // Two fixed substrings are removed from the text before SetContent.
                SetContent(s.Replace("链家地产", "").Replace("meldatia", ""));
            }
        }

        /// <summary>
        /// 标题帮助
        /// </summary>
        private void But_TitleHelper_Click(object sender, EventArgs e)
        {
            // Only the first four property types support title templates, and CheckBaseForm must
            // pass before the dialog opens.
            if (cbHouseType.SelectedIndex < 4)
            {
                if (CheckBaseForm())
                {
                    // Sale records use the Title template type and all others use ExpandTitle;
                    // SelectTemplateHandler receives the chosen text while the modal dialog is
                    // open.
                    using (TemplateForm form = new TemplateForm(CurrentData, CurrentData.DataType == HouseDataType.出售 ? FormTemplate.TemplateType.Title : FormTemplate.TemplateType.ExpandTitle))
                    {
                        form.Icon = this.Icon;
                        form.Text = "帮我写标题";
                        form.SelectHandler = SelectTemplateHandler;
                        form.ShowDialog();
                    }
                }
            }
            else
            {
                ShowError("该分类暂不支持此功能", But_TitleHelper);
            }
        }

        /// <summary>
        /// 内容帮助
        /// </summary>
        private void But_ContentHelper_Click(object sender, EventArgs e)
        {

            // Content help follows the same rules as title help: first four types only,
            // CheckBaseForm must pass, and sale picks Content while other records pick
            // ExpandContent.
            if (cbHouseType.SelectedIndex<4)
            {

                if (CheckBaseForm())
                {
                    using (TemplateForm form = new TemplateForm(CurrentData, CurrentData.DataType == HouseDataType.出售 ? FormTemplate.TemplateType.Content : FormTemplate.TemplateType.ExpandContent))
                    {
                        form.Icon = this.Icon;
                        form.Text = "帮我写内容";
                        form.SelectHandler = SelectTemplateHandler;
                        form.ShowDialog();
                    }
                }
            }
            else
            {
                ShowError("该分类暂不支持此功能", But_ContentHelper);
            }
        }

        /// <summary>
        /// 在线作图链接
        /// </summary>
        private void lbOnlineDraw_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the online drawing page under the configured server host.
            HouseGlobal.OpenUrl(StringResource.ServerHost + "draw/index.aspx");
        }

        // 根据输入的建筑面积文本改变后 填写实际面积
        private void txtbuildArea_TextChanged(object sender, EventArgs e)
        {
            float result = 0f;
            // Text that does not parse as a float leaves the usable area unchanged, but the tax
            // tiers below still run on FloatValue.
            if (float.TryParse(this.txtbuildArea.Text.Trim(), out result))
            {
                // Usable area is filled only for sale or for rent that is not single-room, and
                // never for type index 8.
                if (this.rbDataTypeRent.Checked == false||rbRentModeSingle.Checked==false)
                {
                if (cbHouseType.SelectedIndex != 8)
                    {
                        // Usable area is derived as building area minus 10, e.g. 95 gives 85.
                        txtUseArea.Text = (result - 10).ToString();
                    }
                }
            }
            #region 契税
            // The business-tax fields are hidden first and shown again only in the top area tier.
            txtSellCess.Visible = false;
            txtSellCessUnit.Visible = false;
            lbSellCess.Visible = false;
            // The two deed-tax rates are tiered by building area: below 90 gives 1 and 3; below
            // builderSize gives 1.5 and 3, e.g. area 100 when builderSize is larger than 100;
            // anything else gives 4 and 4.
            if (this.txtbuildArea.FloatValue < 90)
            {
                txtBargainRate1.Text = "1";
                txtBargainRate2.Text = "3";
            }
            else if (this.txtbuildArea.FloatValue < builderSize)
            {
                txtBargainRate1.Text = "1.5";
                txtBargainRate2.Text = "3";
            }
            else
            {
                txtBargainRate1.Text="4";
                txtBargainRate2.Text = "4";
                txtSellCess.Visible = true;
                txtSellCessUnit.Visible = true;
                lbSellCess.Visible = true;
            }
            #endregion
            // The per-day rent depends on the area, so it is recomputed after every area change.
            ReSetDayPrice();
        }

        private void lbOpenPicFolder_LinkClicked(object sender, EventArgs e)
        {
            // The picture folder is DBKey.Default.ImagePath plus the record id, so it is opened
            // only for a saved record whose folder exists.
            if (CurrentData != null && CurrentData.DbId > 0)
            {
                var path = System.IO.Path.Combine(DBKey.Default.ImagePath, CurrentData.DbId.ToString());
                if (System.IO.Directory.Exists(path))
                {
                    System.Diagnostics.Process.Start(path);
                }
            }
        }

        private void rbRentModeAll_Click(object sender, EventArgs e)
        {
            // This handler is shared by both rent-mode radios; share type and share limit are
            // enabled only when the clicked radio is the single-room one.
            var rb = sender as RadioButton;
            cbShareType.Enabled = rb == this.rbRentModeSingle;
            cbShareLimit.Enabled = cbShareType.Enabled;
            SetSplitRentLabel();
        }

        /// <summary>
        /// Enables the rent facility boxes and shows or hides the rent-mode and sharing controls
        /// together.
        /// </summary>
        private void SetOtherRentView(bool isEnbaled)
        {
            foreach (var item in rbHaveList)
            {
                item.Enabled = isEnbaled;
            }
            rbRentModeAll.Visible = isEnbaled;
            rbRentModeSingle.Visible = isEnbaled;
            label45.Visible = isEnbaled;
            label47.Visible = isEnbaled;
            cbShareLimit.Visible = isEnbaled;
            label44.Visible = isEnbaled;
            cbShareType.Visible = isEnbaled;
        }

        private void cbHouseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            But_TitleHelper.Visible = true;
            But_ContentHelper.Visible = true;
            // pageAry is indexed by combo selection 0–3: the matching page is inserted at the
            // front if missing and the other three are removed, so indexes 4 and above leave none
            // of these pages.
            TabPage[] pageAry = new TabPage[] { tabPage6, tabPage3, tabPage4, tabPage5 };
            for (int i = 0; i < pageAry.Length; i++)
            {
                if(i==cbHouseType.SelectedIndex)
                {
                    if (!tabControl1.TabPages.Contains(pageAry[i]))
                    {
                        tabControl1.TabPages.Insert(0,pageAry[i]);
                    }
                }
                else
                {
                    tabControl1.TabPages.Remove(pageAry[i]);
                }
            }
            if (cbHouseType.SelectedIndex < 3 && rbDataTypeSell.Checked)
            {
                this.cbNewHouse.Visible = true;
            }
            else
            {
                cbNewHouse.Visible = false;
            }
            // tabPage12 is the shared page for indexes 4 and above; oldIndex is the previous
            // selection, and the page is added or removed only when the selection crosses between
            // below 4 and 4 or more.
            if (oldIndex < 4)
            {
                tabControl1.TabPages.Remove(tabPage12);
                if (cbHouseType.SelectedIndex >= 4)
                {
                    tabControl1.TabPages.Insert(0,tabPage12);
                }
            }
            else
            {
                if (cbHouseType.SelectedIndex < 4)
                {
                    tabControl1.TabPages.Remove(tabPage12);
                }
                else
                {
                    if (!tabControl1.TabPages.Contains(tabPage12))
                    {
                        tabControl1.TabPages.Insert(0, tabPage12);
                    }
                }
            }
            // Selecting the first tab makes SelectedTab point at the page just inserted at
            // position 0, which the branches below test.
            tabControl1.SelectedIndex = 0;
            // oldIndex is updated only after the tabPage12 decision, which needs the previous
            // value.
            oldIndex = cbHouseType.SelectedIndex;
            // Factory and warehouse fields are hidden first and shown again only for their own
            // index.
            SetFactoryVisible(false);
            SetStoreVisible(false);
            // Indexes 4–7 give the shared page its caption and choose the extra fields: 4 factory,
            // 5 warehouse, 6 land, 7 parking.
            if (cbHouseType.SelectedIndex == 4)
            {
                if (tabControl1.TabPages.Contains(tabPage12))
                {
                    this.tabPage12.Text = "厂房信息";
                }
                cbCarType.Visible = false;
                lbCar.Visible = false;
                lbGround.Visible = false;
                cbGroundUseing.Visible = false;
                cbGroundPov.Visible = false;
                lbFloorType.Visible = true;
                cbFloorType.Visible = true;
                lbFloorNum.Visible = true;
                txtFloorHeight.Visible = true;
                SetFactoryVisible(true);
            }
            else if(cbHouseType.SelectedIndex == 5)
            {
                if (tabControl1.TabPages.Contains(tabPage12))
                {
                    this.tabPage12.Text = "仓库信息";
                }
                SetStoreVisible(true);
                cbCarType.Visible = false;
                lbCar.Visible = false;
                lbGround.Visible = false;
                cbGroundUseing.Visible = false;
                cbGroundPov.Visible = false;
                lbFloorType.Visible = true;
                cbFloorType.Visible = true;
                lbFloorNum.Visible = true;
                txtFloorHeight.Visible = true;
            }
            else if (cbHouseType.SelectedIndex == 6)
            {
                if (tabControl1.TabPages.Contains(tabPage12))
                {
                    this.tabPage12.Text = "土地信息";
                }
                cbCarType.Visible = false;
                lbCar.Visible = false;
                lbGround.Visible = true;
                cbGroundUseing.Visible = true;
                cbGroundPov.Visible = true;
                lbFloorType.Visible = false;
                cbFloorType.Visible = false;
                lbFloorNum.Visible = false;
                txtFloorHeight.Visible = false;
            }
            else if (cbHouseType.SelectedIndex == 7)
            {
                if (tabControl1.TabPages.Contains(tabPage12))
                {
                    this.tabPage12.Text = "车位信息";
                }
                cbCarType.Visible = true;
                lbCar.Visible = true;
                lbGround.Visible = false;
                cbGroundUseing.Visible = false;
                cbGroundPov.Visible = false;
                lbFloorType.Visible = false;
                cbFloorType.Visible = false;
                lbFloorNum.Visible = false;
                txtFloorHeight.Visible = false;
            }
            tabControl1.SelectedIndex = 0;
            string nameLabelText=null;
            // The field captions and panels follow whichever page is now first; for a new record
            // (CurrentData null) the shared text boxes are reset or filled with defaults.
            if (tabControl1.SelectedTab == tabPage4)
            {
                label105.Text = "周边客流：";
                label136.Text = "适合行业：";
                if (CurrentData == null)
                {
                    txtTaxInfo.Text = string.Empty;
                    txtXiaoqupeitao.Text = string.Empty;
                }
                nameLabelText = "商铺名称：";
                pnlHouseType.Visible = false;
                pnlFloor.Visible = true;
                pnlManager.Visible = true;
            }
            else if (tabPage12 == tabControl1.SelectedTab)
            {
                // The name caption is built from the combo item text plus "名称：".
                nameLabelText =cbHouseType.SelectedItem.ToString() + "名称：";
                pnlHouseType.Visible = false;
                pnlFloor.Visible = false;
                pnlManager.Visible = false;
            }
            else if (tabPage5 == tabControl1.SelectedTab)
            {
                label105.Text = "小区配套：";
                label136.Text = "项目优势：";
                if (CurrentData == null)
                {
                    txtTaxInfo.Text = string.Empty;
                }
                nameLabelText = "写 字 楼：";
                pnlHouseType.Visible = false;
                pnlFloor.Visible = true;
                pnlManager.Visible = true;
            }
            else if (tabPage1 == tabControl1.SelectedTab)
            {
                label105.Text = "小区配套：";
                label136.Text = "税费信息：";
                if (CurrentData == null)
                {
                    txtTaxInfo.Text = HouseData.TaxInfoDef;
                    txtXiaoqupeitao.Text = HouseData.XiaoQuPeiTaoDef;
                }
                pnlManager.Visible = false;
                nameLabelText = cbHouseType.SelectedItem.ToString()+"名称：";
                // Index 8 labels both area fields as expected area; other types on this page use
                // deed area and actual area.
                if (cbHouseType.SelectedIndex == 8)
                {
                    label2.Text = "期望面积：";
                    lbUseArea.Text = "期望面积：";
                }
                else
                {
                    label2.Text = "产证面积：";
                    lbUseArea.Text = "实际面积：";
                    pnlHouseType.Visible = false;
                }
                pnlFloor.Visible = false;
                But_TitleHelper.Visible = false;
                But_ContentHelper.Visible = false;
            }
            else
            {
                pnlManager.Visible = false;
                nameLabelText = "小区名称：";
                pnlHouseType.Visible = true;
                pnlFloor.Visible = true;
            }
            label1.Text = nameLabelText;

            // Sale reuses the sale handler to refresh area labels and fee groups; rent enables the
            // rent facility and mode controls only for indexes 0–3 and 8.
            if (rbDataTypeSell.Checked)
            {
                rbDataTypeSell_CheckedChanged(rbDataTypeSell, null);
            }
            else
            {
                SetOtherRentView(cbHouseType.SelectedIndex < 4|| cbHouseType.SelectedIndex == 8);
            }
            SetDayPrice();
            // For an existing record, SubType is set from the combo index, which again relies on
            // the combo order matching the enum, and BindOtherInfo rebinds the type-specific
            // fields.
            if (CurrentData != null)
            {
                CurrentData.SubType = (HouseDataSubType)cbHouseType.SelectedIndex;
                BindOtherInfo(CurrentData);

            }
        }

        private void SetFactoryVisible(bool b)
        {
            this.lbFactory.Visible = b;
            this.lbFactoryNew.Visible = b;
            this.lbFactoryType.Visible = b;
            this.cbFactory.Visible = b;
            this.cbFactoryNew.Visible = b;
            this.cbFactoryType.Visible = b;
        }
        private void SetStoreVisible(bool b)
        {
            this.lbStoreStuct.Visible = b;
            lbStoreType.Visible = b;
            cbStoreStuct.Visible = b;
            cbStoreType.Visible = b;
        }

        private void rbVillaCar_1_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is shared by the parking radios; only rbVillaCar_1 shows the count box
            // and moves focus into it, and the other radio clears the text so the hidden box holds
            // no earlier number.
            RadioButton rb = sender as RadioButton;
            bool isVisible = false;
            if (rb == this.rbVillaCar_1)
            {
                isVisible = true;
            }
            else
            {
                this.txtVillaNumber.Text = string.Empty;
            }
            this.txtVillaNumber.Visible = isVisible;
            this.lbVillaCar.Visible = isVisible;
            if (isVisible)
            {
                this.txtVillaNumber.Select();
            }
        }

        private void cbVillaHave_All_CheckedChanged(object sender, EventArgs e)
        {
            SetHaveList(rbVillaHaveList, cbVillaHave_All);
        }

        private void cbVillaGarden_1_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for the garden: only cbVillaGarden_1 shows and focuses the size box,
            // and the other radio clears it.
            RadioButton rb = sender as RadioButton;
            bool isVisible = false;
            if (rb == this.cbVillaGarden_1)
            {
                isVisible = true;
            }
            else
            {
                this.txtVillaGarden.Text = string.Empty; 
            }
            this.txtVillaGarden.Visible = isVisible;
            this.lbVillaGarden.Visible = isVisible;
            if (isVisible)
            {
                this.txtVillaGarden.Select();
            }
        }

        private void rbVillaHaveparking_1_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for the parking count: only rbVillaHaveparking_1 shows and focuses
            // txtVillaCarCount, and the other radio clears it.
            RadioButton rb = sender as RadioButton;
            bool isVisible = false;
            if (rb == this.rbVillaHaveparking_1)
            {
                isVisible = true;
            }
            else
            {
                this.txtVillaCarCount.Text = string.Empty;
            }
            this.txtVillaCarCount.Visible = isVisible;
            this.lbVillaCarCount.Visible = isVisible;
            if (isVisible)
            {
                this.txtVillaCarCount.Select();
            }
        }

        private void txtprice_TextChanged(object sender, EventArgs e)
        {
            ReBuilderFeeInfo();
        }

        private void ReBuilderFeeInfo()
        {
            // Nothing is recomputed while _isValueChange is false.
            if (_isValueChange)
            {
                StringBuilder sb = new StringBuilder(128);
                float cj=0;
                // The transaction service fee is building area times 3, e.g. 100 gives 300.
                cj = this.txtbuildArea.FloatValue * 3;
                // Each tax is price times rate divided by 100, in 万元, e.g. price 200 at rate 1.5
                // gives 3.
                sb.AppendLine("首套房契税：" +
                    (this.txtprice.FloatValue * this.txtBargainRate1.FloatValue / 100).ToString() + "万元");
                sb.AppendLine("二套房契税：" +
                    (this.txtprice.FloatValue * this.txtBargainRate2.FloatValue / 100).ToString() + "万元");
                // Business tax appears only when the top area tier made its field visible; its
                // base is the full price when either holding-period box is checked, otherwise the
                // price difference when that field is shown.
                if (txtSellCess.Visible)
                {
                    if (cbYearTwo.Checked || cbYearFive.Checked)
                        sb.AppendLine("营业税：" + (this.txtprice.FloatValue * this.txtSellCess.FloatValue / 100).ToString() + "万元");
                    else
                    {
                        if (txtDifPrice.Visible)
                            sb.AppendLine("营业税：" + (this.txtDifPrice.FloatValue * this.txtSellCess.FloatValue / 100).ToString() + "万元");
                        else
                            sb.AppendLine("营业税：" + (this.txtprice.FloatValue * this.txtSellCess.FloatValue / 100).ToString() + "万元");
                    
                    }
                }
                // Personal tax uses the price difference when that field is visible, which
                // cbIsFull controls, and otherwise the full price.
                if (txtDifPrice.Visible)
                {
                    sb.AppendLine("个税：" + (this.txtDifPrice.FloatValue * this.txtUserCess.FloatValue / 100).ToString() + "万元");
                }
                else
                {
                    sb.AppendLine("个税：" + (this.txtprice.FloatValue * this.txtUserCess.FloatValue / 100).ToString() + "万元");
                }

                // The land fee line is added only when cbIsPrivate has made the land fee field
                // visible.
                if (txtLandCess.Visible)
                {
                    sb.AppendLine("土地出让金：" + (this.txtprice.FloatValue * this.txtLandCess.FloatValue / 100).ToString() + "万元");
                }
                sb.AppendLine("产权登记费：80，交易服务费：" + cj.ToString());
                sb.Append("\r\n*注：不管产权人和购房人家庭怎样变化（家庭唯一住房是指当前情况下家庭就这一套维一住房）");
                txtFeeInfo.Text = sb.ToString();
                ReSetDayPrice();


            }
        }

        private void ReSetDayPrice()
        {
            // isDayPriceChange is false while txtDayPrice is written and true again afterwards.
            isDayPriceChange = false;
            if (rbDataTypeRent.Checked)
            {
                // A zero area leaves the per-day price unchanged instead of dividing by zero.
                if (txtbuildArea.FloatValue > 0)
                {
                    // Daily rent per unit of area is the monthly price divided by 30 and then by
                    // the area, e.g. 3000 / 30 / 50 = 2.00 with two decimals.
                    float tt = txtprice.FloatValue / 30 / txtbuildArea.FloatValue;
                    txtDayPrice.Text = tt.ToString("F2");
                }
            }
            isDayPriceChange = true;
        }

        private void cbIsPrivate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler is shared by cbIsFull and cbIsPrivate, and the fee text is rebuilt
            // after either one changes.
            ComboBox cb = sender as ComboBox;
            bool isVisible;
            if (cb == this.cbIsFull)
            {
                // For cbIsFull, index 0 hides the price difference and sets the personal tax rate
                // to 3; any other index shows it and sets the rate to 20.
                isVisible = cb.SelectedIndex != 0;
                this.lbDifPrice.Visible = isVisible;
                this.txtDifPrice.Visible = isVisible;
                if (isVisible)
                {
                    this.txtUserCess.Text = "20";
                }
                else
                {
                    this.txtUserCess.Text = "3";
                }
            }
            else if (cb == this.cbIsPrivate)
            {
                // For cbIsPrivate, any index other than 0 shows the land fee fields that
                // ReBuilderFeeInfo checks.
                isVisible = cb.SelectedIndex != 0;
                this.lbLandCess.Visible = isVisible;
                this.txtLandCess.Visible = isVisible;
                txtLandCessUnit.Visible = isVisible;

            }
            ReBuilderFeeInfo();

        }

        private void lbSetHousePic_MouseHover(object sender, EventArgs e)
        {
            ShowError("当房源没有图片时，会使用此图片", lbSetHousePic);
        }

        private void lbSetHousePic_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the default-picture page with the current user's name (URL-encoded) and
            // password as query parameters.
            HouseGlobal.OpenUrl(StringResource.ServerHost + "user/sethousepic.aspx?username=" + HttpUtility.UrlEncode(HouseGlobal.CurrentUser.UserName)
                + "&password=" + HouseGlobal.CurrentUser.Password);
        }

        private void txtWymc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While _isValueChange is false the existing entries are kept, so the new list is
            // appended to them.
            if (_isValueChange)
            {
                txtCommonName.Text = string.Empty;
                txtCommonName.Items.Clear();
            }
            // The common-name choices come from CityManager for the selected property name; a null
            // or empty result adds nothing.
            var list = CityManager.Instance.GetCommonList(txtWymc.Text);
            if (list!=null && list.Length>0)
            {
                txtCommonName.Items.AddRange(list);
            }
        }

        private void lbWaterSetting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (WaterForm water = new WaterForm())
            {
                water.Icon = this.Icon;
                water.ShowDialog();
            }
        }

        private void cbSellSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            SetHaveList(rbSellList, cbSellSelectAll);
        }

        private void txtcommName_TextChanged(object sender, EventArgs e)
        {
            // The community name is pushed into the map page through its SetSearchValue script
            // whenever a browser instance exists.
            if (Map_WebBrowser!=null)
            {
                Map_WebBrowser.Document.InvokeScript("SetSearchValue", new object[] { txtcommName.Text });
            }

        }

        /// <summary>
        /// The sale fee group is only hidden and shown again by llFeeCount; its contents are kept.
        /// </summary>
        private void btnHideSellFee_Click(object sender, EventArgs e)
        {
            gbSellFee.Hide();
        }

        private void llFeeCount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            gbSellFee.Show();
        }

        private void btnHader_Click(object sender, EventArgs e)
        {
            ShowEditContent(true);
        }

        private void btnBottom_Click(object sender, EventArgs e)
        {
            ShowEditContent(false);
        }

        /// <summary>
        /// isTop selects the header or footer template and also sets the caption of the modal
        /// editor.
        /// </summary>
        private void ShowEditContent(bool isTop)
        {
            using (ContentTemplate et = new ContentTemplate())
            {
                et.Icon = this.Icon;
                et.Text = "内容模板设置-[" + (isTop ? "页眉" : "页脚") + "]";
                et.IsTopContent = isTop;
                et.ShowDialog();
            }
        }



        private void lbTransWater_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HouseGlobal.OpenUrl(StringResource.ServerHost + "help/water.aspx");
        }

        /// <summary>
        /// Shows the URL box filled with CurrentData.CurrentUrl and opens the same address.
        /// </summary>
        private void linkLabel_FromPageUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            txtUrl.Visible = true; 
            txtUrl.Text = CurrentData.CurrentUrl;
            HouseGlobal.OpenUrl(CurrentData.CurrentUrl);
        }
    }
}
