/*
 * Partial class code for the house edit form that fills its controls from a HouseData record and
 * collects some values back. HouseEdit_Load picks the data source: in cloud save mode it compares
 * the local database copy with CurrentData by UpdateTime, and either fetches a fresh copy through
 * CouldHelper or calls BaseLoadInfo. BindHouseData copies every field of a record into the form,
 * BindOtherInfo adds the villa, shop and office panels, and BindImages rebuilds the image strips.
 * The _isValueChange flag stays false while controls are filled, so handlers that check it do not
 * react to the binding. The remaining helpers select combo items and checkboxes, split and join
 * comma tag lists, and open image file dialogs that remember the last folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Gipmis.Client.Controls;
using HouseClient.DravoRa;
using HouseCommon;
using System.IO;
using HouseClient.UI.Controls;

namespace HouseClient
{
    public partial class HouseEdit : BaseForm
    {
        /// <summary>
        /// Splits a comma list into at most maxCount pieces, puts each piece in the matching text
        /// box, and checks every box in spList whose text equals a piece. Because Split is given
        /// maxCount, the last piece keeps any extra commas. For example, "a,b,c,d,e" with maxCount
        /// 4 gives "a", "b", "c" and "d,e". The piece "d,e" then matches no checkbox named "d" or
        /// "e". A null or empty tags string leaves every control unchanged.
        /// </summary>
        private void SetTags(string tags, List<TextBox> txts, int maxCount)
        {
            if (!string.IsNullOrEmpty(tags))
            {
                // The count argument caps the array length, so the loop guard i < maxCount repeats
                // that limit.
                string[] arr = tags.Split(new char[] { ',' }, maxCount);
                for (int i = 0; i < arr.Length && i < maxCount; i++)
                {
                    txts[i].Text = arr[i];
                }
                foreach (string str in arr)
                {
                    // The inner break stops at the first checkbox with the same text. A piece that
                    // matches no checkbox is skipped.
                    foreach (CheckBox cb in spList)
                    {
                        if (cb.Text == str)
                        {
                            cb.Checked = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inverse of SetTags: joins the non-empty box texts with commas and skips blanks, so "a",
        /// "", "c" gives "a,c". If every box is empty the result is the empty string.
        /// </summary>
        private string GetTags(List<TextBox> txts)
        {
            StringBuilder sbRdqy = new StringBuilder(30);
            foreach (TextBox item in txts)
            {
                if (!string.IsNullOrEmpty(item.Text))
                {
                    if (sbRdqy.Length > 0)
                        sbRdqy.Append(',');
                    sbRdqy.Append(item.Text);
                }
            }
            return sbRdqy.ToString();
        }

        /// <summary>
        /// The spec checkboxes are built first, so later binding such as SetTags can find them in
        /// spList.
        /// </summary>
        private void HouseEdit_Load(object sender, EventArgs e)
        {
            AddSpecList();
            // Only cloud-mode users with a record already saved locally (DbId > 0) go through the
            // freshness check. Every other case binds at once.
            if (HouseGlobal.CurrentUser.SaveModel == HouseSaveMode.Couldy)
            {
                if (CurrentData != null && CurrentData.DbId > 0)
                {
                    HouseData data = HouseDbHelper.GetHouseData(CurrentData.DbId);

                    // The two timestamps are compared as strings formatted with the form's format
                    // field, so any difference finer than that format counts as equal. A missing
                    // local row is treated as stale.
                    if (data == null || data.UpdateTime.ToString(format) != CurrentData.UpdateTime.ToString(format))
                    {
                        // Controls stay disabled while the network request is pending. In this
                        // branch BaseLoadInfo is not called here, and the result arrives through
                        // NetGetCallback.
                        SetControlStatus(false);
                        if (data == null)
                            data = CurrentData;
                        CouldHelper.GetHouseData(data.DbId, NetGetCallback);
                    }
                    else
                    {
                        // The local copy has the same timestamp, so it replaces CurrentData before
                        // the defaults are applied.
                        CurrentData = data;
                        BaseLoadInfo();
                    }
                }
                else
                {
                    BaseLoadInfo();
                }
            }
            else
            {
                BaseLoadInfo();
            }
        }

        

        /// <summary>
        /// Applies defaults for the data type and for a new record, shows video and image status,
        /// hooks the area-name autocomplete, and locks saving for expired cloud accounts.
        /// _isValueChange is false until the defaults are in place, then set to true before the
        /// autocomplete is wired.
        /// </summary>
        private void BaseLoadInfo()
        {
            this._isValueChange = false;
            if (this.DataType == HouseDataType.Rent)
            {
                cbAutoHushihao.Visible = true;
                if (this.CurrentData == null)
                    this.cbHouseType.SelectedIndex = PostEnableSiteManage.Instance.RentSearchType;
                // The sell handler is called directly with the sell radio button before rent is
                // checked, so its layout logic runs once before the rent option takes effect.
                rbDataTypeSell_CheckedChanged(rbDataTypeSell, EventArgs.Empty);
                rbDataTypeRent.Checked = true;
            }
            else
            {
                cbAutoHushihao.Visible = false;
                if (this.CurrentData == null)
                {
                    // A new sell record gets the saved search type and the default commission
                    // (ServiceMoney) from the site settings. Existing records keep the values that
                    // BindHouseData writes.
                    this.cbHouseType.SelectedIndex = PostEnableSiteManage.Instance.SellSearchType;
                    float v = PostEnableSiteManage.Instance.ServiceMoney;
                    this.txtCommission.Text = v.ToString();
                }
            }
            // A record without its own code gets a generated one: "ES" plus HouseNo for sell, "CS"
            // plus HouseNo otherwise. _isUpdateNo records that the number was generated.
            if (CurrentData == null || string.IsNullOrEmpty(this.CurrentData.UserDefineCode))
            {
                _isUpdateNo = true;
                if (this.DataType == HouseDataType.Sell)
                    this.txtUserDefine.Text = "ES" + PostEnableSiteManage.Instance.HouseNo;
                else
                    this.txtUserDefine.Text = "CS" + PostEnableSiteManage.Instance.HouseNo;
                if (CurrentData == null)
                {
                    // Only a brand-new record gets the last used property name and community name,
                    // and only when a property name is stored.
                    if (!string.IsNullOrEmpty(PostEnableSiteManage.Instance.Wymc))
                    {
                        this.txtWymc.Text = PostEnableSiteManage.Instance.Wymc;
                        this.txtCommonName.Text = PostEnableSiteManage.Instance.CommonName;
                    }
                }
            }      

            // Called with null arguments so the house-type layout matches the SelectedIndex set
            // above.
            cbHouseType_SelectedIndexChanged(null, null);
            this._isValueChange = true;
            if (this.CurrentData != null)
            {
                // The video counts as uploaded only if the record has a VideoGuid and the upload
                // file exists on disk.
                if (!string.IsNullOrEmpty(this.CurrentData.VideoGuid) && System.IO.File.Exists(this.CurrentData.VideoUploadPath))
                {
                    lbVideoMsg.Text = "视频状态：已上传";
                    System.IO.FileInfo file = new System.IO.FileInfo(this.CurrentData.VideoUploadPath);
                    // The size lookup runs only for files over 10000 bytes and only when a
                    // GetVideoSizeHandler was assigned. The result comes back through
                    // GetVideoSizeProc.
                    if (file.Length > 10000)
                    {
                        if (this.GetVideoSizeHandler != null)
                        {
                            this.GetVideoSizeHandler(this.CurrentData.VideoUploadPath, GetVideoSizeProc);
                        }
                    }
                }
                if (!this.CurrentData.ImageIsCheck)
                {
                    this.llImageCheck.Visible = true;
                }
            }
            txtcommName.OnSelectTextEventHandler += new AutoCompleteTextbox.SelectTextDelgate(txtcommName_OnSelectTextEventHandler);
            this.txtcommName.AutoCompleteList = HouseDbHelper.GetAreaNameList();
            // In cloud mode an account whose PostVipDate is before the server date can view but
            // not save: button3 and btnOK are disabled and both expiry labels are shown.
            if (HouseGlobal.CurrentUser.SaveModel == HouseSaveMode.Couldy && HouseGlobal.CurrentUser.PostVipDate < HouseGlobal.SrvDateTime.Date)
            {
                this.button3.Enabled = false;
                this.btnOK.Enabled = false;
                lbExpire1.Visible = true;
                lbExpire2.Visible = true;
            }
            else
            {
                this.lbExpire1.Visible = false;
                this.lbExpire2.Visible = false;
            }
        }

        /// <summary>
        /// Fills property name, community name, address and house age from the chosen area name. It
        /// does nothing while _isValueChange is false, so text set during binding does not
        /// overwrite stored values.
        /// </summary>
        void txtcommName_OnSelectTextEventHandler(string text)
        {
            if (_isValueChange)
            {
                Dictionary<string, string> propInfo = HouseDbHelper.GetHouseWymcInfo(text);
                // The indexer requires the Wymc, CommName and Address keys to be in the
                // dictionary. A missing key throws KeyNotFoundException.
                txtWymc.Text = propInfo["Wymc"];
                txtCommonName.Text = propInfo["CommName"];
                txtAddress.Text = propInfo["Address"];

                string houseAge = string.Empty;
                // HouseAge is optional. When it is absent, TryGetValue sets houseAge to null and
                // the box is cleared.
                propInfo.TryGetValue("HouseAge", out houseAge);
                txtHouseAge.Text = houseAge;
            }
        }

        /// <summary>
        /// 绑定图片
        /// </summary>
        private void BindHouseImage(List<HouseImage> list, ScrollPanel sp, List<ImageControl> imgList, bool isShowTitle)
        {
            // Clears the strip, then creates one ImageControl per image in list order. Each
            // control is placed at i * (Width + 10) pixels: with a width of 120, the left edges
            // are 0, 130 and 260. Every control is appended to imgList, with its HouseImage kept
            // in Tag and DeleteImage wired as its delete callback.
            sp.Controls.Clear();
            int i = 0;
            foreach (HouseImage image in list)
            {
                ImageControl img = new ImageControl(isShowTitle, sp, image, CurrentData,this);
                img.PicPath = image.LocalImage;
                img.Left = i * (img.Width + 10);
                img.Tag = image;
                img.Edit = this;
                img.Text = image.Title;
                img.Height = img.CurHeight;
                img.DeleteEvent = DeleteImage;
                imgList.Add(img);
                // Only the first control, and only when its image is of Common type, gets
                // SetDefaultVsiable(false).
                if (image.ImageType == HouseImageEnum.Common && i == 0)
                {
                    img.SetDefaultVsiable(false);
                }
                i++;
            }
        }
        /// <summary>
        /// Rebuilds the control list for each non-null image list, sized to that list, with titles
        /// shown only on the main house images. A null list leaves its control list and strip
        /// untouched.
        /// </summary>
        public void BindImages()
        {
            if (_houseImageList != null)
            {
                _houseImageControl = new List<ImageControl>(_houseImageList.Count);
                BindHouseImage(this._houseImageList, this.spHouseImage, _houseImageControl, true);
            }

            if (_houseTypeImageList != null)
            {
                _houseTypeImageControl = new List<ImageControl>(_houseTypeImageList.Count);
                BindHouseImage(this._houseTypeImageList, this.spHouseTypImage, _houseTypeImageControl, false);
            }

            if (_houseAreaImageList != null)
            {
                _houseAreaImageControl = new List<ImageControl>(_houseAreaImageList.Count);
                BindHouseImage(this._houseAreaImageList, this.spAraHouseType, _houseAreaImageControl, false);
            }
        }

        /// <summary>
        /// Checks every box whose text appears in list. It never unchecks a box, so boxes already
        /// checked stay checked.
        /// </summary>
        private void SelectCheckList(List<CheckBox> cbList, List<string> list)
        {
            foreach (CheckBox item in cbList)
            {
                foreach (string s in list)
                {
                    if (item.Text == s)
                    {
                        item.Checked = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The data type the record had when BindHouseData ran, before the user changes the type
        /// radio buttons.
        /// </summary>
        public HouseDataType OldDataType
        {
            get { return this._oldType; }
        }

        /// <summary>
        /// 绑定房源信息
        /// </summary>
        /// <param name="data"></param>
        public void BindHouseData(HouseData data)
        {
            // _isValueChange stays false until the fields are bound, so change handlers treat the
            // loading as something other than user edits.
            this._isValueChange = false;
            this.DataType = data.DataType;
            lbOpenPicFolder.Visible = true;
            this.btnOpenVideoDialog.Visible = true;
            this.button_OpenVideo.Visible = true;
            this.btnCheckVideo.Visible = !data.VideoIsCheck;
            if (System.IO.File.Exists(data.VideoUploadPath))
            {
                this.btnBigVideo.Visible = true;
            }
            this.isHaveVr = data.IsHaveVr;
            this._oldType = data.DataType;
            this.CurrentData = data;

            // In cloud mode the local database copy replaces the passed record only if its
            // UpdateTime matches, when formatted with format. Otherwise the passed record stays
            // current.
            if (HouseGlobal.CurrentUser.SaveModel == HouseSaveMode.Couldy)
            {
                HouseData cdata = HouseDbHelper.GetHouseData(CurrentData.DbId);
                if (cdata != null && cdata.UpdateTime.ToString(format) == CurrentData.UpdateTime.ToString(format))
                {
                    CurrentData = cdata;
                    data = cdata;
                }
            }
            if (data.VrImages.Count > 0)
            {
                this.lbCreateVr.Visible = true;
            }

            List<HouseImage> imgs = data.AllImages;
            // SubType is used directly as the combo index, so the enum values must line up with
            // the order of the combo items.
            this.cbHouseType.SelectedIndex = (int)data.SubType;
            // The sell facility list is filled from RentData.HouseHave whatever the data type.
            SelectCheckList(rbSellList, CurrentData.RentData.HouseHave);
            if (data.DataType == HouseDataType.Rent)
            {
                if (string.IsNullOrEmpty(CurrentData.UserDefineCode))
                {
                    _isUpdateNo = true;
                }
                rbDataTypeRent.Checked = true;
                cbAutoHushihao.Visible = true;

                SelectCheckList(rbHaveList, CurrentData.RentData.HouseHave);
                if (CurrentData.RentData.Payment != null)
                {
                    this.txtDepositNum.Text = CurrentData.RentData.Payment.DepositNum.ToString();
                    this.txtPayNum.Text = CurrentData.RentData.Payment.PayNum.ToString();
                }
                // RentType 0 means a single-room rent. The click handler is called by hand so the
                // rent-mode layout matches the checked radio button.
                if (CurrentData.RentData.RentType == 0)
                {
                    rbRentModeAll.Checked = false;
                    rbRentModeSingle.Checked = true;
                    rbRentModeAll_Click(rbRentModeSingle, null);
                }
                else
                {
                    rbRentModeAll_Click(rbRentModeAll, null);
                }
                this.cbShareLimit.Text = CurrentData.RentData.Restrict;
                SelectedCombox(cbShareType, CurrentData.RentData.Room);
            }
            else
            {
                // For sell records the commission is stored as text in RentData.Orientation. A
                // value above 3 becomes 0.5, and a value below 0.5, including unparsable text that
                // gives 0, falls back to ServiceMoney. For example "2.5" stays 2.5, "5" becomes
                // 0.5, and "abc" becomes ServiceMoney.
                float v = 0;
                float.TryParse(data.RentData.Orientation, out v);
                if (v > 3)
                    v = 0.5f;
                this.txtCommission.Text = v.ToString();
                if (this.txtCommission.FloatValue < 0.5)
                    this.txtCommission.Text = PostEnableSiteManage.Instance.ServiceMoney.ToString();
            }

            if (CurrentData.Images.Count > 0)
            {
                // GetRange over the whole list gives the form its own list objects, so adding or
                // removing images does not change CurrentData's lists until they are saved back.
                _houseImageList = CurrentData.Images.GetRange(0, CurrentData.Images.Count);
            }
            if (CurrentData.HouseTypeImages.Count > 0)
            {
                _houseTypeImageList = CurrentData.HouseTypeImages.GetRange(0, CurrentData.HouseTypeImages.Count);
            }
            if (CurrentData.AreaImages.Count > 0)
            {
                this._houseAreaImageList = CurrentData.AreaImages.GetRange(0, CurrentData.AreaImages.Count);
            }
            BindImages();

            this.txtcommName.Text = data.AreaName;
            this.txtProName.Text = data.Title;
            // All-heating takes priority over self-heating. When neither is set, the heating combo
            // keeps its previous selection.
            if (CurrentData.IsAllHeating)
            {
                cbHeating.SelectedIndex = 1;
            }
            else if (CurrentData.IsSelfHeating)
            {
                cbHeating.SelectedIndex = 2;
            }
            this.cbNewHouse.Checked = data.IsNewHouse;
            // Bits of HouseExtType drive checkboxes: 2 drives cbIsDipost and 32 drives
            // cbNotAgentFee. Bits 256, 4, 16 and 64 are read further down.
            this.cbIsDipost.Checked = (data.HouseExtType & 2) == 2;
            this.cbNotAgentFee.Checked = (data.HouseExtType & 32) == 32;
            this.txtHouseCode.Text = data.HouseCode;
            this.txtprice.Text = data.Price.ToString();
            // For rent subtypes after Villa that are marked residence, the price is shown as Price
            // / 30 / BuildArea. For example 3000 over an area of 100 gives 1.
            if (data.DataType == HouseDataType.Rent && data.SubType > HouseDataSubType.Villa)
            {
                if (CurrentData.IsResidence)
                {
                    float dayPrice = CurrentData.Price / 30f / CurrentData.BuildArea;
                    this.txtprice.Text = dayPrice.ToString();
                }
            }
            // The selection is cleared first so setting Text shows the stored age even when it is
            // not one of the list items.
            this.txtHouseAge.SelectedIndex = -1;
            this.txtHouseAge.Text = data.HouseAge.ToString();
            this.txtbuildArea.Text = data.BuildArea.ToString();
            this.txtAddress.Text = data.Address;
            if (data.UseArea > 0)
                this.txtUseArea.Text = data.UseArea.ToString();
            this.txtroomNum.Text = data.HouseType.RoomCount.ToString();
            this.txthallNum.Text = data.HouseType.OfficeCount.ToString();
            this.txttoiletNum.Text = data.HouseType.ToiletCount.ToString();
            if (data.HouseType.BalconyCount > 0)
                this.txtBalconyNum.Text = data.HouseType.BalconyCount.ToString();
            if (data.HouseType.CookroomCount > 0)
                this.txtCookroomNum.Text = data.HouseType.CookroomCount.ToString();
            this.txtProFloor.Text = data.HouseFloor.ProFloor.ToString();
            this.txtFloorNum.Text = data.HouseFloor.FloorNum.ToString();

            this.txtCommonName.Text = data.CommName;

            SelectedCombox(this.cboBuildType, data.HouseBuilderType);
            SelectedCombox(this.cboHouseOri, data.HouseOri);
            SelectedCombox(this.cbofitmentType, data.ShortFitmentType);
            SelectedCombox(this.cboPrivilege, data.Privilege);
            SelectedCombox(this.cbBuildType, data.BuildType);
            SelectedCombox(this.cboJyxz, data.Jyxz);
            SelectedCombox(this.cboIsRent, data.IsRent);
            SelectedCombox(this.cboJZWX, data.JZWX);
            SelectedCombox(this.txtWymc, data.Wymc);
            SelectedCombox(this.cbJzjg, data.Jzjg);
            if (!string.IsNullOrEmpty(data.HouseQrCode))
            {
                if (System.IO.File.Exists(data.QrCodeUploadPath))
                {
                    pbQrCode.Image = ImageDeal.GetImageFromFile(data.QrCodeUploadPath);
                }
            }
            this.cbResidence.Checked = data.IsResidence;
            // Unit index 1 for residence, 0 otherwise. Bit 256 below can override this with index
            // 2.
            cbRentUnit.SelectedIndex = data.IsResidence ? 1 : 0; //是否住宅
            cbIsOnlyHouse.SelectedIndex = data.IsOnlyHouse ? 1 : 0; //是否唯一

            // With bit 256 set, the price is shown per unit of area (Price / BuildArea) and the
            // unit combo moves to index 2. This replaces the daily price set above. For example
            // 2000000 over 100 gives 20000.
            if ((data.HouseExtType & 256) == 256)
            {
                float rentPrice = CurrentData.Price / CurrentData.BuildArea;
                this.txtprice.Text = rentPrice.ToString();
                cbRentUnit.SelectedIndex = 2;
            }

            if (!string.IsNullOrEmpty(data.Content))
            {
                SetContent(data.Content);
            }
            // Property fee and company go into these boxes only for subtypes ordered before Shops.
            // Shops and offices show them in their own panels through BindOtherInfo.
            if (CurrentData.SubType < HouseDataSubType.Shops)
            {
                this.txtPropFee.Text = CurrentData.PropFee.ToString();
                this.txtPropCompany.Text = CurrentData.PropCompany;
            }
            BindOtherInfo(data);
            this.txtUserDefine.Text = CurrentData.UserDefineCode;

            CustomerData cd = CurrentData.CustomerData;
            this.txtCustomer.Text = cd.Customer;
            this.txtCustomerTel.Text = cd.CustomerTel;
            this.txtKey.Text = cd.CKey;
            this.txtBuildingNo.Text = cd.BuildingNo;
            this.txtUnit.Text = cd.HouseUnit;
            this.txtHouseNo.Text = cd.HouseNo;
            this.txtHouseAddress.Text = cd.HouseAddress;
            this.txtRemark.Text = cd.Remark;
            txtYjhTitle.Text = CurrentData.RentData.YjhTitle;
            this.txtCheckCode.Text = CurrentData.CheckCode;
            // The same check code fills the general, shop, office and villa check-code boxes.
            this.txtShopCheckCode.Text = this.txtOfficeCheckCode.Text = CurrentData.CheckCode;
            // CheckCompany holds '|' separated parts: [0] the villa check company, [1] the
            // commission, and [2] its unit. For example "X|3|元" shows 3 and selects index 1 on
            // both commission combos. With fewer than three parts only [0] is used.
            string[] tsComps = CurrentData.CheckCompany.Split(new char[] { '|' });
            txtTaxInfo.Text = CurrentData.TaxInfo;
            this.txtVillaYjhTitle.Text = CurrentData.RentData.YjhTitle;
            this.txtVillaCheckCode.Text = CurrentData.CheckCode;
            this.txtVillaCheckCompany.Text = tsComps[0];
            if (tsComps.Length > 2)
            {
                this.txtRentCommission.Text = tsComps[1];
                this.txtVillaCommission.Text = tsComps[1];
                if (tsComps[2] == "元")
                {
                    cbRentCommission.SelectedIndex = 1;
                    cbVillaCommission.SelectedIndex = 1;
                }
            }

            // Customer fields fall back to the Temp values only when the stored customer data is
            // empty.
            if (string.IsNullOrEmpty(this.txtCustomer.Text))
                this.txtCustomer.Text = CurrentData.TempCustomerName;
            if (string.IsNullOrEmpty(this.txtCustomerTel.Text))
            {
                if (!string.IsNullOrEmpty(CurrentData.TempCustomerTel)
                && !CurrentData.TempCustomerTel.StartsWith("http://"))
                    this.txtCustomerTel.Text = CurrentData.TempCustomerTel;
            }
            if (CurrentData.UintInfo != null)
            {
                buildingvalue.Text = CurrentData.UintInfo.BuildingValue;
                buildingtype.Text = CurrentData.UintInfo.BuildingType;
                unit.Text = CurrentData.UintInfo.Unit;
                unittype.Text = CurrentData.UintInfo.UnitType;
                housenumber.Text = CurrentData.UintInfo.Housenumber;
                txtVillaBuildNo.Text = CurrentData.UintInfo.BuildingValue;
                cbVillaBuildType.Text = CurrentData.UintInfo.BuildingType;
                txtVillaUnitNo.Text = CurrentData.UintInfo.Unit;
                cbVillaUnitType.Text = CurrentData.UintInfo.UnitType;
                txtVillaHouseNo.Text = CurrentData.UintInfo.Housenumber;
            }
            if (string.IsNullOrEmpty(cd.CustomerTelImgUrl))
            {
                if (!string.IsNullOrEmpty(CurrentData.TempCustomerTel)
                && CurrentData.TempCustomerTel.StartsWith("http://"))
                {
                    picBox_FromPageTelUrl.Visible = true;
                    picBox_FromPageTelUrl.ImageLocation = CurrentData.TempCustomerTel;
                }
                else
                {
                    picBox_FromPageTelUrl.Visible = false;
                }


            }
            else
            {
                picBox_FromPageTelUrl.Visible = true;
                picBox_FromPageTelUrl.ImageLocation = cd.CustomerTelImgUrl;
            }
            // The link label is shown only when the record has a CurrentUrl.
            if (string.IsNullOrEmpty(CurrentData.CurrentUrl))
            {
                linkLabel_FromPageUrl.Visible = false;
            }
            else
            {
                linkLabel_FromPageUrl.Visible = true;
            }


            cbOtherAgent.Checked = CurrentData.IsOtherAgent;
            cbHaveKey.Checked = CurrentData.IsHaveKey;

            // Bit 4 selects index 1 and bit 16 index 2, with 4 winning if both are set. With
            // neither bit set, index 0 is selected.
            if ((CurrentData.HouseExtType & 4) == 4)
            {
                this.cboPrivilegeYear.SelectedIndex = 1;
            }
            else if ((CurrentData.HouseExtType & 16) == 16)
            {
                this.cboPrivilegeYear.SelectedIndex = 2;
            }
            else
            {
                this.cboPrivilegeYear.SelectedIndex = 0;
            }

            // For shops and offices, Jyxz holds one of three fee-bearing texts, each mapped to its
            // radio button. Any other value leaves all three as they were.
            if ((CurrentData.SubType == HouseDataSubType.Shops) || (CurrentData.SubType == HouseDataSubType.Office))
            {
                switch (CurrentData.Jyxz)
                {
                    case "买方承担":
                        this.rbFeeTyp_1.Checked = true;
                        break;
                    case "卖方承担":
                        this.rbFeeTyp_2.Checked = true;
                        break;
                    case "各自承担":
                        this.rbFeeTyp_3.Checked = true;
                        break;
                    default:
                        break;
                }
            }
            if ((CurrentData.HouseExtType & 64) == 64)
            {
                this.cbYangHouse.Checked = true;
            }
            // From here on _isValueChange is true, so the year checkboxes, ReBuilderFeeInfo and
            // the tag boxes below are set while change handlers are active.
            this._isValueChange = true;
            #region 5年年限
            // IsOverFiveYear false clears both year boxes, and true checks only the two-year box.
            // OverFiveYear true then checks both, whatever IsOverFiveYear was.
            if (!data.IsOverFiveYear)
            {
                this.cbYearTwo.Checked = false;
                this.cbYearFive.Checked = false;
            }
            else
            {
                this.cbYearTwo.Checked = true;
            }

            if (data.OverFiveYear)
            {
                this.cbYearTwo.Checked = true;
                this.cbYearFive.Checked = true;
            }
            #endregion
            this.ReBuilderFeeInfo();
            this.cbSchoolList.Text = data.School;
            this.cbMiddleSchool.Text = data.MiddleSchool;
            // Traffic fills up to 4 tag boxes and RDQY up to 3. Matching spec checkboxes are
            // checked as well.
            SetTags(CurrentData.Traffic, txtTsList, 4);
            SetTags(CurrentData.RDQY, lbAreaTags, 3);
            float fv = 0;
            // For other property types, general fields hold type-specific values: HouseBuilderType
            // holds the transfer price (shown only if above 0), and Jzjg, JZWX, Privilege,
            // PropCompany and TaxInfo feed the factory, storage, workshop and parking controls.
            if (CurrentData.IsOtherHouse)
            {
                fv = 0;
                float.TryParse(CurrentData.HouseBuilderType, out fv);
                if (fv > 0)
                {
                    this.txtTransferP.Text = fv.ToString();
                }
                if (CurrentData.SubType == HouseDataSubType.Factory || CurrentData.SubType == HouseDataSubType.Storage)
                {
                    this.cbFloorType.Text = CurrentData.Jzjg;
                    // The floor height is written only when JZWX parses as a number. Otherwise the
                    // box keeps its previous text.
                    if (float.TryParse(CurrentData.JZWX, out fv))
                    {
                        this.txtFloorHeight.Text = fv.ToString();
                    }
                    if (CurrentData.SubType == HouseDataSubType.Factory)
                    {
                        this.cbFactory.Text = CurrentData.Privilege;
                        this.cbFactoryNew.Text = CurrentData.PropCompany;
                        this.cbFactoryType.Text = CurrentData.TaxInfo;
                    }
                    else
                    {
                        this.cbStoreStuct.Text = CurrentData.Privilege;
                        this.cbStoreType.Text = CurrentData.PropCompany;
                    }
                }
                else if (CurrentData.SubType == HouseDataSubType.Workshop)
                {
                    cbGroundUseing.Text = CurrentData.Jzjg;
                    cbGroundPov.Text = CurrentData.JZWX;
                }
                else if (CurrentData.SubType == HouseDataSubType.ParkingL)
                {
                    cbCarType.Text = CurrentData.Jzjg;
                }
            }

            // These three texts overwrite their boxes only when they are non-empty, so any
            // existing text is kept when they are empty.
            if (!string.IsNullOrEmpty(CurrentData.XiaoQuPeiTao))
            {
                this.txtXiaoqupeitao.Text = CurrentData.XiaoQuPeiTao;
            }
            if (!string.IsNullOrEmpty(CurrentData.YeZhuXingTai))
            {
                this.txtYezhuxintai.Text = CurrentData.YeZhuXingTai;
            }
            if (!string.IsNullOrEmpty(CurrentData.FuWuJieShao))
            {
                this.txtFuwujieshao.Text = CurrentData.FuWuJieShao;
            }
            
            // A non-empty TaxValue replaces the TaxInfo text set earlier in this method.
            if (!string.IsNullOrEmpty(CurrentData.TaxValue))
            {
                this.txtTaxInfo.Text = CurrentData.TaxValue;

            }
        }

        /// <summary>
        /// Fills the panel for the current subtype: villa, shop or office. Other subtypes are not
        /// touched. The branch is chosen from CurrentData, while the villa list and some combos
        /// read from data. BindHouseData sets both to the same record before calling this.
        /// </summary>
        private void BindOtherInfo(HouseData data)
        {
            if (CurrentData.SubType == HouseDataSubType.Villa)
            {
                VillaData villaData = CurrentData.VillaData;
                if (villaData != null)
                {
                    SelectedCombox(this.cbVillaBuildingType, villaData.BuildeType);
                    SelectedCombox(this.cbVillaStructure, villaData.RoomType);

                    // The radio buttons and checkbox follow the numbers: each option is checked
                    // when its size or count is above 0. The numeric boxes always show the stored
                    // value, even when it is 0.
                    if (villaData.GardenSize > 0)
                    {
                        this.cbVillaGarden_1.Checked = true;
                    }
                    this.txtVillaBaseArea.Text = villaData.BasementSize.ToString();
                    if (villaData.BasementSize > 0)
                    {
                        this.rbVilla_baseArea1.Checked = true;
                    }
                    this.txtVillaGarden.Text = villaData.GardenSize.ToString();
                    if (villaData.CarStoreCount > 0)
                    {
                        this.rbVillaCar_1.Checked = true;
                    }
                    this.txtVillaNumber.Text = villaData.CarStoreCount.ToString();
                    if (villaData.CarParkingPlace > 0)
                    {
                        this.rbVillaHaveparking_1.Checked = true;
                    }
                    this.txtVillaCarCount.Text = villaData.CarParkingPlace.ToString();
                    SelectCheckList(rbVillaHaveList, data.VillaData.HaveList);
                }
                SelectedCombox(this.cbVillaJzjg, data.Jzjg);
                SelectedCombox(this.cbVillaforward, data.HouseOri);
                SelectedCombox(this.cbVillaFitment, data.ShortFitmentType);

            }
            else if (CurrentData.SubType == HouseDataSubType.Shops)
            {
                int rentTime = 0, rentFreeMonth = 0;
                // For shops, School holds the minimum rent term and MiddleSchool the rent-free
                // months. They are shown only as whole numbers in the ranges 1 to 99 and 1 to 11.
                // For example "12" months free is dropped.
                if (int.TryParse(CurrentData.School, out rentTime) && rentTime > 0 && rentTime < 100)
                {
                    this.txtShopRentMinTime.Text = rentTime.ToString();
                }
                if (int.TryParse(CurrentData.MiddleSchool, out rentFreeMonth) && rentFreeMonth > 0 && rentFreeMonth < 12)
                {
                    this.txtShopRentFreeMonth.Text = rentFreeMonth.ToString();
                }
                ShopData shopData = CurrentData.ShopData;
                if (shopData != null)
                {
                    SelectedCombox(this.cbShopBuildType, shopData.Type);
                    SelectedCombox(this.cbShopType, shopData.ShopType);
                    SelectCheckList(rbShopHaveList, shopData.BaseService);
                    SelectCheckList(rbShopAimOperastion, shopData.AimOperastion);
                    if (shopData.TransferPrcie > 0)
                    {
                        this.txtTransferPrice.Text = shopData.TransferPrcie.ToString();
                    }
                    this.txtShopHistory.Text = shopData.Hitsory;
                    // Restrict is stored as a number and read as ShopRestrict flags. Each checkbox
                    // reflects one flag.
                    ShopRestrict restrict = (ShopRestrict)shopData.Restrict;
                    this.chkShopRestaurant.Checked = (restrict & ShopRestrict.Restaurant) == ShopRestrict.Restaurant;
                    this.chkShopSewer.Checked = (restrict & ShopRestrict.CanDrainage) == ShopRestrict.CanDrainage;
                    this.txtShopOther.Text = shopData.RestrictOther;
                    this.txtShopDeep.Text = shopData.Deep.ToString();
                    this.txtShopHeight.Text = shopData.Height.ToString();
                    this.txtShopWidth.Text = shopData.Width.ToString();
                    // The state text picks one of three radio buttons. An unknown state leaves
                    // them unchanged.
                    if (shopData.State == "新铺")
                    {
                        rbShopNew.Checked = true;
                    }
                    else if (shopData.State == "空铺")
                    {
                        rbShopEmpty.Checked = true;
                    }
                    else if (shopData.State == "营业中")
                    {
                        rbShopRuning.Checked = true;
                    }
                    this.cbShopIndustry.Text = shopData.ShopIndustry;
                    this.cbShopIndustry1.Text = shopData.ShopIndustry1;
                    this.txtRentalIncome.Text = shopData.RentalIncome.ToString();
                }
                this.txtShopSrvFee.Text = CurrentData.PropFee.ToString();
                this.txtShopSrvCompany.Text = CurrentData.PropCompany;
                SelectedCombox(this.cbShopFitment, CurrentData.ShortFitmentType);
                // Index 0 means the unit can be split and index 1 means it cannot. The office
                // branch uses the same mapping.
                this.cbShopIsSplit.SelectedIndex = CurrentData.IsDivisi ? 0 : 1;
            }
            else if (CurrentData.SubType == HouseDataSubType.Office)
            {
                // Offices reuse School and MiddleSchool with the same ranges as shops. Their fee,
                // company, fitment and split fields are filled even when OfficeData is null.
                int rentTime = 0, rentFreeMonth = 0;
                if (int.TryParse(CurrentData.School, out rentTime) && rentTime > 0 && rentTime < 100)
                {
                    this.txtOfficeRentTime.Text = rentTime.ToString();
                }
                if (int.TryParse(CurrentData.MiddleSchool, out rentFreeMonth) && rentFreeMonth > 0 && rentFreeMonth < 12)
                {
                    this.txtOfficeRentFreeMonth.Text = rentFreeMonth.ToString();
                }
                OfficeData officeData = CurrentData.OfficeData;
               
                this.cbOfficeIsSplit.SelectedIndex = CurrentData.IsDivisi ? 0 : 1;
                this.txtOffceSrvFee.Text = CurrentData.PropFee.ToString();
                this.txtOfficeSrvCompany.Text = CurrentData.PropCompany;
                SelectedCombox(this.cbOfficeFitment, CurrentData.ShortFitmentType);
                if (officeData != null)
                {                 
                    SelectedCombox(this.cbOfficeType, officeData.Type);
                    SelectedCombox(this.cbOfficeLevel, officeData.PropertyGrade);
                    SelectCheckList(rbOfficeHaveList, officeData.BaseService);
                }                
            }
        }

        /// <summary>
        /// Only hides the OK button. Every input stays editable.
        /// </summary>
        public void SetReadonly()
        {
            this.btnOK.Visible = false;
        }

        /// <summary>
        /// Acts only on the Delete key with an item selected and a Yes answer. It removes the first
        /// selected item from the view and its HouseImage, kept in Tag, from houseImages.
        /// </summary>
        private void DeleteSelectedImage(ListView lvControl, List<HouseImage> houseImages, KeyEventArgs e)
        {
            if (lvControl.SelectedItems.Count > 0)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    if (ShowConfirm(StringDeleteImage) == DialogResult.Yes)
                    {
                        ListViewItem lvi = lvControl.SelectedItems[0];
                        HouseImage houseImage = lvi.Tag as HouseImage;
                        lvControl.Items.Remove(lvi);
                        houseImages.Remove(houseImage);
                        lvControl.SelectedItems.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Previews the first selected image and shows its local path. With no selection, the
        /// preview and path are cleared.
        /// </summary>
        private void SetPicture(System.Windows.Forms.ListView lv, System.Windows.Forms.PictureBox pb, System.Windows.Forms.TextBox txtImgPath)
        {
            if (lv.SelectedItems.Count > 0)
            {
                HouseImage houseImage = lv.SelectedItems[0].Tag as HouseImage;
                pb.Image = ImageDeal.GetImageFromFile(houseImage.LocalImage);
                txtImgPath.Text = houseImage.LocalImage;
            }
            else
            {
                txtImgPath.Clear();
                pb.Image = null;
            }
        }

        /// <summary>
        /// Selects the first item whose text matches value through CrawlHelper.EqualsString. If
        /// none matches, it tries CrawlHelper.ContainsString and takes the first hit. If that also
        /// fails, an editable DropDown combo gets value as free text, while a DropDownList combo is
        /// left unchanged. Null or empty value does nothing.
        /// </summary>
        private void SelectedCombox(ComboBox box, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                int selIndex = -1;
                int i = 0;
                Object o;
                foreach (Object obj in box.Items)
                {
                    o = obj;
                    if (CrawlHelper.EqualsString(o.ToString(), value))
                    {
                        selIndex = i;
                        break;
                    }
                    i++;
                }

                if (selIndex < 0)
                {
                    i = 0;
                    foreach (Object obj in box.Items)
                    {
                        o = obj;
                        if (CrawlHelper.ContainsString(o.ToString(), value))
                        {
                            selIndex = i;
                            break;
                        }
                        i++;
                    }
                }

                if (selIndex > -1)
                {
                    box.SelectedIndex = selIndex;
                }
                else
                {
                    if (box.DropDownStyle == ComboBoxStyle.DropDown)
                        box.Text = value;
                }

            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Gives the form a blank record when none is bound, and leaves an existing one as it is.
        /// </summary>
        private void CreateEmptyHouse()
        {
            if (this.CurrentData == null)
                this.CurrentData = new HouseData();
        }

       

        /// <summary>
        /// A file in the user folder that stores the last folder used in the image dialogs.
        /// </summary>
        public static string DialogPath
        {
            get { return Path.Combine(CityManager.UserPath, "dialog.txt"); }
        }

        /// <summary>
        /// Reads the saved folder, falling back to My Pictures when the file does not exist.
        /// Setting the property rewrites the file.
        /// </summary>
        public static string OpenDialogPath
        {
            get {
                if (File.Exists(DialogPath))
                {
                    return File.ReadAllText(DialogPath);
                }
                return Environment.GetFolderPath(Environment.SpecialFolder.MyPictures); 
            }
            set { 
                File.WriteAllText(DialogPath, value); 
            }
        }

        /// <summary>
        /// Lets the user pick several images. The chosen paths go to selectFileList and the folder
        /// of the first one is saved for next time. The house-type list and control list are
        /// created when missing, then BuilderImages is called for the HouseType strip.
        /// </summary>
        private void btnFXTview_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.InitialDirectory = OpenDialogPath;
                ofd.RestoreDirectory = true;
                ofd.Multiselect = true;
                ofd.Filter = "图片文件|*.bmp;*.jpg;*.jpeg;*.png;*.gif";
                ofd.FilterIndex = 0;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    selectFileList = ofd.FileNames;
                    // FileName is the first selected file, so the folder of that file is
                    // remembered.
                    OpenDialogPath = Path.GetDirectoryName(ofd.FileName);
                    if (_houseTypeImageList == null)
                        _houseTypeImageList = new List<HouseImage>();
                    if (_houseTypeImageControl == null)
                    {
                        _houseTypeImageControl = new List<ImageControl>();
                    }
                    BuilderImages(3, _houseTypeImageList, _houseTypeImageControl, btnFXTview, spHouseTypImage, false, HouseImageEnum.HouseType);
                }
            }
        }

        /// <summary>
        /// Same flow as the house-type button, but for the area strip and HouseImageEnum.AreaPic.
        /// Here the folder is saved before the lists are created and selectFileList is set.
        /// </summary>
        private void btnAreaPic_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.InitialDirectory = OpenDialogPath;
                ofd.Multiselect = true;
                ofd.Filter = "图片文件|*.bmp;*.jpg;*.jpeg;*.png;*.gif";
                ofd.FilterIndex = 0;
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    OpenDialogPath = Path.GetDirectoryName(ofd.FileName);
                    if (_houseAreaImageList == null)
                        _houseAreaImageList = new List<HouseImage>();
                    if (_houseAreaImageControl == null)
                    {
                        _houseAreaImageControl = new List<ImageControl>();
                    }

                    selectFileList = ofd.FileNames;
                    BuilderImages(8, _houseAreaImageList, _houseAreaImageControl, btnAreaPic, spAraHouseType, false, HouseImageEnum.AreaPic);
                }
            }
        }
    }
}
