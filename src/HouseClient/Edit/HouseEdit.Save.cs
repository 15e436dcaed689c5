/*
 * Handles the image and save side of the house editing form: picking and preparing listing photos,
 * validating the form, copying every field into CurrentData and saving it. Selected file paths
 * pass through the shared selectFileList field into BuilderImages, which keeps each HouseImage
 * list in step with its ImageControl list; DeleteImage removes entries from both. The OK button
 * runs SetCurrentHouseDataFromForm, which calls CheckBaseForm, and CheckBaseForm fills CurrentData
 * through GetCurrentHouseData once its checks pass. SaveAndClose then applies pending rotations,
 * attaches the three image lists to CurrentData, and hands the record to the cloud helper or the
 * local database depending on the user's save mode.
 */
using HouseClient.DravoRa;
using HouseClientHelper.Common;
using HouseCommon;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using HouseClient.UI.Controls;
using System.Runtime.InteropServices;
using System.Data.SqlClient;

namespace HouseClient
{
    public partial class HouseEdit : BaseForm
    {
        #region 图片和动画

        #region 房屋图片

        /// <summary>
        /// Lets the user add up to 15 house photos. BuilderImages reads the chosen paths from
        /// selectFileList, so that field must be set before the call. Either list is created only
        /// if it is still null, so photos already on the form are kept.
        /// </summary>
        private void btnHousePhoto_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFile = new OpenFileDialog())
            {
                // OpenDialogPath is updated below from the chosen file's folder, so the next
                // dialog opens where the user last picked images.
                openFile.InitialDirectory = OpenDialogPath;
                openFile.Multiselect = true;
                openFile.Filter = "图片文件|*.bmp;*.jpg;*.jpeg;*.png;*.gif";
                openFile.FilterIndex = 0;
                openFile.RestoreDirectory = true;

                DialogResult dr = openFile.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    OpenDialogPath = Path.GetDirectoryName(openFile.FileName);
                    
                    if (_houseImageList == null)
                    {
                        _houseImageList = new List<HouseImage>();
                    }

                    if (_houseImageControl == null)
                    {
                        _houseImageControl = new List<ImageControl>();
                    }

                    selectFileList = openFile.FileNames;
                    BuilderImages(15, _houseImageList, _houseImageControl, btnHousePhoto, spHouseImage, true, HouseImageEnum.HouseImage);
                }
            }
        }

        /// <summary>
        /// Turns the files in selectFileList into HouseImage entries and ImageControls, adding no
        /// more than the slots still free under maxCount. Example: maxCount 15, 12 images already
        /// present and 5 selected gives 3 free slots, so the error is shown but the first 3 images
        /// that load are still added. When the list is already full, the error is shown and nothing
        /// is added.
        /// </summary>
        private void BuilderImages(int maxCount, List<HouseImage> houseImageList, List<ImageControl> imageControlList, Control btn, ScrollPanel sp, bool isShowTitle, HouseImageEnum imgType)
        {
            // Number of free slots; BuilderImages later reuses this variable to hold the number of
            // images it actually adds.
            int timageCount = maxCount - houseImageList.Count;
            if (timageCount == 0 || houseImageList.Count + selectFileList.Length > maxCount)
            {
                ShowError("最多选择 " + maxCount + " 张图片", btn);
            }

            if (timageCount == 0)
            {
                return;
            }

            List<HouseImage> imgList = new List<HouseImage>(selectFileList.Length);
            int k = 0;
            // A single HttpClient is created for the batch, and each upload below runs on its own
            // clone of it.
            HttpClient hc = new HttpClient();
            foreach (string f in selectFileList)
            {
                try
                {
                    // Files the image helper cannot open come back as null and go through the
                    // server round trip below instead of being skipped.
                    Image img = ImageDeal.GetImageFromFile(f);
                    if (img == null)
                    {
                        #region 处理图片
                        byte[] fileBytes = File.ReadAllBytes(f);
                        // Only files under 300000 bytes are sent. The server is picked from
                        // ServerIps with ServerId - 1, so ServerId counts from 1. A non-empty
                        // reply overwrites the local file and is loaded again; an empty reply
                        // leaves img null and the file is skipped.
                        if (fileBytes.Length < 300000)
                        {
                            var hcClient = hc.Clone();

                            string srvIp = HouseGlobal.ServerIps[HouseGlobal.CurrentUser.ServerId - 1];
                            byte[] dataBack = hcClient.UploadData(srvIp + "/handler/ImageFilter.ashx", fileBytes);
                            if (dataBack != null && dataBack.Length > 0)
                            {
                                File.WriteAllBytes(f, dataBack);
                                img = ImageDeal.GetImageFromFile(f);
                            }

                        }
                        #endregion
                    }

                    if (img != null)
                    {
			            // Images wider than 2400 or taller than 2000 pixels are scaled down into
			            // the temp folder under a new GUID name at quality 80, and the HouseImage
			            // then points at that copy. The file the user picked is left as it was.
			            int maxWidth = 2400;
                        int maxHeight = 2000;

                        var houseImage = new HouseImage();
                        houseImage.LocalImage = f;
                        houseImage.ImageType = imgType;

                        if (img.Width > maxWidth || img.Height > maxHeight)
                        {
                            string oldTemp = Path.Combine(CityManager.CurrentPath, "temp");
                            string newFile = Path.Combine(oldTemp, Guid.NewGuid().ToString("N"));
                            Image newImage = ImageDeal.ScaleCutEx(img, maxWidth, maxHeight);
                            ImageDeal.SaveQuality(newImage, newFile, 80);
                            newImage.Dispose();
                            houseImage.LocalImage = newFile;
                        }

                        imgList.Add(houseImage);
                        // k counts only images that loaded, so unreadable files do not use up a
                        // free slot.
                        k += 1;
                        if (k >= timageCount)
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception on one file is logged and the loop moves on, so one bad file
                    // does not stop the others from being added.
                    LogManager.Error("HouseAddImage", ex);
                }
            }

            // Limits the count to the images actually prepared, in case fewer files loaded than
            // there were free slots.
            timageCount = imgList.Count >= timageCount ? timageCount : imgList.Count;
            int preImage = houseImageList.Count;
            // i is the position in the whole strip and j is the index into the new images. Each
            // control is placed at i * (width + 10) minus the current scroll offset. Example:
            // width 100, i = 2, scroll 0 gives Left = 220.
            for (int i = preImage; i < timageCount + preImage; i++)
            {
                int j = i - preImage;
                ImageControl imgc = new ImageControl(isShowTitle, sp, imgList[j], CurrentData, this);
                imgc.PicPath = imgList[j].LocalImage;
                imgc.Left = i * (imgc.Width + 10) - sp.HorizontalScroll.Value;
                imgc.Tag = imgList[j];
                imgc.Edit = this;
                imgc.Height = imgc.CurHeight;
                // Each control routes its delete action to DeleteImage, which finds the owning
                // list again through this control's reference.
                imgc.DeleteEvent = DeleteImage;
                imageControlList.Add(imgc);
                houseImageList.Add(imgList[j]);
            }
        }

        /// <summary>
        /// Finds which of the three image strips (house, area, house type) owns the control. It
        /// removes the control from its panel and control list, and its HouseImage from the
        /// matching form list and from CurrentData. The control is then disposed and the rest of
        /// that strip is laid out again. If no list holds the control, it is only disposed and
        /// nothing is laid out again.
        /// </summary>
        private void DeleteImage(object sender, EventArgs e)
        {
            ImageControl imgc = sender as ImageControl;
            List<ImageControl> conList = null;
            // The HouseImage is taken from Tag, which BuilderImages set to the same object stored
            // in the image list, so Remove finds it by reference.
            HouseImage himg = imgc.Tag as HouseImage;
            if (_houseImageControl != null && _houseImageControl.IndexOf(imgc) > -1)
            {
                spHouseImage.Controls.Remove(imgc);
                _houseImageControl.Remove(imgc);
                conList = _houseImageControl;

                _houseImageList.Remove(himg);
                if (CurrentData != null)
                {
                    CurrentData.Images.Remove(himg);
                }
            }
            else if(_houseAreaImageControl != null && _houseAreaImageControl.IndexOf(imgc) > -1)
            {
                spAraHouseType.Controls.Remove(imgc);
                _houseAreaImageControl.Remove(imgc);
                conList = _houseAreaImageControl;

                _houseAreaImageList.Remove(himg);
                if (CurrentData != null)
                {
                    CurrentData.AreaImages.Remove(himg);
                }
            }
            else if (_houseTypeImageControl != null && _houseTypeImageControl.IndexOf(imgc) > -1)
            {
                spHouseTypImage.Controls.Remove(imgc);
                _houseTypeImageControl.Remove(imgc);
                conList = _houseTypeImageControl;

                _houseTypeImageList.Remove(himg);
                if (CurrentData != null)
                {
                    CurrentData.HouseTypeImages.Remove(himg);
                }
            }

            imgc.Dispose();
            if (conList != null)
            {
                int i = 0;
                // Lays the remaining controls out again with the same spacing formula
                // BuilderImages uses, closing the gap left by the removed image.
                foreach (ImageControl img in conList)
                {
                    img.Left = i * (img.Width + 10) - (img.Parent as ScrollPanel).HorizontalScroll.Value;
                    i++;
                }
            }
        }
        #endregion

        #endregion

        #region 事件
        /// <summary>
        /// Checks the required base fields in a fixed order and reports only the first one that
        /// fails, then returns false. When every check passes, it also fills CurrentData through
        /// GetCurrentHouseData before returning true. Rules that depend on cbHouseType use its
        /// index: below 2 the room, hall and toilet counts are checked, and below 4 the floor,
        /// total floor and fitment fields are also required.
        /// </summary>
        private bool CheckBaseForm()
        {
            Control[] ctrls = new Control[] { txtWymc, txtCommonName, txtcommName, txtprice, txtHouseAge, txtbuildArea, txtroomNum, txthallNum, txttoiletNum, txtProFloor, txtFloorNum, 
                cbofitmentType, cbBuildType, cboPrivilege, 
                cboJyxz,
                cbShopBuildType,txtShopSrvFee, cbOfficeType, cbOfficeLevel, txtOffceSrvFee
            };

            //房龄必须为1940-本年，如1940-2016
            int houseAge = 0;
            // A non-numeric age parses to 0, which then fails the 1940 lower bound below.
            int.TryParse(txtHouseAge.Text, out houseAge);


            // Clears any background colour left from an earlier run before the checks start again.
            foreach (var ctrl in ctrls)
            {
                ctrl.BackColor = Color.White;
            }

            if (string.IsNullOrEmpty(txtWymc.Text))
            {
                ShowErrorEx("行政区域必须填", txtWymc);
            }
            else if (string.IsNullOrEmpty(txtCommonName.Text))
            {
                ShowErrorEx("地段必须填", txtCommonName);
            }
            else if (string.IsNullOrEmpty(txtcommName.Text.ToString().Trim()))
            {
                ShowErrorEx("小区名称必填", txtcommName);
            }
            else if (txtprice.FloatValue < 1)
            {
                ShowErrorEx(label7.Text.Substring(0, label7.Text.Length - 1) + "必须大于0", txtprice);
            }
            else if (houseAge < 1940 || (!cbNewHouse.Checked && houseAge > HouseGlobal.SrvDateTime.Year))
            {
                ShowErrorEx("房龄必须为 1940 - 本年 之间的数字", txtHouseAge);
            }
            else if (txtbuildArea.FloatValue < 1)
            {
                ShowErrorEx("产证面积必须大于0", txtbuildArea);
            }
            else if (txtroomNum.Value < 1 && cbHouseType.SelectedIndex < 2)
            {
                ShowErrorEx("户型-室必须大于0", txtroomNum);
            }
            else if (txthallNum.Value < 0 && cbHouseType.SelectedIndex < 2)
            {
                ShowErrorEx("户型-厅不能小于0", txthallNum);
            }
            else if (txttoiletNum.Value < 0 && cbHouseType.SelectedIndex < 2)
            {
                ShowErrorEx("户型-卫生间不能小于0", txttoiletNum);
            }
            else if (txtProFloor.Value == 0 && cbHouseType.SelectedIndex < 4)
            {
                ShowErrorEx("楼层必填数不能为0", txtProFloor);
            }
            else if (txtFloorNum.Value == 0 && cbHouseType.SelectedIndex < 4)
            {
                ShowErrorEx("总楼层不能为0", txtFloorNum);
            }
            else if (txtProFloor.Value > txtFloorNum.Value)
            {
                ShowErrorEx("楼层不能大于总楼层", txtProFloor);
            }
            else if (string.IsNullOrEmpty(cbofitmentType.Text.ToString().Trim()) && cbHouseType.SelectedIndex < 4)
            {
                ShowErrorEx("装修情况必填", cbofitmentType);
            }
            else if (string.IsNullOrEmpty(cbBuildType.Text.ToString().Trim()))
            {
                ShowErrorEx("房屋类型必填", cbBuildType);
            }
            else if (string.IsNullOrEmpty(cboPrivilege.Text.ToString().Trim()))
            {
                ShowErrorEx("产权说明必填", cboPrivilege);
            }
            else
            {
                // Checks that only apply once the base fields are valid. Unchecked images send the
                // user to tab 1. The shop type (index 2) or the office type and level (index 3)
                // send the user to tab 0.
                if (CurrentData != null && !CurrentData.ImageIsCheck)
                {
                    tabControl1.SelectedIndex = 1;
                    llImageCheck.Visible = true;
                    ShowErrorEx("图片需要审核", llImageCheck);
                    return false;
                }

                //检查商业用房
                if (cbHouseType.SelectedIndex == 2)
                {
                    if (cbShopBuildType.SelectedIndex < 0)
                    {
                        tabControl1.SelectedIndex = 0;
                        ShowErrorEx("商铺类型不能为空", cbShopBuildType);
                        return false;
                    }
                }
                //检查写字楼字段
                else if (cbHouseType.SelectedIndex == 3)
                {
                    if (cbOfficeType.SelectedIndex < 0)
                    {
                        tabControl1.SelectedIndex = 0;
                        ShowErrorEx("写字楼类型不能为空", cbOfficeType);
                        return false;
                    }

                    if (cbOfficeLevel.SelectedIndex < 0)
                    {
                        tabControl1.SelectedIndex = 0;
                        ShowErrorEx("写字楼级别不能为空", cbOfficeLevel);
                        return false;
                    }
                }

                GetCurrentHouseData();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies every form field into CurrentData and creates it if it is null. The result is
        /// assigned as it is, with no checks of its own, so callers run the checks first. It is
        /// safe to call more than once, because every field is assigned again on each call.
        /// </summary>
        private void GetCurrentHouseData()
        {
            #region 保存数据

            if (CurrentData == null)
            {
                CurrentData = new HouseData();
            }

            // The combo box index is cast straight to HouseDataSubType, so the order of the combo
            // items must match the enum's declared order.
            CurrentData.SubType = (HouseDataSubType)cbHouseType.SelectedIndex;

            CurrentData.AreaName = txtcommName.Text.Trim();
            CurrentData.CommName = txtCommonName.Text.Trim();
            CurrentData.Content = curContent;
            CurrentData.UserDefineCode = txtUserDefine.Text.Trim();
            CurrentData.Wymc = txtWymc.Text.Trim();

            CurrentData.Title = txtProName.Text.Trim();

            CurrentData.RDQY = txtRDQY.Text;

            CurrentData.Address = txtAddress.Text.Trim();

            // TryParse leaves 0 when the text is not a number, so a blank price, age or area is
            // stored as 0.
            float prc = 0;
            float.TryParse(txtprice.Text, out prc);
            CurrentData.Price = prc;

            int age = 0;
            int.TryParse(txtHouseAge.Text, out age);
            CurrentData.HouseAge = age;

            float ba = 0;
            float.TryParse(txtbuildArea.Text, out ba);
            CurrentData.BuildArea = ba;

            float ua = 0;
            float.TryParse(txtUseArea.Text, out ua);
            CurrentData.UseArea = ua;

            CurrentData.IsNewHouse = cbNewHouse.Checked;
            // HouseExtType is rebuilt from 0 or 2 on every call and then gets one bit per option
            // that is set. Example: deposit checked, cboPrivilegeYear index 1 and a new house
            // gives 2 | 4 | 1 = 7. Exactly one of 8, 4 or 16 is always set by the privilege year
            // combo.
            CurrentData.HouseExtType = cbIsDipost.Checked ? 2 : 0;
            if (cboPrivilegeYear.SelectedIndex == 0)
            {
                CurrentData.HouseExtType |= 8;
            }
            else if (cboPrivilegeYear.SelectedIndex == 1)
            {
                CurrentData.HouseExtType |= 4;
            }
            else
            {
                CurrentData.HouseExtType |= 16;
            }

            if (cbNotAgentFee.Checked)
            {
                CurrentData.HouseExtType |= 32;
            }

            if (CurrentData.IsNewHouse)
            {
                CurrentData.HouseExtType |= 1;
            }

            if (cbYangHouse.Checked)
            {
                CurrentData.HouseExtType |= 64;
            }

            if(cbIsOnlyHouse.SelectedIndex == 1)
            {
                CurrentData.HouseExtType |= 512;
            }

            if (cbRentUnit.SelectedIndex == 2)
            {
                CurrentData.HouseExtType |= 256;
            }

            if (cbYearFive.Checked)
            {
                CurrentData.HouseExtType |= 1024;
            }

            if (cbHeating.SelectedIndex == 1)
            {
                CurrentData.HouseExtType |= 2048;
            }
            else if (cbHeating.SelectedIndex == 2)
            {
                CurrentData.HouseExtType |= 4096;
            }

            if (isHaveVr)
            {
                CurrentData.HouseExtType |= 8192;
            }

            // A room count of 0 is stored as 1, which matters for the shop and office types where
            // CheckBaseForm allows 0 rooms.
            CurrentData.HouseType.RoomCount = (txtroomNum.Value == 0) ? 1 : txtroomNum.Value;
            CurrentData.HouseType.OfficeCount = txthallNum.Value;
            CurrentData.HouseType.ToiletCount = txttoiletNum.Value;
            CurrentData.HouseType.BalconyCount = txtBalconyNum.Value;
            CurrentData.HouseType.CookroomCount = txtCookroomNum.Value;


            CurrentData.HouseFloor.ProFloor = txtProFloor.Value;
            CurrentData.HouseFloor.FloorNum = txtFloorNum.Value;

            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^[A-Za-z0-9]+$");

            // Only codes made of letters and digits are kept. Anything else, including an empty
            // box, stores an empty string.
            if (txtHouseCode.Text.Length > 0 && regex.IsMatch(txtHouseCode.Text.Trim()))
            {
                CurrentData.HouseCode = txtHouseCode.Text;
            }
            else
            {
                CurrentData.HouseCode = string.Empty;
            }

            CurrentData.HouseOri = cboHouseOri.Text;
            CurrentData.FitmentType = cbofitmentType.Text;
            CurrentData.Privilege = cboPrivilege.Text;
            CurrentData.BuildType = cbBuildType.Text;
            CurrentData.HouseBuilderType = cboBuildType.Text;
            CurrentData.Jyxz = cboJyxz.Text;
            CurrentData.IsRent = cboIsRent.Text;
            CurrentData.JZWX = cboJZWX.Text;
            CurrentData.IsOverFiveYear = cbYearTwo.Checked;
            CurrentData.IsResidence = cbResidence.Visible && cbResidence.Checked;
            CurrentData.Jzjg = cbJzjg.Text;
            CurrentData.IsHaveKey = cbHaveKey.Checked;
            CurrentData.IsOtherAgent = cbOtherAgent.Checked;

            CurrentData.Traffic = GetTags(txtTsList);
            CurrentData.RDQY = GetTags(lbAreaTags);

            CurrentData.VideoPath = this.videoPath;
            CurrentData.QrCodePath = qrCode;

            // When a video file exists and CurrentData already has a VideoTextPath, the text "1"
            // is written to that path.
            if (!string.IsNullOrEmpty(videoPath) && File.Exists(videoPath))
            {
                if (!string.IsNullOrEmpty(CurrentData.VideoTextPath))
                {
                    File.WriteAllText(CurrentData.VideoTextPath, "1");
                }
            }

            // The amenity list is sized from rbHaveList but filled from rbSellList for sales or
            // rbHaveList for rentals. If neither data type radio button is checked, DataType keeps
            // its previous value and the list stays empty.
            List<string> houseHaveList = new List<string>(rbHaveList.Count);
            if (rbDataTypeSell.Checked)
            {
                foreach (CheckBox cb in rbSellList)
                {
                    if (cb.Checked)
                    {
                        houseHaveList.Add(cb.Text);
                    }
                }

                CurrentData.DataType = HouseDataType.Sell;
            }

            if (rbDataTypeRent.Checked)
            {
                CurrentData.DataType = HouseDataType.Rent;
                foreach (CheckBox cb in rbHaveList)
                {
                    if (cb.Checked)
                    {
                        houseHaveList.Add(cb.Text);
                    }
                }

                // A new HousePayment is created on every call. A deposit of 0 or less is stored as
                // 0, and PayNum is set only when it is positive.
                CurrentData.RentData.Payment = new HousePayment();
                if (txtDepositNum.Value > 0)
                {
                    CurrentData.RentData.Payment.DepositNum = txtDepositNum.Value;
                }
                else
                {
                    CurrentData.RentData.Payment.DepositNum = 0;
                }

                if (txtPayNum.Value > 0)
                {
                    CurrentData.RentData.Payment.PayNum = txtPayNum.Value;
                }

                CurrentData.RentData.RentType = rbRentModeAll.Checked ? RentType.All : RentType.Single;

                CurrentData.RentData.Restrict = cbShareLimit.Text;
                CurrentData.RentData.Room = cbShareType.Text;
            }
            else
            {
                // For non-rentals the commission is stored as text in RentData.Orientation, and
                // values above 3 are replaced by 0.5. Example: "5" is stored as "0.5" and "2" as
                // "2". Text that does not parse is stored as "0".
                float comm = 0;
                float.TryParse(txtCommission.Text, out comm);
                if (comm > 3)
                {
                    comm = 0.5f;
                }
                CurrentData.RentData.Orientation = comm.ToString();
            }

            CurrentData.RentData.HouseHave = houseHaveList;

            CustomerData c = CurrentData.CustomerData;
            CurrentData.CustomerData = c;
            // The Temp fields are only overwritten when the box has text, so a cleared box keeps
            // the earlier temporary value. If the phone is still empty, it falls back to
            // CustomerTelImgUrl.
            if (!string.IsNullOrEmpty(txtCustomer.Text))
            {
                CurrentData.TempCustomerName = txtCustomer.Text;
            }
            c.Customer = txtCustomer.Text;
            c.CustomerTel = txtCustomerTel.Text;
            c.BuildingNo = txtBuildingNo.Text.Trim();
            c.HouseNo = txtHouseNo.Text.Trim();
            c.HouseUnit = txtUnit.Text.Trim();

            //机主信息临时保存
            if (!string.IsNullOrEmpty(txtCustomerTel.Text))
            {
                CurrentData.TempCustomerTel = txtCustomerTel.Text;
            }

            if (string.IsNullOrEmpty(CurrentData.TempCustomerTel))
            {
                if (!string.IsNullOrEmpty(c.CustomerTelImgUrl))
                {
                    CurrentData.TempCustomerTel = c.CustomerTelImgUrl;
                }
            }

            c.CKey = txtKey.Text;
            c.HouseAddress = txtHouseAddress.Text;
            c.Remark = txtRemark.Text;


            // Reads the map position by calling the page's getXY script. Any failure, such as a
            // page that has not loaded yet, is swallowed and leaves MapInfo as it was.
            if (Map_WebBrowser != null)
            {
                try
                {
                    CurrentData.MapInfo = Map_WebBrowser.Document.InvokeScript("getXY").ToString();
                }
                catch
                {
                }
            }

            CurrentData.School = cbSchoolList.Text;
            CurrentData.MiddleSchool = cbMiddleSchool.Text;

            // Converts a rental price entered per unit into the stored price, for subtypes after
            // Other in enum order. cbRentUnit index 1 multiplies by 30 and by the building area,
            // so price 2 and area 50 give 3000. Index 2 multiplies by the area only, so 2 and 50
            // give 100.
            if (CurrentData.DataType == HouseDataType.Rent && CurrentData.SubType > HouseDataSubType.Other)
            {
                CurrentData.IsResidence = cbRentUnit.SelectedIndex == 1;
                if (CurrentData.IsResidence)
                {
                    float r = CurrentData.Price * 30 * CurrentData.BuildArea;
                    CurrentData.Price = r;
                }
                if (cbRentUnit.SelectedIndex == 2)
                {
                    float r = CurrentData.Price * CurrentData.BuildArea;
                    CurrentData.Price = r;
                }
            }

            // Suffix of deposit, payment count and auto house number flag joined with "|".
            // Example: deposit 1, pay 3 and the box checked give "|1|3|1".
            string month = "|"+txtDepositNum.Text + "|"+txtPayNum.Text + "|" + (cbAutoHushihao.Checked ? "1" : "0");
            //鉴证号（不再区分出售出租）
            if (CurrentData.SubType == HouseDataSubType.Office)
            {
                CurrentData.CheckCode = txtOfficeCheckCode.Text.Trim();
            }
            else if (CurrentData.SubType == HouseDataSubType.Shop)
            {
                CurrentData.CheckCode = txtShopCheckCode.Text.Trim();
            }
            else if (CurrentData.SubType == HouseDataSubType.Other)
            {
                CurrentData.CheckCode = txtVillaCheckCode.Text.Trim();
                // For villas CheckCompany becomes company|commission|unit plus the suffix.
                // Example: "A", "1", "B" with the suffix above give "A|1|B|1|3|1". The default
                // branch leaves the company part empty, giving "|1|B|1|3|1". Office and shop
                // records keep their existing CheckCompany.
                CurrentData.CheckCompany = txtVillaCheckCompany.Text.Trim() + "|" + txtVillaCommission.Text.Trim() + "|" + cbVillaCommission.Text + month;
                CurrentData.RentData.YjhTitle = txtVillaYjhTitle.Text.Trim();
            }
            else
            {
                CurrentData.CheckCode = txtCheckCode.Text.Trim();
                CurrentData.CheckCompany = "|" + txtRentCommission.Text.Trim() + "|" + cbRentCommission.Text+ month;
                CurrentData.RentData.YjhTitle = txtYjhTitle.Text.Trim();
            }


            //计税差额
            CurrentData.TaxInfo = txtTaxInfo.Text;

            //扩展信息
            GetDataExpandInfo();

            //服务介绍
            CurrentData.FuWuJieShao = txtFuwujieshao.Text;
            //小区配套
            CurrentData.XiaoQuPeiTao = txtXiaoqupeitao.Text;
            //业主性情
            CurrentData.YeZhuXingTai = txtYezhuxintai.Text;
            //单元信息
            if (CurrentData.UintInfo == null)
            {
                CurrentData.UintInfo = new HouseUint();
            }
            // UintInfo is linked to the record's DbId and the current user on every call, so the
            // unit data always follows the latest IDs.
            CurrentData.UintInfo.HouseId = CurrentData.DbId;
            CurrentData.UintInfo.UserId = HouseGlobal.CurrentUser.UserId;

            if (CurrentData.SubType == HouseDataSubType.Other)
            {
                CurrentData.UintInfo.BuildingValue = txtVillaBuildNo.Text;
                CurrentData.UintInfo.BuildingType = cbVillaBuildType.Text;
                CurrentData.UintInfo.Unit = txtVillaUnitNo.Text;
                CurrentData.UintInfo.UnitType = cbVillaUnitType.Text;
                CurrentData.UintInfo.Housenumber = txtVillaHouseNo.Text;
            }
            else
            {
                CurrentData.UintInfo.BuildingValue = buildingvalue.Text;
                CurrentData.UintInfo.BuildingType = buildingtype.Text;
                CurrentData.UintInfo.Unit = unit.Text;
                CurrentData.UintInfo.UnitType = unittype.Text;
                CurrentData.UintInfo.Housenumber = housenumber.Text;
            }

            // For offices and shops the Jyxz value set earlier from cboJyxz is replaced by the
            // checked fee type radio button, and rbFeeTyp_1 is used when neither of the others is
            // checked.
            if (CurrentData.SubType == HouseDataSubType.Office || CurrentData.SubType == HouseDataSubType.Shop)
            {
                if (rbFeeTyp_3.Checked)
                {
                    CurrentData.Jyxz = rbFeeTyp_3.Text;
                }
                else if (rbFeeTyp_2.Checked)
                {
                    CurrentData.Jyxz = rbFeeTyp_2.Text;
                }
                else
                {
                    CurrentData.Jyxz = rbFeeTyp_1.Text;
                }
            }

            // Both branches depend on the enum's declared order. Subtypes after Office reuse Jzjg,
            // JZWX, Privilege, PropCompany and TaxInfo for type-specific combo values, but only
            // when IsOtherHouse is true. Subtypes before Shop store the property fee and company
            // instead.
            if (CurrentData.SubType > HouseDataSubType.Office)
            {
                if (CurrentData.IsOtherHouse)
                {
                    CurrentData.HouseBuilderType = txtTransferP.Text;
                    if (CurrentData.SubType == HouseDataSubType.Factory || CurrentData.SubType == HouseDataSubType.Storage)
                    {
                        CurrentData.Jzjg = cbFloorType.Text;
                        CurrentData.JZWX = txtFloorHeight.Text;
                        if (CurrentData.SubType == HouseDataSubType.Factory)
                        {
                            CurrentData.Privilege = cbFactory.Text;
                            CurrentData.PropCompany = cbFactoryNew.Text;
                            CurrentData.TaxInfo = cbFactoryType.Text;
                        }
                        else
                        {
                            CurrentData.Privilege = cbStoreStuct.Text;
                            CurrentData.PropCompany = cbStoreType.Text;
                        }
                    }
                    else if (CurrentData.SubType == HouseDataSubType.Ground)
                    {
                        CurrentData.Jzjg = cbGroundUseing.Text;
                        CurrentData.JZWX = cbGroundPov.Text;
                    }
                    else if (CurrentData.SubType == HouseDataSubType.Parking)
                    {
                        CurrentData.Jzjg = cbCarType.Text;
                    }
                }

            }
            else if (CurrentData.SubType < HouseDataSubType.Shop)
            {
                CurrentData.PropFee = txtPropFee.FloatValue;
                CurrentData.PropCompany = txtPropCompany.Text;
            }
            #endregion
        }

        /// <summary>
        /// Main check before saving. It loads the editor content, runs CheckBaseForm (which fills
        /// CurrentData when it passes), then checks the title, the description length and the photo
        /// titles. It returns true only after GetCurrentHouseData has run again with the final form
        /// state.
        /// </summary>
        private bool SetCurrentHouseDataFromForm()
        {
            GetCoutent();
            Control textEds = null;
            // The description is highlighted on whichever editor exists, with the HTML editor
            // taking precedence.
            if (htmlEditor1 != null)
            {
                textEds = htmlEditor1;
            }
            else
            {
                textEds = textEditor;
            }
            Control[] ctrls = new Control[] { txtProName, textEds };

            foreach (var ctrl in ctrls)
            {
                ctrl.BackColor = Color.White;
            }

            if (!CheckBaseForm())
            {
                return false;
            }

            //检查合租
            if (rbDataTypeRent.Checked && rbRentModeSingle.Checked && cbHouseType.SelectedIndex < 2)
            {
                if (txtUseArea.FloatValue < txtbuildArea.FloatValue)
                {
                    ShowError("合租建筑面积不能小于出租面积", txtUseArea);
                    return false;
                }
            }

            if (txtProName.Text.ToString().Trim().Length < 10)
            {
                ShowErrorEx("房源标题不能少于10个字", txtProName);
            }
            else if (string.IsNullOrEmpty(curContent))
            {
                ShowErrorEx("房源描述必填", textEds);
            }
            else if (HouseHelper.Instance.GetInnerText(curContent).Trim().Length < 20)
            {
                ShowErrorEx("房源描述不能少于20个字", textEds);
            }
            else if (_houseImageList == null || _houseImageList.Count > 0)
            {
                //检查房源图片
                if (_houseImageControl != null)
                {
                    bool isAllTitle = true;
                    foreach (ImageControl ic in _houseImageControl)
                    {
                        if (string.IsNullOrEmpty(ic.Text))
                        {
                            ShowError("请输入图片标题", ic.Combox);
                            isAllTitle = false;
                            break;
                        }
                    }

                    if (isAllTitle)
                    {
                        if (CheckImages())
                        {
                            GetCurrentHouseData();
                            return true;
                        }
                    }
                }
                else
                {
                    GetCurrentHouseData();
                    return true;
                }

            }
            else
            {
                if (rbDataTypeRent.Checked && cbHouseType.SelectedIndex > 1)
                {
                    if (cbRentUnit.SelectedIndex == -1)
                    {
                        ShowErrorEx("请选择租金单位", cbRentUnit);
                        return false;
                    }
                }

                if (CheckImages())
                {
                    GetCurrentHouseData();
                }
                else
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        private bool CheckImages()
        {
            return true;
        }

        public bool IsSave
        {
            get
            {
                return _isSave;
            }
        }

        /// <summary>
        /// For a default house sale with empty unit information, the first click only warns and
        /// returns. isShowHouseCode makes the next click go through to SaveAndClose anyway.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (SetCurrentHouseDataFromForm())
            {
                if (CurrentData.SubType == HouseDataSubType.DefaultHouse)
                {
                    if (CurrentData.DataType == HouseDataType.Sell)
                    {
                        if (CurrentData.UintInfo.IsEmpty)
                        {
                            if (!isShowHouseCode)
                            {
                                tabControl1.SelectedIndex = 0;
                                isShowHouseCode = true;
                                ShowErrorEx("请您填写真实的户室号信息", buildingvalue);
                                return;
                            }
                        }
                    }
                }

                SaveAndClose();
            }
        }

        /// <summary>
        /// Passing false disables every top-level control except pnlWaiting and shows that panel;
        /// passing true reverses this.
        /// </summary>
        private void SetControlStatus(bool vis)
        {
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl == pnlWaiting)
                {
                    ctrl.Visible = !vis;
                }
                else
                {
                    ctrl.Enabled = vis;
                }
            }
        }

        /// <summary>
        /// 图片旋转
        /// </summary>
        /// <param name="list"></param>
        private void RotateImage(List<ImageControl> list)
        {
            //图片旋转
            if (list != null && list.Count > 0)
            {
                foreach (ImageControl ic in list)
                {
                    var houseImage = ic.Tag as HouseImage;
                    if (ic.Rotate > 0 && File.Exists(houseImage.LocalImage))
                    {
                        Image img = null;
                        bool isWater = false;
                        string fileName = houseImage.LocalImage + StringResource.ImageExtName;
                        //从备份文件中查找
                        if (File.Exists(fileName))
                        {
                            img = ImageDeal.GetImageFromFile(fileName);
                            if (img != null)
                            {
                                img = HouseClientHelper.Common.HouseEditHelper.Rotate(img as Bitmap, ic.Rotate);

                                File.Delete(fileName);
                                ImageDeal.SaveQuality(img, fileName, 90);

                                if (fileName.StartsWith(CityManager.CurrentPath))
                                {
                                    //加水印替换原始文件
                                    if (PostEnableSiteManage.Instance.IsWater)
                                    {
                                        isWater = true;
                                        img = ImageDeal.GetImageFromFile(fileName);
                                        var newImg = HouseClientHelper.WaterSetting.Instance.DrawImage(img);
                                        File.Delete(houseImage.LocalImage);
                                        ImageDeal.SaveQuality(newImg, houseImage.LocalImage, 80);

                                    }
                                }
                            }
                        }

                        // Also runs when a backup exists but is not under CurrentPath or
                        // watermarking is off, so the local file is rotated even though the backup
                        // was already rotated.
                        if (!isWater)
                        {
                            //否则由原始文件直接覆盖
                            img = ImageDeal.GetImageFromFile(houseImage.LocalImage);
                            if (img != null)
                            {
                                File.Delete(fileName);
                                img = HouseClientHelper.Common.HouseEditHelper.Rotate((Bitmap)img, ic.Rotate);
                                ImageDeal.SaveQuality(img, houseImage.LocalImage, 90);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finishes a validated edit. It copies the photo titles from the controls, applies
        /// rotations to all three image strips, records the area and commission settings, and
        /// attaches the image lists to CurrentData. It then saves either through CouldHelper with
        /// NetSaveCallback, leaving the form open with controls disabled, or straight to the local
        /// database and closes the form.
        /// </summary>
        private void SaveAndClose()
        {
            _isSave = true;

            if (_houseImageControl != null)
            {
                // Titles typed into the controls are copied into their HouseImage objects here,
                // because GetCurrentHouseData does not read them.
                foreach (ImageControl ic in _houseImageControl)
                {
                    HouseImage himg = ic.Tag as HouseImage;
                    himg.Title = ic.Text;
                }
            }

            //图片旋转
            RotateImage(_houseImageControl);
            RotateImage(_houseTypeImageControl);
            RotateImage(_houseAreaImageControl);

            // Read after GetCurrentHouseData has already rebuilt CheckCompany, so it holds the
            // value just entered; it is trimmed when passed to UpdateWymc.
            string compCheck = string.Empty;
            if (CurrentData != null)
            {
                compCheck = CurrentData.CheckCompany;
            }

            //自动创建行政区域新分组
            CityManager.Instance.CheckSubArea(txtWymc.Text.Trim(), txtCommonName.Text.Trim());

            DeleteImages(_houseImageList);
            DeleteImages(_houseTypeImageList);
            DeleteImages(_houseAreaImageList);

            CurrentData.Images = _houseImageList;
            CurrentData.HouseTypeImages = _houseTypeImageList;
            CurrentData.AreaImages = _houseAreaImageList;
            CurrentData.isMorePic = false;
            CurrentData.isMorePic = CurrentData.IsMorePic;

            // For sales the commission is parsed again from the text box. A negative value falls
            // back to the site's ServiceMoney and a value above 3 becomes 0.5, while rentals pass
            // 0. Example: "-1" sends ServiceMoney and "4" sends 0.5.
            float cms = 0.0f;
            if (CurrentData.DataType == HouseDataType.Sell)
            {
                float.TryParse(txtCommission.Text, out cms);
                if (cms < 0)
                {
                    cms = PostEnableSiteManage.Instance.ServiceMoney;
                }

                if (cms > 3)
                {
                    cms = 0.5f;
                }
            }

            PostEnableSiteManage.Instance.UpdateWymc(CurrentData.Wymc, CurrentData.CommName, compCheck.Trim(), cms, cbHeating.SelectedIndex > 0);

            // In AresOff mode the form stays open with its controls disabled, and finishing is
            // left to NetSaveCallback. The other mode optionally updates the house number, saves
            // locally and closes at once.
            if (HouseGlobal.CurrentUser.SaveModel == HouseSaveMode.AresOff)
            {
                _isSave = true;
                this.SetControlStatus(false);
                CouldHelper.SaveHouseData(CurrentData, NetSaveCallback);
            }
            else
            {
                if (_isUpdateNo)
                {
                    PostEnableSiteManage.Instance.UpdateHouseNo();
                }

                HouseDbHelper.SaveHouseData(CurrentData);
                this.Close();
            }
        }
        #endregion
    }
}
