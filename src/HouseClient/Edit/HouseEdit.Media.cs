/*
 * Media and side-feature handlers for the house editing form, all driven by button, link and tab
 * events. Picture files are edited in place on disk: small images are enlarged to at least 1400
 * pixels on the short side, and watermarks are redrawn from backup copies kept beside each file.
 * Long-running work (customer upload, video processing, slideshow building, VR images) runs off
 * the UI thread and comes back through Invoke-based callbacks that re-enable the form's controls.
 * Several handlers share the form's CurrentData, the image lists and their controls, videoPath,
 * curContent and OpenDialogPath with the rest of the partial class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using Gipmis.Client.Controls;
using HouseClient;
using HouseClient.UI.Controls;
using HouseClientHelper;
using HouseClientHelper.Common;
using HouseCommon;
using Microsoft.Win32;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace HouseClient
{
    public partial class HouseEdit : BaseForm
    {
        #region 等比压缩图片
        /// <summary>
        /// Runs the resize pass over the three picture groups (house, area, house type) in turn. It
        /// reports success without checking what each pass did.
        /// </summary>
        private void lbPicScale_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ScaleImageList(_houseImageList);
            ScaleImageList(_houseAreaImageList);
            ScaleImageList(_houseTypeImageList);
            base.ShowError("操作成功", lbPicScale);
        }

        /// <summary>
        /// Enlarges every existing picture in the list whose width or height is under 1400 pixels,
        /// and overwrites the file at quality 90. Null or empty lists and missing files are
        /// skipped. Pictures that are 1400 pixels or more on both sides are left untouched.
        /// </summary>
        private void ScaleImageList(List<HouseImage> imgs)
        {
            if (imgs != null && imgs.Count > 0)
            {
                foreach (var houseImage in imgs)
                {
                    if (File.Exists(houseImage.LocalImage))
                    {
                        var image = ImageDeal.GetImageFromFile(houseImage.LocalImage);
                        if (image != null)
                        {
                            // The short side becomes 1400 and the long side keeps the aspect
                            // ratio. For example, 1000x800 is wider than tall, so the scale is
                            // 1400/800 = 1.75 and the target is 1750x1400. A 3000x1000 picture
                            // also qualifies because its height is under 1400, giving 4200x1400. A
                            // square picture becomes 1400x1400.
                            int fixSize = 1400;
                            if (image.Width < fixSize || image.Height < fixSize)
                            {
                                int imgWidth = fixSize;
                                int imgHeight = fixSize;

                                if (image.Width > image.Height)
                                {
                                    float scale = (float)fixSize / (float)image.Height;
                                    imgWidth = (int)(image.Width * scale);
                                }
                                else if (image.Height > image.Width)
                                {
                                    float scale = (float)fixSize / (float)image.Width;
                                    imgHeight = (int)(image.Height * scale);
                                }
                                // PNG and GIF pictures are first painted onto a white bitmap of
                                // the same size, so transparent areas turn white before scaling
                                // and saving.
                                if (image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Png) || image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Gif))
                                {
                                    Bitmap bitmap = new Bitmap(image.Width, image.Height);
                                    using (Graphics g = Graphics.FromImage(bitmap))
                                    {
                                        g.Clear(System.Drawing.Color.White);
                                        g.DrawImage(image, 0, 0, image.Width, image.Height);
                                    }
                                    image = bitmap;
                                }
                                // Scales along the longer target side first, then forces the exact
                                // target size in the next step. When the targets are equal (a
                                // square), the height branch is taken.
                                if (imgWidth > imgHeight)
                                {
                                    image = ImageDeal.ScaleFixWidth(image, imgWidth);
                                }
                                else
                                {
                                    image = ImageDeal.ScaleFixHeight(image, imgHeight);
                                }
                                image = ImageDeal.Scale(image, new Size(imgWidth, imgHeight));
                                ImageDeal.SaveQuality(image, houseImage.LocalImage, 90);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds a customer record from the current house data as string codes and sends it
        /// through HouseEditHelper.UpdateCustomerInfo. The button stays disabled until the
        /// asynchronous reply arrives.
        /// </summary>
        private void btnAddHouseDb_Click(object sender, EventArgs e)
        {
            if (this.CheckBaseForm())
            {
                // Both a customer name of at least 2 characters and a phone of at least 6
                // characters are required. Otherwise only the error tip is shown.
                if (txtCustomer.Text.Length > 1 && txtCustomerTel.Text.Length > 5)
                {
                    btnAddHouseDb.Enabled = false;
                    // GetCurrentHouseData must run first so that CurrentData reflects what is on
                    // the form right now.
                    GetCurrentHouseData();
                    HouseData houseData = CurrentData;
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    string buyType = "";
                    // Parking spaces use codes 3 (sell radio checked) and 4 (otherwise); every
                    // other sub-type uses 1 and 2.
                    if (houseData.SubType == HouseDataSubType.CarGarage)
                    {
                        buyType = this.rbDataTypeSell.Checked ? "3" : "4";
                    }
                    else
                        buyType = this.rbDataTypeSell.Checked ? "1" : "2";
                    dictionary["CType"] = buyType;
                    dictionary["InfoSource"] = "到店";
                    string subTypeName = houseData.SubTypeName;
                    // Maps the sub-type name to a code from 1 to 8. Any name not listed, null
                    // included, falls to the default and becomes "1".
                    switch (subTypeName)
                    {
                        case "普通住宅":
                            subTypeName = "1";
                            break;

                        case "别墅":
                            subTypeName = "2";
                            break;

                        case "商铺":
                            subTypeName = "3";
                            break;

                        case "写字楼":
                            subTypeName = "4";
                            break;

                        case "厂房":
                            subTypeName = "5";
                            break;

                        case "仓库":
                            subTypeName = "6";
                            break;

                        case "土地":
                            subTypeName = "7";
                            break;

                        case "车位":
                            subTypeName = "8";
                            break;

                        default:
                            subTypeName = "1";
                            break;
                    }
                    dictionary["BuildType"] = subTypeName;
                    dictionary["Region"] = houseData.Wymc;
                    dictionary["Round"] = houseData.CommName;
                    dictionary["Houses"] = houseData.AreaName;
                    // Years elapsed since HouseAge: 2 or fewer gives "1", 3 to 5 gives "2", 6 to
                    // 10 gives "3", and anything older (or a negative result's complement, above
                    // 10) stays "4". For example, a HouseAge 4 years below the current year gives
                    // "2".
                    int num = DateTime.Now.Year - houseData.HouseAge;
                    string houseYear = "4";
                    if (num <= 2)
                        houseYear = "1";
                    else if (num <= 5)
                        houseYear = "2";
                    else if (num <= 10)
                        houseYear = "3";

                    dictionary["HouseYear"] = houseYear;
                    // Min and max entries get the same single value, because one house is being
                    // described rather than a range.
                    dictionary["Room_Min"] = houseData.HouseType.RoomCount.ToString();
                    dictionary["Room_Max"] = houseData.HouseType.RoomCount.ToString();
                    dictionary["Floor_Min"] = houseData.HouseFloor.ProFloor.ToString();
                    dictionary["Floor_Max"] = houseData.HouseFloor.ProFloor.ToString();
                    dictionary["Aear_Min"] = houseData.BuildArea.ToString();
                    dictionary["Aear_Max"] = houseData.BuildArea.ToString();
                    dictionary["Price_Min"] = houseData.Price.ToString();
                    dictionary["Price_Max"] = houseData.Price.ToString();
                    string typeConvert = houseData.FitmentType;
                    // Known fitment names become codes 1 to 6. There is no default, so any other
                    // value is sent as its original text.
                    switch (typeConvert)
                    {
                        case "毛坯":
                            typeConvert = "1";
                            break;

                        case "普通装修":
                            typeConvert = "2";
                            break;

                        case "中装":
                            typeConvert = "3";
                            break;

                        case "精装修":
                            typeConvert = "4";
                            break;

                        case "豪华装修":
                            typeConvert = "5";
                            break;
                        case "其它":
                            typeConvert = "6";
                            break;
                    }
                    dictionary["Fitment"] = typeConvert;

                    string houseDir = houseData.ShortHouseOri;
                    // Known orientations become codes 1 to 9. Any other combination, such as one
                    // not listed here, is sent unchanged.
                    switch (houseDir)
                    {
                        case "东":
                            houseDir = "1";
                            break;

                        case "南":
                            houseDir = "2";
                            break;

                        case "西":
                            houseDir = "3";
                            break;

                        case "北":
                            houseDir = "4";
                            break;

                        case "东西":
                            houseDir = "5";
                            break;

                        case "南北":
                            houseDir = "6";
                            break;

                        case "东南":
                            houseDir = "7";
                            break;

                        case "东北":
                            houseDir = "8";
                            break;

                        case "西南":
                            houseDir = "9";
                            break;
                    }
                    dictionary["Direct"] = houseDir;
                    dictionary["Pay"] = "";
                    // An active status ("有效") gives a 30-day limit and state "1". Any other status
                    // gives a 3-day limit and state "3".
                    dictionary["LimitDate"] = houseData.Status == "有效" ? "30" : "3";
                    dictionary["CustomerName"] = houseData.CustomerData.Customer;
                    dictionary["Sex"] = "男";
                    dictionary["Telephone"] = houseData.CustomerData.CustomerTel;
                    dictionary["UserAge"] = "";
                    dictionary["Buy"] = "";
                    dictionary["WorkPlace"] = "0";
                    dictionary["Purpose"] = "0";
                    dictionary["CustomerType"] = "2";
                    dictionary["State"] = houseData.Status == "有效" ? "1" : "3";
                    // Prefers the customer's own house address, and falls back to the house's
                    // address when that value is shorter than 3 characters.
                    dictionary["Address"] = houseData.CustomerData.HouseAddress.Length < 3 ? houseData.Address : houseData.CustomerData.HouseAddress;
                    dictionary["CustomerAsk"] = "";
                    // The remark collects a readable summary. The price unit depends on whether
                    // this is a second-hand sale (万) or a rental (/月).
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("户型:" + houseData.HouseType.ToString());
                    sb.AppendLine("面积:" + houseData.BuildArea.ToString() + "平");
                    sb.AppendLine("价格:" + houseData.Price.ToString() + (houseData.DataType == HouseDataType.Second ? "万" : "/月"));
                    sb.AppendLine("房龄:" + houseData.HouseAge);
                    sb.AppendLine("钥匙编号:" + txtKey.Text);
                    sb.AppendLine("注:" + txtRemark.Text);
                    dictionary["Remark"] = sb.ToString();
                    // These overwrite the empty placeholders set earlier for Pay, UserAge and Buy.
                    // The values sent are the ones set here.
                    dictionary["Pay"] = "3";
                    dictionary["UserAge"] = "1";
                    dictionary["Buy"] = "0";
                    // The callback may run off the UI thread, so the UI update is marshalled with
                    // Invoke. It is skipped once the form is disposed, and any exception during
                    // that hand-off is swallowed.
                    HouseClientHelper.Common.HouseEditHelper.UpdateCustomerInfo(dictionary, delegate(bool ret, string msg)
                    {
                        Action act = null;
                        try
                        {
                            if (!this.IsDisposed)
                            {
                                string text = ret ? "添加成功" : msg;
                                act = delegate()
                                    {
                                        btnAddHouseDb.Enabled = true;
                                        ShowInfo(text);
                                        BenefitGetHandler.StartThreads();
                                    };
                                this.Invoke(act);
                            }
                        }
                        catch (Exception ex)
                        {
                        }

                    });
                }
                else
                {
                    base.ShowError("客户名称和电话不能为空", btnAddHouseDb);
                }
            }
        }

        /// <summary>
        /// Builds tab content lazily on first selection: a map page for tabPage8 and an embedded
        /// follow-up panel for the follow-up tab.
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage == tabPage8)
            {
                #region 地图
                // The browser is created once per form. Later changes to the coordinates or the
                // community name are not reflected until the form is reopened.
                if (Map_WebBrowser == null)
                {
                    string path = Path.Combine(CityManager.CurrentPath, "MapInfo.html");
                    if (File.Exists(path))
                    {
                        string toFile = CityManager.UserPath + "\\MapInfo.html";
                        var str = File.ReadAllText(path, Encoding.UTF8);
                        // MapInfo is expected as "lng,lat". Anything that does not split into
                        // exactly two parts leaves both values empty in the page.
                        string coordinate = CurrentData != null ? CurrentData.MapInfo : string.Empty;
                        string lng = string.Empty;
                        string lat = string.Empty;
                        if (!string.IsNullOrEmpty(coordinate))
                        {
                            string[] arr = coordinate.Split(',');
                            if (arr.Length == 2)
                            {
                                lng = arr[0];
                                lat = arr[1];
                            }
                        }
                        // Fills the template placeholders: [0] longitude, [1] latitude, [2] the
                        // user's city, [3] the community name typed on the form.
                        str = str.Replace("[0]", lng);
                        str = str.Replace("[1]", lat);
                        str = str.Replace("[2]", HouseGlobal.CurrentUser.City);
                        str = str.Replace("[3]", txtcommName.Text);
                        // The old copy is deleted first, because the writer opens in append mode
                        // and would otherwise add to the previous page.
                        if (File.Exists(toFile)) File.Delete(toFile);
                        using(StreamWriter writer = new StreamWriter(toFile, true, Encoding.UTF8))
                        {
                            writer.Write(str);
                            writer.Close();
                        }
                        Map_WebBrowser = new WebBrowser();
                        Map_WebBrowser.Navigated += (delegate(object obj, WebBrowserNavigatedEventArgs args)
                        {
                            Map_WebBrowser.Document.Body.ScrollTop = 15;
                        });
                        Map_WebBrowser.ScriptErrorsSuppressed = true;
                        Map_WebBrowser.Navigate(toFile);
                        Map_WebBrowser.Parent = tabPage8;
                        Map_WebBrowser.Dock = DockStyle.Fill;
                    }
                } 
                #endregion
            }

            if (tabControl1.SelectedTab.Name == tabPage_HouseFollowUp.Name)
            {
                // The tab's Tag set to "isset" marks that the follow-up panel is already embedded,
                // so it is added only once.
                if (tabControl1.SelectedTab.Tag == null || tabControl1.SelectedTab.Tag.ToString() != "isset")
                {
                    // Only the follow-up form's MainPanel is reparented into the tab. The form
                    // itself is never shown.
                    var ff = new HouseFollowUpForm(CurrentData);
                    ff.MainPanel.Dock = DockStyle.Fill;
                    ff.InHouseEditFormOnLoad(this);
                    ff.ReSetHeight(tabControl1.SelectedTab.Height);
                    tabControl1.SelectedTab.Controls.Add(ff.MainPanel);
                    ff.MainPanel.Dock = DockStyle.Fill;
                    tabControl1.SelectedTab.Tag = "isset";
                }
            }
        }

        #region 全屏内容编辑
        /// <summary>
        /// Toggles the description group box between full-form size and its original bounds. The
        /// button text serves as the toggle state.
        /// </summary>
        private void btnFullSureen_Click(object sender, EventArgs e)
        {
            if (btnFullSureen.Text == "全屏编辑")
            {
                //记录老位置和老大小
                if (htmlOldLocation.IsEmpty)
                {
                    htmlOldLocation = groupBox1.Location;
                    htmlOldSize = groupBox1.Size;
                }
                groupBox1.Left = 5;
                groupBox1.Width = this.Width - 15;
                groupBox1.Height = this.Height - 60;
                btnFullSureen.Text = "返回";

            }
            else
            {
                groupBox1.Location = htmlOldLocation;
                groupBox1.Size = htmlOldSize;
                btnFullSureen.Text = "全屏编辑";
            }
        }
        #endregion

        #region 修改时给客户姓名和手机赋值
        /// <summary>
        /// Shared KeyUp handler for both customer boxes. The sender decides which temporary
        /// customer field on CurrentData is updated.
        /// </summary>
        private void txtCustomerTel_KeyUp(object sender, KeyEventArgs e)
        {
            if (sender == txtCustomer)
            {
                if (CurrentData != null)
                {
                    CurrentData.TempCustomerName = txtCustomer.Text;
                }
            }
            else if (sender == txtCustomerTel)
            {
                if (CurrentData != null)
                {
                    CurrentData.TempCustomerTel = txtCustomerTel.Text;
                }
            }
        }
        #endregion

        #region 设置水印
        /// <summary>
        /// Redraws the watermark on each listed picture from an untouched backup copy, so repeated
        /// runs do not stack watermarks. Each control's Tag is read as its HouseImage.
        /// </summary>
        protected void InnerSetWater(List<ImageControl> list)
        {
            if (list != null && list.Count > 0)
            {
                string path = Path.Combine(CityManager.CurrentPath, "temp");
                foreach (var imgControl in list)
                {
                    HouseImage houseImage = imgControl.Tag as HouseImage;
                    if (File.Exists(houseImage.LocalImage))
                    {
                        string rotateFile = string.Empty;
                        Image image = null;
                        // Saved pictures (Id above 0) keep their backup at LocalImage plus the
                        // image extension. The backup is created on first use and always read in
                        // preference to the current file.
                        if (houseImage.Id > 0)
                        {
                            string backFile = houseImage.LocalImage + StringResource.ImageExtName;
                            rotateFile = houseImage.LocalImage;
                            if (File.Exists(backFile))
                            {
                                image = ImageDeal.GetImageFromFile(backFile);
                            }
                            else
                            {
                                File.Copy(houseImage.LocalImage, backFile);
                                image = ImageDeal.GetImageFromFile(backFile);
                            }
                            rotateFile = houseImage.LocalImage;
                        }
                        if (image == null)
                        {
                            // An unsaved picture already in the temp folder gets a backup beside
                            // it, the same way a saved one does.
                            if (houseImage.LocalImage.StartsWith(path))
                            {
                                string backFile = houseImage.LocalImage + StringResource.ImageExtName;
                                if (File.Exists(backFile))
                                {
                                    image = ImageDeal.GetImageFromFile(backFile);
                                }
                                else
                                {
                                    File.Copy(houseImage.LocalImage, backFile);
                                    image = ImageDeal.GetImageFromFile(backFile);
                                }
                                rotateFile = houseImage.LocalImage;
                            }
                            else
                            {
                                // An unsaved picture outside the temp folder is moved to a new
                                // GUID-named path in temp. Its backup is copied there and
                                // LocalImage is repointed, so the user's original file is never
                                // overwritten.
                                string newFileName = Guid.NewGuid().ToString("N");
                                string newPath = Path.Combine(path, newFileName);
                                string backFile = newPath + StringResource.ImageExtName;
                                rotateFile = newPath;
                                File.Copy(houseImage.LocalImage, backFile);
                                image = ImageDeal.GetImageFromFile(houseImage.LocalImage);
                            }
                        }
                        if (image != null)
                        {
                            houseImage.LocalImage = rotateFile;
                            // Rotation is applied before the watermark, so the mark sits on the
                            // rotated picture.
                            if (imgControl.Rotate > 0)
                            {
                                image = HouseClientHelper.Common.HouseEditHelper.Rotate((Bitmap)image, imgControl.Rotate);
                            }
                            var img = WaterSetting.Instance.DrawImage(image);
                            // Deletes the current file and saves the watermarked picture to
                            // LocalImage (now equal to rotateFile) at quality 80.
                            File.Delete(rotateFile);
                            ImageDeal.SaveQuality(img, houseImage.LocalImage, 80);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Watermarks the house and house-type pictures. Area pictures are not included.
        /// </summary>
        private void btnSetWater_Click(object sender, EventArgs e)
        {
            InnerSetWater(_houseImageControl);
            InnerSetWater(_houseTypeImageControl);
        }
        #endregion
        #region 日租价格
        /// <summary>
        /// 日租价格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDayPrice_TextChanged(object sender, EventArgs e)
        {
            // Only recalculates when the day-price mode is on. The total is the daily price times
            // 30 days times the build area, so 2.5 × 30 × 100 gives "7500.00". _isValueChange is
            // cleared while the text is written and restored afterwards.
            if (isDayPriceChange)
            {
                _isValueChange = false;
                float sum = txtDayPrice.FloatValue * 30 * txtbuildArea.Value;
                txtprice.Text = sum.ToString("F2");
                _isValueChange = true;
            }
        }
        #endregion

        #region 微信图片获取
        /// <summary>
        /// Loads the picture-helper form from its executable by reflection on first use and caches
        /// it in _WeChat8, passing the current user id to its constructor. Nothing happens if the
        /// executable is absent.
        /// </summary>
        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_WeChat8 == null)
            {
                string wechatFileName = Path.Combine(CityManager.CurrentPath, "WeChatImageHelper.exe");
                if (File.Exists(wechatFileName))
                {
                    Assembly assembly = Assembly.LoadFrom(wechatFileName);
                    Type ty = assembly.GetType("WeChatImageHelper.WeChatForm2");
                    _WeChat8 = (Form)Activator.CreateInstance(ty, HouseGlobal.CurrentUser.UserId);
                }
            }
            if (_WeChat8 != null)
            {
                Type ty = _WeChat8.GetType();
                // The helper's public PictureClicked field is reset to picHandler before every
                // showing. The house-picture tab is selected so added pictures appear where the
                // user is looking.
                ty.GetField("PictureClicked").SetValue(_WeChat8, picHandler);
                tabControl1.SelectedTab = tabPage1;
                _WeChat8.ShowDialog();
            }
        }

        /// <summary>
        /// Takes the clicked PictureBox's Name as the single selected file and adds it to the first
        /// group with room. House pictures are filled up to 10, then house-type up to 3, then area
        /// up to 8; when all are full, the click does nothing.
        /// </summary>
        private void WeChatPictureClicked(object sender, EventArgs e)
        {
            selectFileList = new string[] { (sender as PictureBox).Name };
            if (_houseImageList == null) _houseImageList = new List<HouseImage>();
            if (_houseTypeImageList == null) _houseTypeImageList = new List<HouseImage>();
            if (_houseAreaImageList == null) _houseAreaImageList = new List<HouseImage>();
            if (_houseImageControl == null) _houseImageControl = new List<ImageControl>();
            if (_houseTypeImageControl == null) _houseTypeImageControl = new List<ImageControl>();
            if (_houseAreaImageControl == null) _houseAreaImageControl = new List<ImageControl>();
            if (_houseImageList.Count < 10)
                BuilderImages(10, _houseImageList, _houseImageControl, btnHousePhoto, spHouseImage, true, HouseImageEnum.HouseImage);
            else if (_houseTypeImageList.Count < 3)
                BuilderImages(3, _houseTypeImageList, _houseTypeImageControl, btnFXTview, spHouseTypImage, false, HouseImageEnum.HouseTypeImage);
            else if (_houseAreaImageList.Count < 8)
                BuilderImages(8, _houseAreaImageList, _houseAreaImageControl, btnAreaPic, spAraHouseType, false, HouseImageEnum.AreaImage);
        }
        #endregion

        #region 设置运行环境
        private void linkSetModel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any exception from the registry work is swallowed, so the link fails silently.
            CheckWindowsVersion();
        }

        private void CheckWindowsVersion()
        {
            OperatingSystem os = Environment.OSVersion;
            try
            {
                SetRunInWinXP(Application.ExecutablePath, os.Version.Minor);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes a compatibility-layer entry for this executable under AppCompatFlags\Layers. When
        /// the current-user key cannot be opened, the key is created under the local machine hive
        /// instead.
        /// </summary>
        private void SetRunInWinXP(string EXEName, int minVer)
        {
            RegistryKey Key = Registry.CurrentUser.OpenSubKey(@"SoftWare\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers", true);
            if (Key == null)
                Key = Registry.LocalMachine.CreateSubKey(@"SoftWare\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers");

            // The OS minor version below 2 selects the plain layer value; otherwise the "~
            // "-prefixed form is written.
            string value = minVer < 2 ? @"WINXPSP2" : @"~ WINXPSP2";
            // The value is written only when it is missing or different, so repeated clicks do not
            // rewrite an identical entry.
            if (Key.GetValue(EXEName) == null || Key.GetValue(EXEName).ToString() != value)
            {
                Key.SetValue(EXEName, value);
            }
            // The setting applies on restart. After confirmation, this form and the main form
            // (found by its title text) are both closed; if no title matches, nothing is closed.
            if (BaseForm.ShowConfirm("确认现在关闭单多多使应用生效，建议关闭前先保存房源") == System.Windows.Forms.DialogResult.Yes)
            {
                Form frmFather = null;
                foreach (Form frm in System.Windows.Forms.Application.OpenForms)
                {
                    if (frm.Text.Contains("单多多-房源发布好帮手"))
                    {
                        frmFather = frm;
                        break;
                    }
                }
                if (frmFather != null)
                {
                    this.Close();
                    frmFather.Close();
                }
            }
        }
        #endregion

        #region 设置物业公司信息
        /// <summary>
        /// Stores the four trimmed property-management texts in PostEnableSiteManage.Instance so
        /// later listings can reuse them.
        /// </summary>
        private void btnSetYezhu_Click(object sender, EventArgs e)
        {
            PostEnableSiteManage.Instance.UpdateYezhu(txtYezhuxintai.Text.Trim(), txtXiaoqupeitao.Text.Trim(), txtFuwujieshao.Text.Trim(), txtTaxInfo.Text.Trim());
            base.ShowError("设置成功", btnSetYezhu);
        }
        #endregion

        #region 显示车位面积
        /// <summary>
        /// The base-area box is shown from this radio's change event and hidden from the other
        /// radio's.
        /// </summary>
        private void rbVilla_baseArea1_CheckedChanged(object sender, EventArgs e)
        {
            txtVillaBaseArea.Visible = true;
        }

        private void rbVilla_baseArea2_CheckedChanged(object sender, EventArgs e)
        {
            txtVillaBaseArea.Visible = false;
        }
        #endregion
        #region 视频
        /// <summary>
        /// 添加本地视频
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUploadVideo_Click(object sender, EventArgs e)
        {
            // Only records the chosen file path in videoPath and updates the status label. Nothing
            // is uploaded or copied here.
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = OpenDialogPath;
                dialog.RestoreDirectory = true;
                dialog.Multiselect = false;
                dialog.Filter = "视频文件|*.MP4;*.3pg;*.avi;*.m4a";
                dialog.FilterIndex = 0;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    FileInfo info = new FileInfo(dialog.FileName);
                    // The size check is strict, so a file of exactly MaxVideoSize bytes is
                    // rejected.
                    if (info.Length < MaxVideoSize)
                    {
                        videoPath = dialog.FileName;
                        lbVideoMsg.Text = "视频状态：已选择";
                    }
                    else
                    {
                        base.ShowError("视频文件不能超过" + MaxVideoSizeText + "M", btnUploadVideo);
                    }
                }
            }
        }

        /// <summary>
        /// Byte limit for a chosen video: 50 MB (52,428,800 bytes) while the user's service end
        /// date is after the server time, and 300 MB otherwise. MaxVideoSizeText must stay in step
        /// with it for the error message.
        /// </summary>
        private long MaxVideoSize
        {
            get
            {
                if (HouseGlobal.CurrentUser.ServiceEndDate > HouseGlobal.SrvDateTime)
                {
                    return 50 * 1024 * 1024;
                }
                else
                {
                    return 300 * 1024 * 1024;
                }
            }
        }

        private string MaxVideoSizeText
        {
            get
            {
                if (HouseGlobal.CurrentUser.ServiceEndDate > HouseGlobal.SrvDateTime)
                {
                    return "50";
                }
                else
                {
                    return "300";
                }
            }
        }
        #endregion

        #region 房源描述
        /// <summary>
        /// Loads description text into whichever editor is active. The HTML editor gets the content
        /// as-is apart from removed "?" characters.
        /// </summary>
        private void SetContent(string content)
        {
            if (htmlEditor1 != null)
            {
                htmlEditor1.Text = content.Replace("?", string.Empty);
            }
            else
            {
                // For the plain-text editor, <br>, <p> and <br/> become line breaks and </p> is
                // dropped before the remaining markup is stripped. For example, "<p>A</p><br>B"
                // becomes "\r\nA\r\nB". Empty content leaves the text box unchanged.
                if (!string.IsNullOrEmpty(content))
                {
                    Regex reg = new Regex("<br>|<p>|<br/>", RegexOptions.IgnoreCase);
                    content = reg.Replace(content, "\r\n");
                    Regex regEditor = new Regex("</p>", RegexOptions.IgnoreCase);
                    content = regEditor.Replace(content.Replace("?", string.Empty), string.Empty);
                    textEditor.Text = HouseHelper.Instance.GetInnerText(content);
                }
            }
        }

        /// <summary>
        /// Reads the active editor's content into curContent. Plain-text line breaks are turned
        /// back into &lt;br&gt; so the stored form stays HTML.
        /// </summary>
        private void GetCoutent()
        {
            if (htmlEditor1 != null)
            {
                curContent = htmlEditor1.Text;
            }
            else
            {
                curContent = textEditor.Text.Replace("\r\n", "<br>");
            }
        }
        #endregion

        #region 删除视频
        /// <summary>
        /// Content is read from the current editor before the mode flips and the editor is rebuilt,
        /// then written into the new editor. Reversing this order would lose the user's text.
        /// </summary>
        private void btnEditMode_Click(object sender, EventArgs e)
        {
            GetCoutent();
            PostEnableSiteManage.Instance.EditModel = !PostEnableSiteManage.Instance.EditModel;
            if (PostEnableSiteManage.Instance.EditModel)
            {
                btnEditMode.Text = "正常模式";
            }
            else
            {
                btnEditMode.Text = "纯文本模式";
            }
            ReloadHtmlEditor();
            SetContent(curContent);
        }

        /// <summary>
        /// Shared handler. The check-video button records a "1" confirmation in
        /// CurrentData.VideoTextPath after the user agrees; any other sender clears the chosen and
        /// saved video references.
        /// </summary>
        private void btnClearVideo_Click(object sender, EventArgs e)
        {
            if (sender == btnCheckVideo)
            {
                if (BaseForm.ShowConfirm("您确认此视频[临感水印]基本不可见") == DialogResult.Yes)
                {
                    File.WriteAllText(CurrentData.VideoTextPath, "1");
                }
            }
            else
            {
                if (CurrentData != null)
                {
                    CurrentData.VideoPath = string.Empty;
                    CurrentData.VideoGuid = string.Empty;
                }
                videoPath = string.Empty;
                lbVideoMsg.Text = "视频状态：未上传";
            }
        }

        /// <summary>
        /// Opens the uploaded video with the system's default application. Missing or empty paths
        /// show an error tip, and exceptions are swallowed.
        /// </summary>
        private void button_OpenVideo_Click(object sender, EventArgs e)
        {
            try
            {
                if (CurrentData != null)
                {
                    string path = "视频文件不存在或是还没有上传";
                    if (!string.IsNullOrEmpty(CurrentData.VideoUploadPath))
                    {
                        var filePath = CurrentData.VideoUploadPath;
                        if (File.Exists(filePath))
                        {
                            Process.Start(filePath);
                        }
                        else
                        {
                            base.ShowError(path, this.button_OpenVideo);
                        }
                    }
                    else
                    {
                        base.ShowError(path, this.button_OpenVideo);
                    }
                }


            }
            catch (Exception ex)
            {

            }
        }
        #endregion

        #region 使用系统
        /// <summary>
        /// 使用系统
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUseYezhu_Click(object sender, EventArgs e)
        {
            // Fills each box back from the stored values. A stored value that is empty leaves its
            // box as it is.
            if (!string.IsNullOrEmpty(PostEnableSiteManage.Instance.Fuwu))
            {
                txtFuwujieshao.Text = PostEnableSiteManage.Instance.Fuwu;
            }
            if (!string.IsNullOrEmpty(PostEnableSiteManage.Instance.XinTai))
            {
                txtYezhuxintai.Text = PostEnableSiteManage.Instance.XinTai;
            }
            if (!string.IsNullOrEmpty(PostEnableSiteManage.Instance.PeiTao))
            {
                txtXiaoqupeitao.Text = PostEnableSiteManage.Instance.PeiTao;
            }
            if (!string.IsNullOrEmpty(PostEnableSiteManage.Instance.TaxInfo))
            {
                txtTaxInfo.Text = PostEnableSiteManage.Instance.TaxInfo;
            }
        }
        #endregion

        #region 视频处理
        /// <summary>
        /// Hands the current video to ChangeVideoHandler, when one is attached, with
        /// SetVideoSizeProc as the completion callback. Controls stay disabled until that callback
        /// returns to the UI thread.
        /// </summary>
        private void btnBigVideo_Click(object sender, EventArgs e)
        {
            if (ChangeVideoHandler != null)
            {
                if (CurrentData != null && System.IO.File.Exists(CurrentData.VideoUploadPath))
                {
                    this.label89.Text = "正在处理中，请稍等...";
                    this.SetControlStatus(false);
                    ChangeVideoHandler(CurrentData, SetVideoSizeProc);
                }
            }
        }

        /// <summary>
        /// Completion callbacks arrive from background work, so they are marshalled onto the UI
        /// thread with Invoke before touching controls.
        /// </summary>
        private void SetVideoSizeProc(HouseData data)
        {
            this.Invoke(this.SetVideoCallback, new object[] { data });
        }

        private void GetVideoSizeProc(System.Drawing.Size size)
        {
            this.Invoke(this.GetVideoSizeCallback, new object[] { size });
        }

        /// <summary>
        /// Re-enables the form's controls after background work finishes. It does nothing if the
        /// form was closed in the meantime.
        /// </summary>
        private void SetVideoSizeCallback(HouseData data)
        {
            if (!this.IsDisposed)
            {
                this.SetControlStatus(true);
                this.label89.Text = "正在加载中，请稍等...";
            }
        }

        private void ShowVideoSizeCallback(System.Drawing.Size size)
        {
            if (!this.IsDisposed)
            {
                this.lbVideoSize.Text = string.Format("视频尺寸，宽：{0}，高：{1}", size.Width, size.Height);
            }
        }

        /// <summary>
        /// Same flow as the resize button, but the video is passed to ClearWaterHandler.
        /// </summary>
        private void btnClearLingan_Click(object sender, EventArgs e)
        {
            if (ClearWaterHandler != null)
            {
                if (CurrentData != null && System.IO.File.Exists(CurrentData.VideoUploadPath))
                {
                    this.label89.Text = "正在处理中，请稍等...";
                    this.SetControlStatus(false);
                    ClearWaterHandler(CurrentData, SetVideoSizeProc);
                }
            }
        }
        #endregion

        #region 图片检查
        /// <summary>
        /// Any heating choice other than the first entry checks both related boxes; selecting the
        /// first entry clears them.
        /// </summary>
        private void cbHeating_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbHave9.Checked = this.cbHeating.SelectedIndex > 0;
            checkBox3.Checked = this.cbHeating.SelectedIndex > 0;
        }

        #region 图片检查
        /// <summary>
        /// After the user confirms that the picture categories are correct, the image-check marker
        /// file is removed.
        /// </summary>
        private void llImageCheck_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (BaseForm.ShowConfirm("您确认图片分类(室内、户型、小区)正确？\r\n\r\n\r\n如室内图中不能包含小区图，户型图。") == DialogResult.Yes)
            {
                if (File.Exists(CurrentData.ImageCheckPath))
                {
                    File.Delete(CurrentData.ImageCheckPath);
                }
            }
        }
        /// <summary>
        /// Builds the VR upload pictures on a worker thread. SetVideoSizeProc is reused afterwards
        /// to restore the controls.
        /// </summary>
        private void lbCreateVr_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (CurrentData != null)
            {
                this.label89.Text = "正在处理中，请稍等...";
                this.SetControlStatus(false);
                PostThreadManager.Instace.GetUseThread(() =>
                {
                    CurrentData.GetUploadVrImages();
                    SetVideoSizeProc(CurrentData);
                }, new SiteUserInfo());
            }
        } 
        #endregion
        #endregion

        /// <summary>
        /// Floors above 8 tick the other-agent box. Lower values never untick it.
        /// </summary>
        private void txtFloorNum_TextChanged(object sender, EventArgs e)
        {

            if (txtFloorNum.FloatValue > 8)
            {
                this.cbOtherAgent.Checked = true;
            }
        }

        #region MP3
        /// <summary>
        /// Builds a slideshow video with music from the house pictures. It requires saved house
        /// data, a non-free user with a post-VIP date after today's server date, and at least 4
        /// pictures besides the default ones.
        /// </summary>
        private void btnCreateVideo_Click(object sender, EventArgs e)
        {
            if (CurrentData != null)
            {
                PostTC58VIP taskPostVIP = new PostTC58VIP();
                if (!taskPostVIP.IsFreeUser && HouseGlobal.CurrentUser.PostVipDate > HouseGlobal.SrvDateTime.Date)
                {
                    var imgs = CurrentData.AllImagesWithoutDefault;
                    if (imgs.Count > 3)
                    {
                        // The music path and selected item are read here on the UI thread, so the
                        // background action does not touch the combo box.
                        string mp3File = MusicFile;
                        MusicItem mi = cbMusicList.SelectedItem as MusicItem;
                        Action act = delegate()
                            {
                                CurrentData.GetUploadWaterMp3Images(mp3File, curHdvm, mi, delegate(string str){
                                    SetVideoSizeProc(CurrentData);
                                });
                            };
                        this.label89.Text = "正在处理中，请稍等...";
                        this.SetControlStatus(false);
                        PostThreadManager.Instace.GetUseThread(act, new SiteUserInfo());
                    }
                    else
                    {
                        base.ShowErrorEx("除户型图外，至少上传4张图片以上", this.btnCreateVideo);
                    }
                }
                else
                {
                    base.ShowErrorEx("付费会员可以使用此功能", this.btnCreateVideo);
                }
            }
            else
            {
                base.ShowErrorEx("房源还没有保存", this.btnCreateVideo);
            }
        }

        /// <summary>
        /// The first combo entry means no music and yields an empty string. Otherwise the path is
        /// Title.mp3 inside the mp3 folder under ZalvavanPath.
        /// </summary>
        private string MusicFile
        {
            get
            {
                if (cbMusicList.SelectedIndex > 0)
                {
                    MusicItem mi = cbMusicList.SelectedItem as MusicItem;
                    string mp3File = Path.Combine(Path.Combine(CityManager.ZalvavanPath, "mp3"), mi.Title + ".mp3");
                    return mp3File;
                }
                else return string.Empty;
            }
        }

        /// <summary>
        /// Downloads the track and saves it only when more than 10,000 bytes arrive, creating the
        /// folder if needed. Smaller or null responses return false and nothing is written.
        /// </summary>
        private bool DownLoadMusic(string mp3File, MusicItem mi)
        {
            BouncyHttpsClient httpClient = new BouncyHttpsClient(Encoding.UTF8);
            byte[] buffs = httpClient.DownloadData(mi.Url, "https://www.tukuppt.com/peiyue/?plan=10039-582-318014");
            if (buffs != null && buffs.Length > 10000)
            {
                if (!Directory.Exists(Path.GetDirectoryName(mp3File)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(mp3File));
                }
                File.WriteAllBytes(mp3File, buffs);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Plays the selected track with the default player, downloading it first if it is not
        /// cached. A failed download opens nothing and shows no message.
        /// </summary>
        private void btnViewMusic_Click(object sender, EventArgs e)
        {
            if (cbMusicList.SelectedIndex > 0)
            {
                var mp3File = MusicFile;
                if (!File.Exists(mp3File))
                {
                    MusicItem mi = cbMusicList.SelectedItem as MusicItem;
                    if (DownLoadMusic(mp3File, mi))
                    {
                        Process.Start(mp3File, string.Empty);
                    }
                }
                else
                {
                    Process.Start(mp3File, string.Empty);
                }
            }
            else
            {
                base.ShowErrorEx("请您选择要预览的音乐", this.btnViewMusic);
            }
        }

        /// <summary>
        /// Records the chosen music file in selMusicFile and remembers its folder in OpenDialogPath
        /// for later dialogs.
        /// </summary>
        private void btnSelectMusic_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = OpenDialogPath;
                dialog.RestoreDirectory = true;
                dialog.Multiselect = false;
                dialog.Filter = "音乐文件|*.mp3;*.aac";
                dialog.FilterIndex = 0;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    btnSelectMusic.Text = "已经选择";
                    selMusicFile = dialog.FileName;
                    OpenDialogPath = Path.GetDirectoryName(dialog.FileName);
                }
            }

        } 
        #endregion

        #region 小程序redirectPath
        /// <summary>
        /// Previews the chosen image in pbQrCode and keeps its path in qrCode.
        /// </summary>
        private void btnQrCode_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = OpenDialogPath;
                dialog.RestoreDirectory = true;
                dialog.Multiselect = false;
                dialog.Filter = "图片文件|*.bmp;*.jpg;*.jpeg;*.png;*.gif";
                dialog.FilterIndex = 0;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    pbQrCode.Image = ImageDeal.GetImageFromFile(dialog.FileName);
                    qrCode = dialog.FileName;
                }
            }
        }
        #endregion
    }
}
