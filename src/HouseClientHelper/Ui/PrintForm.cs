/*
 * Builds a printable house-listing image: the form gathers a record's fields, photos, contact
 * details, logo, colour, style and orientation into one shared PrintSetting, and PrintHelper.Draw
 * renders that setting onto a bitmap shown in pbPic. The constructor restores saved preferences,
 * and BindData fills the text and photo lists from a HouseData. Every edit, whether a checkbox,
 * colour swatch, style, orientation, quality, logo or QR code, funnels into ReDraw, which reads
 * the lists back into the setting and replaces the preview. Saving the image writes a fresh render
 * to disk and stores the current choices for the next session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using HouseClient;
using HouseClient.DravoRa;
using HouseCommon;
using Gipmis.Client.Controls;

namespace HouseClientHelper.Ui
{
    public partial class PrintForm : BaseForm
    {
        /// <summary>
        /// Shared state read by PrintHelper.Draw; every handler edits it and then calls ReDraw, so
        /// its fields must be set before a redraw.
        /// </summary>
        private PrintSetting setting = new PrintSetting();
        private List<string> imgList = new List<string>();
        /// <summary>
        /// Stays false until the constructor's last step, so the quality handler only redraws once
        /// construction is complete.
        /// </summary>
        private bool isValueChnage = false;
        /// <summary>
        /// Update times are compared as text at this precision, so differences below one second
        /// count as equal.
        /// </summary>
        string format = "yyyy-MM-dd HH:mm:ss";
        public PrintForm()
        {
            InitializeComponent();
            string logoPath = Path.Combine(CityManager.ZalvavanPath, "logo.jpg");
            Image img = null;
            if (File.Exists(logoPath))
            {
                // A previously chosen logo saved by pbLogo_Click takes priority; the built-in
                // resource is used when the file is missing or fails to load.
                img = ImageDeal.GetImageFromFile(logoPath);
            }
            if (img == null)
            {
                img = Properties.Resources.logo;
            }
            setting.DisplayConect = cbConect.Checked;
            this.pnlWaiting.Visible = false;
            this.pbLogo.Image = img;
            setting.LogoImage = img;
            string codePath = System.IO.Path.Combine(CityManager.UserPath, "QRCode.jpg");
            this.pbCode.Image = ImageDeal.GetImageFromFile(codePath);
            // Showing contact details can only be toggled while the user's VIP date has not passed
            // the server time.
            this.cbConect.Enabled = HouseGlobal.CurrentUser.PostVipDate >= HouseGlobal.SrvDateTime;
            // PicType 0 is the value btnPrint_Click stores for high quality, so this restores that
            // choice; any other value keeps the designer default of middle.
            if (PostEnableSiteManage.Instance.PicType == 0)
            {
                rbPicHigh.Checked = true;
            }
            if (PostEnableSiteManage.Instance.PrintColor != -1)
            {
                // The stored value is an ARGB integer written by btnPrint_Click; -1 means no
                // colour has been saved.
                setting.MainColor = HouseHelper.GetColor(PostEnableSiteManage.Instance.PrintColor);
            }
            else
            {
                setting.MainColor = Color.Red;
            }
            this.SetContact();
            setting.Images = new List<string>();
            setting.Weixin = PostEnableSiteManage.Instance.Weixin;
            // With no saved WeChat id, the mobile number is shown in that row instead.
            if (string.IsNullOrEmpty(setting.Weixin))
            {
                setting.Weixin = HouseGlobal.CurrentUser.MobileNO;
            }
            setting.IsHorizontal = PostEnableSiteManage.Instance.IsHorizontal;
            // The designer lays the preview out in portrait, so a saved landscape preference is
            // applied by swapping its size once here.
            if(setting.IsHorizontal)
            {
                ChangeHorizontal();
            }
            setting.LogoTitle = HouseGlobal.CurrentUser.StoreName;
            // These handlers are attached only after the initial values are set, so setting those
            // values does not trigger a redraw before any data is bound.
            this.cbConect.CheckedChanged += new EventHandler(cbConect_CheckedChanged);
            this.cbShowImage.CheckedChanged += new EventHandler(TextClickProc);
            this.cbStyle.SelectedIndex = 0;
            if (HouseClient.PostEnableSiteManage.Instance.PrintStyle > 0)
            {
                // The saved number is cast straight to PrintStyle and used as the list index,
                // which relies on the five entries matching enum values 0 to 4.
                setting.Style = (PrintStyle)HouseClient.PostEnableSiteManage.Instance.PrintStyle;
                this.cbStyle.SelectedIndex = (int)setting.Style;
            }
            else
            {
                this.cbStyle.SelectedIndex = 0;
            }
            cbStyle.SelectedIndexChanged += new EventHandler(cbStyle_SelectedIndexChanged);
            InitColors();
            isValueChnage = true;

            this.Load += new EventHandler(PrintForm_Load);
        }

        /// <summary>
        /// Copies the user's name and mobile into the setting, keeping only the part of the display
        /// name before the first comma, e.g. "abc,def" becomes "abc".
        /// </summary>
        private void SetContact()
        {
            string dispalyName = HouseGlobal.CurrentUser.DisplayName;
            if (dispalyName.IndexOf(',') > -1)
            {
                dispalyName = dispalyName.Substring(0, dispalyName.IndexOf(','));
            }
            setting.DispalyName = dispalyName;
            setting.MobileNo = HouseGlobal.CurrentUser.MobileNO;
        }
        /// <summary>
        /// Acts only in LAN save mode and only when BindData ran before the form loaded. A missing
        /// local copy or a differing update time triggers a network refresh with the controls
        /// locked; otherwise the local copy is bound.
        /// </summary>
        void PrintForm_Load(object sender, EventArgs e)
        {
            if (HouseGlobal.CurrentUser.SaveModel == HouseCommon.HouseSaveMode.LAN)
            {
                if (CurrentData != null && CurrentData.DbId > 0)
                {
                    HouseData localData = HouseDbHelper.GetHouseData(CurrentData.DbId);
                    if (localData == null
                        || localData.UpdateTime.ToString(format) != CurrentData.UpdateTime.ToString(format))
                    {
                        SetControlStatus(false);
                        if (localData == null)
                        {
                            // Without a local row the passed-in record supplies the id for the
                            // network request.
                            localData = CurrentData;
                        }
                        CouldHelper.GetHouseData(localData.DbId, NetGetCallback);
                    }
                    else
                    {
                        BindData(localData);
                    }
                }
            }
        }

        /// <summary>
        /// Unlocks the form first, then rebinds from the local database by CurrentData's id rather
        /// than using the returned object; a null result leaves the current display unchanged.
        /// </summary>
        void NetGetCallback(HouseData d)
        {
            SetControlStatus(true);
            if (d != null)
            {
                d = HouseDbHelper.GetHouseData(CurrentData.DbId);
                BindData(d);
            }
        }

        /// <summary>
        /// Enables or disables every top-level control, including the colour swatches, while the
        /// waiting panel gets the opposite visibility.
        /// </summary>
        private void SetControlStatus(bool vis)
        {
            foreach (Control c in this.Controls)
            {
                if (c == this.pnlWaiting)
                {
                    c.Visible = !vis;
                    continue;
                }
                c.Enabled = vis;
            }
        }

        /// <summary>
        /// The bound record, set only by BindData; ReDraw and InitImages read it, so they need
        /// BindData to have run first.
        /// </summary>
        HouseData CurrentData = null;

        private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

        }

        /// <summary>
        /// Draws the current preview as a single page at its own pixel size, starting from the page
        /// origin.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            e.HasMorePages = false;
            e.Graphics.PageUnit = GraphicsUnit.Pixel;
            Rectangle r = new Rectangle(Point.Empty, pbPic.Image.Size);
            e.Graphics.DrawImage(pbPic.Image, r, r, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Fills the setting from the record, then builds the text list, then the photo list, then
        /// redraws; ReDraw reads both lists back, so this order matters. The price gets a unit by
        /// type, e.g. 120 for a sale becomes "120万".
        /// </summary>
        public void BindData(HouseData data)
        {
            CurrentData = data;
            setting.Type = (data.DataType == HouseDataType.Sale) ? "售" : "租";
            setting.Title = data.AreaName.Trim();
            setting.SubTitle = data.Price + ((data.DataType == HouseDataType.Sale) ? "万" : "元");
            setting.Values = new Dictionary<string, string>();
            setting.Values["面积"] = data.BuildArea + ("平");
            setting.Values["户型"] = "" + data.HouseType;
            setting.Values["楼层"] = "" + data.HouseFloor;
            setting.Values["年代"] = data.HouseAge.ToString();
            setting.Values["朝向"] = data.HouseOri.Trim();
            setting.Values["装修"] = data.FitmentType.Trim();
            setting.Values["编号"] = data.UserDefineCode;
            setting.Values["备注"] = (data.DataType == HouseDataType.Sale) ? "满二唯一" : "拎包入住";
            // A remark saved earlier by ReDraw replaces the default remark for either type.
            if (File.Exists(WaterRemarkPath))
            {
                setting.Values["备注"] = File.ReadAllText(WaterRemarkPath);
            }
            InitText();
            InitImages();
            ReDraw();
        }

        /// <summary>
        /// Holds the user's custom remark text.
        /// </summary>
        string WaterRemarkPath
        {
            get
            {
                return Path.Combine(CityManager.UserPath, "waterremark.txt");
            }
        }

        /// <summary>
        /// Creates four fixed rows (store, WeChat, price, estate) pre-checked with SetCheck, then
        /// one unchecked row per entry in setting.Values. Rows stack by index times row height,
        /// each 25 pixels narrower than the panel, e.g. 179 - 25 = 154.
        /// </summary>
        private void InitText()
        {
            this.spTexts.Controls.Clear();
            int index = 0;
            var tbx = new HouseClientHelper.Ui.Controls.TextBoxCheck();
            tbx.Initial("店名", HouseGlobal.CurrentUser.StoreName);
            tbx.Top = index* tbx.Height;
            tbx.Width = this.spTexts.Width - 25;
            tbx.SetCheck();
            tbx.ClickHandler = TextClickProc;
            index++;
            this.spTexts.Controls.Add(tbx);
            tbx = new Controls.TextBoxCheck();
            tbx.Initial("微信", setting.Weixin);
            tbx.Top = index * tbx.Height;
            tbx.Width = this.spTexts.Width - 25;
            tbx.ClickHandler = TextClickProc;
            tbx.SetCheck();
            index++;
            this.spTexts.Controls.Add(tbx);
            tbx = new HouseClientHelper.Ui.Controls.TextBoxCheck();
            tbx.Initial("价格", setting.SubTitle);
            tbx.Top = index * tbx.Height;
            tbx.Width = this.spTexts.Width - 25;
            tbx.ClickHandler = TextClickProc;
            tbx.SetCheck();
            index++;
            this.spTexts.Controls.Add(tbx);
            tbx = new Ui.Controls.TextBoxCheck();
            tbx.Initial("小区", setting.Title);
            tbx.Top = index * tbx.Height;
            tbx.Width = this.spTexts.Width - 25;
            tbx.ClickHandler = TextClickProc;
            tbx.SetCheck();
            index++;
            this.spTexts.Controls.Add(tbx);
            // Entries appear in the dictionary's enumeration order and are unchecked, so they are
            // not drawn until the user ticks them.
            foreach (KeyValuePair<string, string> item in setting.Values)
            {
                tbx = new Ui.Controls.TextBoxCheck();
                tbx.Initial(item.Key, item.Value);
                tbx.Top = index * tbx.Height;
                tbx.Width = this.spTexts.Width - 25;
                tbx.ClickHandler = TextClickProc;
                index++;
                this.spTexts.Controls.Add(tbx);
            }
        }

        void cbConect_CheckedChanged(object sender, EventArgs e)
        {
            setting.DisplayConect = cbConect.Checked;
            if (setting.DisplayConect)
            {
                SetContact();
            }
            else
            {
                setting.DispalyName = string.Empty;
                setting.MobileNo = string.Empty;
            }
            ReDraw();
        }
        private void TextClickProc(object sender, EventArgs e)
        {
            ReDraw();
        }

        /// <summary>
        /// Adds a checkable row for each photo whose local file exists, stacking and pre-checking
        /// only the rows actually added, so the first three existing photos start checked even if
        /// earlier ones were skipped.
        /// </summary>
        private void InitImages()
        {
            this.spPics.Controls.Clear();
            List<HouseImage> imgs = CurrentData.AllImages;
            int index = 0;
            foreach (var img in imgs)
            {
                if (File.Exists(img.LocalImage))
                {
                    var tbx = new Ui.Controls.ImageCheck();
                    tbx.Initial(img.Title, img.LocalImage);
                    tbx.Top = index * tbx.Height;
                    tbx.Width = this.spPics.Width - 25;
                    if (index < 3)
                    {
                        tbx.Checked = true;
                    }
                    index++;
                    tbx.ClickHandler = TextClickProc;
                    this.spPics.Controls.Add(tbx);
                }
            }
        }
        /// <summary>
        /// Rebuilds the setting from the controls and replaces the preview. Requires every child of
        /// spTexts to be a TextBoxCheck and every child of spPics an ImageCheck, as InitText and
        /// InitImages create them.
        /// </summary>
        private void ReDraw()
        {
            setting.Values.Clear();
            foreach (var ctr in spTexts.Controls)
            {
                Ui.Controls.TextBoxCheck tbx = ctr as Ui.Controls.TextBoxCheck;
                // The four fixed rows always copy their value into the setting, whatever their
                // checkbox state; only the other rows are filtered by Checked.
                if (tbx.GetText() == "微信")
                {
                    setting.Weixin = tbx.GetValue();
                }
                else if (tbx.GetText() == "店名")
                {
                    setting.LogoTitle = tbx.GetValue();
                }
                else if (tbx.GetText() == "价格")
                {
                    setting.SubTitle = tbx.GetValue();
                }
                else if (tbx.GetText() == "小区")
                {
                    setting.Title = tbx.GetValue();
                }
                else
                {
                    if (tbx.Checked)
                    {
                        setting.Values[tbx.GetText()] = tbx.GetValue();
                    }
                }
            }
            // A remark that differs from the type's default is written to disk so BindData
            // restores it next time.
            string extend = (CurrentData.DataType == HouseDataType.Sale) ? "满二唯一" : "拎包入住";
            if (setting.Values.ContainsKey("备注") && setting.Values["备注"] != extend)
            {
                File.WriteAllText(WaterRemarkPath, setting.Values["备注"]);
            }
            setting.Images.Clear();
            if (cbShowImage.Checked)
            {
                foreach (Control ctr in spPics.Controls)
                {
                    Ui.Controls.ImageCheck tbx = ctr as Ui.Controls.ImageCheck;
                    if (tbx.Checked)
                    {
                        setting.Images.Add(tbx.ImgPath);
                    }
                }
            }
            // Orientation is read from the preview box's current shape, which ChangeHorizontal
            // swaps.
            setting.IsHorizontal = (pbPic.Width > pbPic.Height);
            var img = ReDrawPic();
            Image oldImg = pbPic.Image;
            pbPic.Image = img;
            // The old image is disposed only after the box holds the new one, so the box never
            // shows a disposed image.
            if (oldImg != null)
            {
                oldImg.Dispose();
            }
        }

        /// <summary>
        /// Renders the setting into a new bitmap sized by orientation and quality: middle is
        /// 1240x1754 portrait or 1754x1240 landscape, high is 2479x3508 portrait or 3508x2479
        /// landscape. The caller owns the returned bitmap.
        /// </summary>
        private Image ReDrawPic()
        {
            int width = setting.IsHorizontal ? 1754 : 1240, height = setting.IsHorizontal ? 1240 : 1754;
            if (rbPicHigh.Checked)
            {
                width = setting.IsHorizontal ? 1754 * 2 : 2479;
                height = setting.IsHorizontal ? 2479 : 1754 *2;
            }
            Bitmap bp = new Bitmap(width, height);
            using (Graphics gph = Graphics.FromImage(bp))
            {
                PrintHelper.Draw(gph, setting, bp.Size);
            }
            return bp;
        }
        /// <summary>
        /// Adds a row of 20x20 colour swatches beside the orientation button, 25 pixels apart. With
        /// the designer layout the first sits at 12 + 88 + 20 = 120 and the last at 645, ending at
        /// 665, just left of the colour button at 673.
        /// </summary>
        private void InitColors()
        {
            int[] cols = new int[]
            {0XFF330E,0XF10D58,0XBE0DBF,0X7A14F3,0X4D25FF,0X2540FF,0X006AE0,0X00A3A2,0X04CD65,0X7FF200,0XFFB200,0XFF6B01
            ,0X036564,0X033649,0X608F9F,0X3D8F69,0XA11715,0X220807,0X764D39,0X726F80,0X5A3D42,0X172C3D};
            int left = btnMode.Left + btnMode.Width + 20;
            foreach (var col in cols)
            {
                var sysCol = HouseHelper.GetColor(col);
                ImageButton bt = new ImageButton();
                bt.Width = 20;
                bt.Height = 20;
                bt.ImageColor = sysCol;
                bt.Top = btnMode.Top +5;
                bt.Left = left;
                left += 25;
                bt.Click += new EventHandler(im_Click);
                this.Controls.Add(bt);
            }
        }

        /// <summary>
        /// Picking a swatch sets the main colour for this session; it is stored only when the image
        /// is saved.
        /// </summary>
        private void im_Click(object sender, EventArgs e)
        {
            var cb = sender as ImageButton;
            setting.MainColor = cb.ImageColor;
            ReDraw();
        }

        /// <summary>
        /// Shows and redraws with the chosen logo first, then copies the file to the path the
        /// constructor reads; a failed copy is only logged, so the new logo still applies for this
        /// session.
        /// </summary>
        private void pbLogo_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            dlg.RestoreDirectory = true;
            dlg.Filter = "图片文件|*.bmp;*.jpg;*.jpeg;*.png;*.gif";
            dlg.Multiselect = false;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Image img = ImageDeal.GetImageFromFile(dlg.FileName);
                if (img != null)
                {
                    pbLogo.Image = img;
                    setting.LogoImage = img;
                    ReDraw();
                    try
                    {
                        string logoPath = Path.Combine(CityManager.ZalvavanPath, "logo.jpg");
                        if (File.Exists(logoPath))
                        {
                            File.Delete(logoPath);
                        }
                        File.Copy(dlg.FileName, logoPath);
                    }
                    catch (Exception ei)
                    {
                        LogManager.Error("PrintForm.", ei);
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the preview box's width and height and right-aligns it 20 pixels inside the form.
        /// The button text is chosen from the shape before the swap.
        /// </summary>
        private void ChangeHorizontal()
        {
            if (pbPic.Height > pbPic.Width)
            {
                btnMode.Text = "纵向";
            }
            else
            {
                btnMode.Text = "横向";
            }
            int temp = pbPic.Height;
            pbPic.Height = pbPic.Width;
            pbPic.Width = temp;
            pbPic.Left = base.Width - pbPic.Width - 20;
        }
        private void btnMode_Click(object sender, EventArgs e)
        {
            ChangeHorizontal();
            ReDraw();
        }

        /// <summary>
        /// Saves a fresh render at the selected quality as JPEG quality 90, rather than the preview
        /// image, then stores WeChat, style, colour, orientation and quality (0 for high, 1 for
        /// middle) for the next session. Cancelling the dialog stores nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            SaveFileDialog save = new SaveFileDialog();
            save.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            save.RestoreDirectory = true;
            save.Filter = "图片文件|*.jpg;";
            save.FileName = setting.Title + ".jpg";
            if (save.ShowDialog() == DialogResult.OK)
            {
                HouseClient.ImageDeal.SaveQuality(ReDrawPic(), save.FileName, 90);
                int picType = 0;
                if (rbPicMiddle.Checked)
                {
                    picType = 1;
                }
                PostEnableSiteManage.Instance.UpdatePrintInfo(
                        setting.Weixin, (int)setting.Style, setting.MainColor.ToArgb(), setting.IsHorizontal, picType);
            }
        }

        /// <summary>
        /// The list index is cast directly to PrintStyle, the reverse of the mapping the
        /// constructor uses.
        /// </summary>
        private void cbStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            setting.Style = (PrintStyle)cbStyle.SelectedIndex;
            ReDraw();
        }

        /// <summary>
        /// Opens a colour dialog; like the swatches, the chosen colour is stored only when the
        /// image is saved.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                setting.MainColor = dlg.Color;
                ReDraw();
            }
        }

        /// <summary>
        /// Both font links share this handler; the sender decides which address is opened.
        /// </summary>
        private void lbFont_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string www = "http://dx.sc.chinaz.com/Files/DownLoad/font2/dd.rar";
            if (sender == this.lbFont)
            {
                www = StringResource.ServerHost + "download/msyh.ttf";
            }
            HouseGlobal.OpenUrl(www);
        }

        private void lbInstal_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string www = "http://jingyan.baidu.com/article/7e440953f583572fc0e2ef94.html";
            HouseGlobal.OpenUrl(www);
        }

        /// <summary>
        /// Wired to Click on both quality buttons; ReDrawPic reads rbPicHigh to pick the bitmap
        /// size.
        /// </summary>
        private void rbPicMiddle_CheckedChanged(object sender, EventArgs e)
        {
            if (isValueChnage)
            {
                ReDraw();
            }
        }

        /// <summary>
        /// Also handles the QR button. Shows the chosen image, replaces the stored QR file (a
        /// failed copy is only logged), then redraws.
        /// </summary>
        private void pbCode_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            dlg.RestoreDirectory = true;
            dlg.Title = "选择二维码图片";
            dlg.Filter = "二维码图片|*.bmp;*.jpg;*.jpeg;*.png;*.gif";
            dlg.Multiselect = false;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Image img = ImageDeal.GetImageFromFile(dlg.FileName);
                if (img != null)
                {
                    this.pbCode.Image = img;
                    try
                    {
                        string codePath = Path.Combine(CityManager.UserPath, "QRCode.jpg");
                        if (File.Exists(codePath))
                        {
                            File.Delete(codePath);
                        }
                        File.Copy(dlg.FileName, codePath);
                    }
                    catch (Exception ei)
                    {
                        LogManager.Error("PrintForm.", ei);
                    }
                    ReDraw();
                }
            }
        }

        /// <summary>
        /// Does nothing when no stored QR file exists; otherwise it deletes the file, clears the
        /// picture and redraws.
        /// </summary>
        private void delCode_Click(object sender, EventArgs e)
        {
            string codePath = Path.Combine(CityManager.UserPath, "QRCode.jpg");
            if (File.Exists(codePath))
            {
                File.Delete(codePath);
                this.pbCode.Image = null;
                ReDraw();
            }
        }
    }
}
