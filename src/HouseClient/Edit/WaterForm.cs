/*
 * Drives the watermark editor. Items from WaterSetting become controls on the desk panel, and each
 * control is wrapped in a BarcodeControl. That wrapper reports selection, moves, resizes and
 * deletions back through three static callbacks set in the constructor. The selected control,
 * _oldSelected, is the shared state every property handler reads, and its Tag holds the WaterItem
 * those handlers update. Every item also owns an element under the root of _curDoc, so adding,
 * deleting and saving keep the list and the XML in step. Saving writes that document to WaterPath,
 * queues an upload of the serialized items and reloads the settings.
 */
using HouseClientHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Xml;

namespace HouseClient
{
    public partial class WaterForm : BaseForm
    {
        /// <summary>
        /// Maps each control on pnlDesk to the BarcodeControl wrapping it. It is cleared together
        /// with the desk and filled only by CreateItem, so every lookup by _oldSelected expects a
        /// control created there.
        /// </summary>
        Dictionary<Control, BarcodeControl> _dict = new Dictionary<Control, BarcodeControl>();
        /// <summary>
        /// Maps a radio caption to an AlignType. Align_Click reads it forward and SelectAlign reads
        /// it backward, so a caption changed in the designer must be changed here too.
        /// </summary>
        Dictionary<string, AlignType> _alignList = new Dictionary<string, AlignType>();
        /// <summary>
        /// Maps a caption to a DockStyle. Only the 上 and 下 captions have radios in pnlDock; the
        /// other keys can match a background's Dock, but no radio carries them.
        /// </summary>
        Dictionary<string, DockStyle> _dockList = new Dictionary<string, DockStyle>();

        /// <summary>
        /// 水印参数
        /// </summary>
        List<WaterItem> _curList = new List<WaterItem>();
        /// <summary>
        /// 当前xml对象
        /// </summary>
        XmlDocument _curDoc = null;
        /// <summary>
        /// 记录最先点击的控题
        /// </summary>
        Control _oldSelected = null;

        public WaterForm()
        {
            InitializeComponent();
            // Items keep their place in 400*300 units and take the controls' pixels back, so the
            // design area stays 400*300 even where the form is scaled to a larger font.
            pnlDesk.Size = WaterItem.BaseSize;
            pnlDesk.BackgroundImage = HouseClientHelper.Properties.Resources.model;
            // These are static members of BarcodeControl, so each assignment replaces whatever
            // handlers an earlier WaterForm left there.
            BarcodeControl.OnSelectChange = SelectedChange;
            BarcodeControl.OnDeleteSelect = DeleteSelect;
            BarcodeControl.OnControlChanged = OnSizeChanged;
            // Starts with nothing selected. The text controls and both option panels stay hidden
            // until SelectedChange shows the set that matches the clicked item.
            SetVisible(false);
            pnlDock.Visible = false;
            pnlAlign.Visible = false;
            DoubleBuffered = true;
            // Setting Checked here can raise cbWater_CheckedChanged, which writes the same value
            // straight back.
            cbWater.Checked = PostEnableSiteManage.Instance.IsWater;
            Control c;
            // Every child of pnlAlign is a radio button, so they all share Align_Click and are
            // told apart only by their Text.
            foreach (System.Windows.Forms.Control ctl in pnlAlign.Controls)
            {
                c = (System.Windows.Forms.Control)ctl;
                c.Click += new EventHandler(Align_Click);
            }
            _alignList["水平居中"] = AlignType.Horizontal_Center;
            _alignList["垂直居中"] = AlignType.Vertical_Center;
            _alignList["居中"] = AlignType.Center;
            _alignList["左上"] = AlignType.Left_Top;
            _alignList["右上"] = AlignType.Right_Top;
            _alignList["左下"] = AlignType.Left_Bottom;
            _alignList["右下"] = AlignType.Right_Bottom;
            _dockList["上"] = DockStyle.Top;
            _dockList["无"] = DockStyle.None;
            _dockList["下"] = DockStyle.Bottom;
            _dockList["左"] = DockStyle.Left;
            _dockList["右"] = DockStyle.Right;
            foreach (System.Windows.Forms.Control ctl in pnlDock.Controls)
            {
                c = (System.Windows.Forms.Control)ctl;
                c.Click += new EventHandler(Dock_Click);
            }
            // Runs after the lookup tables, callbacks and click handlers are in place, because it
            // builds the desk controls.
            Initial();
        }

        /// <summary>
        /// Applies the clicked dock radio to the selected background. The caption is looked up in
        /// _dockList and stored in the item's Dock, then ChangedHanlder moves the panel to where
        /// that dock places it. pnlDock is shown only for Panel selections, whose Tag is a
        /// WaterBackgroundItem.
        /// </summary>
        private void Dock_Click(object sender, EventArgs e)
        {
            if (_oldSelected == null) return;
            RadioButton rd = sender as RadioButton;
            DockStyle style = _dockList[rd.Text];
            WaterBackgroundItem item = _oldSelected.Tag as WaterBackgroundItem;
            item.Dock = style;
            ChangedHanlder(item);
        }

        /// <summary>
        /// Recomputes the selected control's position from the item's own rules for the current
        /// desk size, then copies the result into the item so the two agree. The control is set
        /// first, so the item receives the pixel values the control actually holds. MoveHandles
        /// then puts the BarcodeControl's handles back on the moved control.
        /// </summary>
        private void ChangedHanlder(WaterItem item)
        {
            _oldSelected.Top = item.GetRedictTop(pnlDesk.Size);
            _oldSelected.Left = item.GetRedictLeft(pnlDesk.Size);
            item.Top = _oldSelected.Top;
            item.Left = _oldSelected.Left;
            _dict[_oldSelected].MoveHandles();
        }

        /// <summary>
        /// Follows the same path as Dock_Click, but for text and image items: the caption picks an
        /// AlignType, the item stores it, and ChangedHanlder repositions the control.
        /// </summary>
        private void Align_Click(object sender, EventArgs e)
        {
            if (_oldSelected == null) return;
            RadioButton rd = sender as RadioButton;
            WaterItem item = _oldSelected.Tag as WaterItem;
            AlignType atype = _alignList[rd.Text];
            item.Align = atype;
            ChangedHanlder(item);
        }

        /// <summary>
        /// Does a reverse lookup, finding the caption whose value is type, then checks the radio in
        /// pnlAlign with that caption. For example, Right_Bottom finds 右下 and checks radioButton5.
        /// A type missing from the table leaves val null, which matches no radio, so the previous
        /// check stays.
        /// </summary>
        private void SelectAlign(AlignType type)
        {
            string val = null;
            foreach (var kp in _alignList)
            {
                if (kp.Value == type)
                {
                    val = kp.Key;
                    break;
                }
            }
            RadioButton rd;
            foreach (Control c in pnlAlign.Controls)
            {
                if (c.Text == val)
                {
                    rd = c as RadioButton;
                    rd.Checked = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Called through BarcodeControl after a drag or resize. The item first takes the selected
        /// control's position, then the size fields that apply. A background docked left or right
        /// keeps only its width, one docked top or bottom keeps only its height, and an undocked
        /// one keeps both. Images keep both, and text keeps none because its font sets its size.
        /// ChangedHanlder then reapplies align or dock, which can move the control again.
        /// </summary>
        private void OnSizeChanged(Control c)
        {
            WaterItem item = c.Tag as WaterItem;
            if (item == null) return;
            item.Left = _oldSelected.Left;
            item.Top = _oldSelected.Top;
            switch (item.Type)
            {
                case WaterItemType.Background:
                    var back = item as WaterBackgroundItem;
                    if (back.Dock == DockStyle.Left || back.Dock == DockStyle.Right)
                    {
                        back.Width = _oldSelected.Width;
                    }
                    else if (back.Dock == DockStyle.Top || back.Dock == DockStyle.Bottom)
                    {
                        back.Height = _oldSelected.Height;
                    }
                    else
                    {
                        back.Height = _oldSelected.Height;
                        back.Width = _oldSelected.Width;
                    }
                    break;
                case WaterItemType.Image:
                    var img = item as WaterImageItem;
                    img.Height = _oldSelected.Height;
                    img.Width = _oldSelected.Width;
                    break;
                case WaterItemType.Text:
                    break;
            }
            ChangedHanlder(item);
        }

        //从事件参数中删除控件
        private void DeleteSelect(Control c)
        {
            // Drops the item from _curList and detaches its element from _curDoc, so a later save
            // writes neither. An item with no element, or one already detached, is only removed
            // from the list.
            var item = c.Tag as WaterItem;
            _curList.Remove(item);
            if (item != null && item.Ele != null && item.Ele.ParentNode != null)
            {
                item.Ele.ParentNode.RemoveChild(item.Ele);
            }
        }

        /// <summary>
        /// Fills the template box with a placeholder at index 0 followed by the template names,
        /// then builds the desk from the current setting. Setting SelectedIndex raises
        /// cbTempList_SelectedIndexChanged, whose body is empty.
        /// </summary>
        private void Initial()
        {
            _oldSelected = null;
            _dict.Clear();
            llSelectPic.Visible = false;
            cbTempList.Items.Clear();
            cbTempList.Items.Add("选择模板");
            cbTempList.SelectedIndex = 0;
            foreach (string name in WaterSetting.Instance.Templates.Keys)
            {
                cbTempList.Items.Add(name);
            }

            InitialConfig(WaterSetting.Instance.MySetting);
        }

        /// <summary>
        /// Rebuilds the desk from scratch. It keeps the passed list itself as _curList, forgets the
        /// selection, removes every desk control and starts a new document with a water root.
        /// CreateItem then gives each item a fresh element in that document, so elements made
        /// against an earlier document are replaced.
        /// </summary>
        private void InitialConfig(List<WaterItem> list)
        {
            _curList = list;
            _oldSelected = null;
            _dict.Clear();
            pnlDesk.Controls.Clear();
            _curDoc = new XmlDocument();
            XmlElement rootEle = _curDoc.CreateElement("water");
            _curDoc.AppendChild(rootEle);
            foreach (WaterItem item in _curList)
            {
                CreateItem(item);
            }
        }

        /// <summary>
        /// Gives the item a new element under the document root and builds a control for its type.
        /// It places the control at the item's position for the desk size and wraps it in a
        /// BarcodeControl.
        /// </summary>
        private void CreateItem(WaterItem item)
        {
            XmlElement ele = _curDoc.CreateElement("item");
            XmlElement rootEle = _curDoc.DocumentElement;
            rootEle.AppendChild(ele);
            item.Ele = ele;

            Control ctl = null;
            // A background docked to an edge gets IsMove false on its BarcodeControl, so it cannot
            // be dragged freely.
            bool needSet = true;
            switch (item.Type)
            {
                case WaterItemType.Background:
                    var back = item as WaterBackgroundItem;
                    ctl = new Panel();
                    ctl.BackColor = back.BackColor;
                    ctl.Width = back.GetRedictWidth(pnlDesk.Size);
                    ctl.Height = back.GetRedictHeight(pnlDesk.Size);
                    if (back.Dock != DockStyle.None)
                    {
                        needSet = false;
                    }
                    break;
                case WaterItemType.Image:
                    var img = item as WaterImageItem;
                    PictureBox pic = new PictureBox();
                    pic.SizeMode = PictureBoxSizeMode.StretchImage;
                    pic.Image = img.CurImage;
                    // An image item with no image shows a placeholder from resources, so the box
                    // is still visible and can be selected.
                    if (pic.Image == null)
                    {
                        pic.Image = HouseClientHelper.Properties.Resources.head;
                    }
                    ctl = pic;
                    ctl.Width = img.GetRedictWidth(pnlDesk.Size);
                    ctl.Height = img.GetRedictHeight(pnlDesk.Size);
                    break;
                case WaterItemType.Text:
                    var txt = item as WaterTextItem;
                    // Text labels take no width or height from the item; their font decides their
                    // size.
                    ctl = new HouseClientUIControls.HouseLabel()
                    {
                        Text = txt.Text,
                        ForeColor = txt.TextColor,
                        Font = new Font(txt.Font, txt.FontSize, txt.Style),
                        BackColor = Color.Transparent,
                    };
                    break;
            }
            if (ctl != null)
            {
                ctl.Top = item.GetRedictTop(pnlDesk.Size);
                ctl.Left = item.GetRedictLeft(pnlDesk.Size);
                ctl.Tag = item;
                pnlDesk.Controls.Add(ctl);
                // Each new control goes to the front, so items later in _curList draw over earlier
                // ones.
                ctl.BringToFront();
                BarcodeControl bc = new BarcodeControl(ctl);
                _dict[ctl] = bc;
                bc.IsMove = needSet;
                // Read-only items start out undeletable.
                bc.IsDelete = !item.IsReadOnly;
                //备份联系人不能关闭
                if (item.IsReadOnly)
                {
                    // The item becomes deletable, and its read-only flag is cleared, once
                    // registration plus 16 days is earlier than the server time or than
                    // GetLasterTime. For example, with Et d and En 30, GetLasterTime is at least
                    // registration plus 30 days, so the second test already holds.
                    if (HouseGlobal.CurrentUser.RegisterTime.AddDays(16) < HouseGlobal.SrvDateTime
                        || HouseGlobal.CurrentUser.RegisterTime.AddDays(16) < GetLasterTime())
                    {
                        bc.IsDelete = true;
                        item.IsReadOnly = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the latest end time. It starts at registration plus En months when Et is m,
        /// otherwise registration plus En days. Any site whose ServiceEndTime is later replaces
        /// that value.
        /// </summary>
        public DateTime GetLasterTime()
        {
            DateTime et = DateTime.MinValue;
            if (HouseGlobal.Et == "m")
            {
                et = HouseGlobal.CurrentUser.RegisterTime.AddMonths(HouseGlobal.En);
            }
            else
            {
                et = HouseGlobal.CurrentUser.RegisterTime.AddDays(HouseGlobal.En);
            }
            foreach (var site in PostWebSiteManager.Instance.WebSiteList)
            {
                if (site.ServiceEndTime > et)
                {
                    et = site.ServiceEndTime;
                }
            }
            return et;
        }

        /// <summary>
        /// Switches the bottom panel to the kind of control selected and loads its values. It acts
        /// only when the selection changes, so clicking the same control again leaves typed edits
        /// alone. _oldSelected is set before any field is filled, so the TextChanged handlers
        /// raised by filling write the loaded values back into this same item.
        /// </summary>
        private void SelectedChange(Control c)
        {
            //最先单击是点击的控件
            if (_oldSelected != c)
            {
                _oldSelected = c;
                // Backgrounds get the dock radios and the colour link; the text box, font link and
                // picture link are hidden.
                if (c is Panel)
                {
                    var back = c.Tag as WaterBackgroundItem;
                    txtText.Visible = false;
                    lbFont.Visible = false;
                    lbText.Visible = false;
                    lbAlign.Text = "停    靠：";
                    lbColor.Visible = true;
                    pnlDock.Visible = true;
                    pnlAlign.Visible = false;
                    llSelectPic.Visible = false;
                    txtAlpha.Text = back.Alpha.ToString();
                    // Finds the caption for the current Dock, then checks the radio with that
                    // caption. A Dock with no radio, such as None, leaves the radios as they were.
                    foreach (var kp in _dockList)
                    {
                        if (kp.Value == back.Dock)
                        {
                            foreach (Control ctl in pnlDock.Controls)
                            {
                                if (ctl.Text == kp.Key)
                                {
                                    RadioButton rd = ctl as RadioButton;
                                    rd.Checked = true;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
                else if (c is HouseClientUIControls.HouseLabel)
                {
                    // Text items show all the text controls; a read-only item's text box accepts
                    // no typing.
                    HouseClientUIControls.HouseLabel label = c as HouseClientUIControls.HouseLabel;
                    txtText.Text = label.Text;
                    SetVisible(true);
                    llSelectPic.Visible = false;
                    lbAlign.Text = "对齐方式：";
                    pnlDock.Visible = false;
                    pnlAlign.Visible = true;
                    var txt = c.Tag as WaterTextItem;
                    txtText.ReadOnly = txt.IsReadOnly;
                    txtAlpha.Text = txt.Alpha.ToString();
                    SelectAlign(txt.Align);
                }
                else if (c is PictureBox)
                {
                    // Images hide the text controls but offer the picture link for replacing the
                    // image.
                    lbAlign.Text = "对齐方式：";
                    SetVisible(false);
                    pnlDock.Visible = false;
                    pnlAlign.Visible = true;
                    llSelectPic.Visible = true;
                    var txt = c.Tag as WaterImageItem;
                    txtAlpha.Text = txt.Alpha.ToString();
                    SelectAlign(txt.Align);
                }
            }
        }

        private void SetVisible(bool visible)
        {
            // Shows or hides the text box, its caption and the font and colour links together.
            txtText.Visible = visible;
            lbFont.Visible = visible;
            lbColor.Visible = visible;
            lbText.Visible = visible;
        }

        private void btnAddImage_Click(object sender, EventArgs e)
        {
            // This element only carries defaults for WaterItem.Create: a 100*100 image at 150,150.
            // CreateItem then gives the item its own element in _curDoc, so this one never enters
            // the document.
            XmlElement ele = _curDoc.CreateElement("item");
            ele.SetAttribute("type", "image");
            ele.SetAttribute("left", "150");
            ele.SetAttribute("top", "150");
            ele.SetAttribute("width", "100");
            ele.SetAttribute("height", "100");
            ele.SetAttribute("align", "top");
            var item = WaterItem.Create(ele);
            _curList.Add(item);
            CreateItem(item);
        }

        private void lbFont_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a font dialog preset from the selected text item. On OK it stores the name,
            // size and style in the item and applies the chosen font to the label.
            if (_oldSelected != null)
            {
                var item = _oldSelected.Tag as WaterTextItem;
                using (FontDialog dialog = new FontDialog())
                {
                    dialog.Font = new Font(item.Font, item.FontSize, item.Style);
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        float fontSize = dialog.Font.Size;
                        // When the text equals the user's mobile number, the stored size is at
                        // least 12; a choice of 9 is stored as 12.
                        if (item.Text == HouseGlobal.CurrentUser.MobileNO && fontSize < 12)
                        {
                            fontSize = 12;
                        }
                        item.Font = dialog.Font.Name;
                        item.FontSize = fontSize;
                        item.Style = dialog.Font.Style;
                        Control ctl = _oldSelected;
                        var l = ctl as HouseClientUIControls.HouseLabel;
                        l.Font = dialog.Font;
                        // The label's size follows its font, so the handles are moved to its new
                        // bounds.
                        _dict[_oldSelected].MoveHandles();
                    }
                }
            }
        }

        private void lbColor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Edits the text colour of a text item or the fill of a background; SelectedChange
            // shows this link only for those two kinds.
            if (_oldSelected != null)
            {
                var item = _oldSelected.Tag as WaterItem;
                Color color = item.Type == WaterItemType.Text ? (item as WaterTextItem).TextColor : (item as WaterBackgroundItem).BackColor;
                using (ColorDialog dialog = new ColorDialog())
                {
                    dialog.Color = color;   //默认颜色
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // Colours are stored as six hex digits. ToArgb gives eight for an opaque
                        // colour and Substring(2) drops the alpha pair, so red, FFFF0000, is
                        // stored as FF0000.
                        if (item.Type == WaterItemType.Text)
                        {
                            (item as WaterTextItem).Color = dialog.Color.ToArgb().ToString("X4").Substring(2);
                            var l = _oldSelected as HouseClientUIControls.HouseLabel;
                            l.ForeColor = dialog.Color;
                        }
                        else
                        {
                            (item as WaterBackgroundItem).Color = dialog.Color.ToArgb().ToString("X4").Substring(2);
                            var p = _oldSelected as Panel;
                            p.BackColor = dialog.Color;
                        }
                    }
                }
            }
        }

        private void cbTempList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Each item's Save runs first, then _curDoc is written as indented UTF-8 to WaterPath,
            // replacing that file.
            foreach (WaterItem item in _curList)
            {
                item.Save();
            }
            using (XmlTextWriter writer = new XmlTextWriter(WaterSetting.Instance.WaterPath, System.Text.Encoding.UTF8))
            {
                writer.Formatting = System.Xml.Formatting.Indented;
                _curDoc.Save(writer);
            }
            ShowInfo("保存成功");
            // The upload runs on a worker thread. Items are serialized under a root element into
            // memory and posted as bytes, with the user id and registration date in the query. Any
            // exception is caught and ignored there, so the local save stands either way.
            PostThreadManager.Instace.GetUseThread(new Action(() =>
            {
                try
                {
                    // 12800 is only the starting capacity; the stream grows as needed.
                    using (var memory = new MemoryStream(12800))
                    {
                        XmlTextWriter writer = new XmlTextWriter(memory, Encoding.UTF8);
                        writer.WriteStartDocument();
                        writer.WriteStartElement("root");
                        foreach (WaterItem item in _curList)
                        {
                            item.Serialization(writer);
                        }
                        writer.WriteEndElement();
                        writer.WriteEndDocument();
                        writer.Flush();
                        var b = memory.ToArray();
                        var ret = HouseClient.DravoRa.ProtobufHttpHelperProxy.Post<byte[], int>(HouseClient.DravoRa.CouldHelper.GetRequestUrl(StringResource.ServerHost + "Handler/ConfigHandler.ashx?exttype=1&type=1&userid=" + HouseGlobal.CurrentUser.UserId.ToString() + "&time=" + HouseGlobal.CurrentUser.RegisterTime.ToString("yyMMdd")), b);
                    }
                }
                catch (Exception)
                {
                }
            }), new SiteUserInfo());
            // Reload runs right after the upload is queued, not after it finishes.
            WaterSetting.Instance.Reload();
        }

        private void btnAddText_Click(object sender, EventArgs e)
        {
            // Creates a text item with default text and colour at 150,150, by the same steps as
            // btnAddImage_Click.
            XmlElement ele = _curDoc.CreateElement("item");
            ele.SetAttribute("type", "text");
            ele.SetAttribute("color", "FFFF00");
            ele.SetAttribute("text", "添加文字");
            ele.SetAttribute("left", "150");
            ele.SetAttribute("top", "150");
            var item = WaterItem.Create(ele);
            _curList.Add(item);
            CreateItem(item);
        }

        private void txtAlpha_TextChanged(object sender, EventArgs e)
        {
            // Stores the box's value as the item's Alpha. Values 1 to 99 are kept, and anything
            // else, including 0 and 100, becomes 100. Text equal to the user's mobile number is
            // held at 80 or more, so 30 becomes 80.
            if (_oldSelected != null)
            {
                var item = _oldSelected.Tag as WaterItem;
                int val = 100;
                if (txtAlpha.Value>0 && txtAlpha.Value<100)
                {
                    val = txtAlpha.Value;
                }
                if (item is WaterTextItem)
                {
                    WaterTextItem wti = item as WaterTextItem;
                    if (wti.Text == HouseGlobal.CurrentUser.MobileNO)
                    {
                        if (val < 80)
                        {
                            val = 80;
                        }
                    }
                }
                item.Alpha = val;
            }
        }

        private void llSelectPic_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Lets the user pick an image file. The picture box shows it at once, and the item
            // keeps only the file path in Src.
            if (_oldSelected != null)
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                    dialog.RestoreDirectory = true;
                    dialog.Filter = "图片文件|*.bmp;*.jpg;*.jpeg;*.png;*.gif";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        var pic = _oldSelected as PictureBox;
                        Image image = ImageDeal.GetImageFromFile(dialog.FileName);
                        pic.Image = image;
                        var item = _oldSelected.Tag as WaterImageItem;
                        item.Src = dialog.FileName;
                    }
                }
            }
        }

        private void btnReview_Click(object sender, EventArgs e)
        {
            // Draws the current items, saved or not, onto the model image and shows the result in
            // a modal window. The window is the image size plus 10, capped at 800*600 and at least
            // 140*100; a 1000*500 image gives an 800*510 window.
            Image img = WaterSetting.Instance.DrawImage(HouseClientHelper.Properties.Resources.model, _curList);
            Form previewForm = new BaseForm();
            previewForm.Text = "单多多-图片预览";
            PictureBox picBox = new PictureBox();
            picBox.SizeMode = PictureBoxSizeMode.StretchImage;
            picBox.Image = img;
            previewForm.Icon = base.Icon;
            picBox.Margin = new Padding(5);
            picBox.BorderStyle = BorderStyle.FixedSingle;
            previewForm.Width = (picBox.Image.Width > 800) ? 800 : picBox.Image.Width + 10;
            previewForm.Height = (picBox.Image.Height > 600) ? 600 : picBox.Image.Height + 10;
            if (previewForm.Height < 100)
                previewForm.Height = 100;
            if (previewForm.Width < 140)
                previewForm.Width = 140;
            // The picture box fills the client area and stretches the image to fit it.
            picBox.Width = previewForm.ClientSize.Width;
            picBox.Height = previewForm.ClientSize.Height;
            previewForm.Controls.Add(picBox);
            previewForm.ShowDialog();
            previewForm.Dispose();
        }

        private void txtText_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only input is replaced by the default caption. That raises this handler
            // again with non-empty text, which then reaches the else branch. Otherwise the label
            // and the item take the text, and the handles follow the label's new size.
            if (_oldSelected != null)
            {
                if (string.IsNullOrEmpty(txtText.Text.Trim()))
                {
                    txtText.Text = "添加文字";
                }
                else
                {
                    var txt = _oldSelected as HouseClientUIControls.HouseLabel;
                    var item = _oldSelected.Tag as WaterTextItem;
                    txt.Text = txtText.Text;
                    item.Text = txtText.Text;
                    _dict[txt].MoveHandles();
                }
            }
        }

        private void cbWater_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the on/off switch straight to the site manager, separately from Save.
            PostEnableSiteManage.Instance.IsWater = cbWater.Checked;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Overwrites the user's watermark file with the template copy, reloads it and rebuilds
            // the desk; unsaved edits on the desk are lost.
            File.Copy(WaterSetting.Instance.TempWaterPath, WaterSetting.Instance.WaterPath, true);
            WaterSetting.Instance.Reload();
            InitialConfig(WaterSetting.Instance.MySetting);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Deletes through the selected BarcodeControl only if it allows deletion, otherwise
            // shows an error at the button. The selection is cleared in both cases, so the next
            // click on any control, even the same one, reloads the bottom panel.
            if (_oldSelected != null)
            {
                BarcodeControl bc = null;
                if (_dict.TryGetValue(_oldSelected, out bc))
                {
                    if (bc.IsDelete)
                    {
                        bc.DeleteCurrent();
                    }
                    else
                    {
                        ShowErrorEx("此物件禁止删除", (Control)sender);
                    }
                }
                _oldSelected = null;
            }
            else
            {
                ShowErrorEx("请选择要删除除的物件", (Control)sender);
            }
        }

        private void btnAddArea_Click(object sender, EventArgs e)
        {
            // Adds a background strip docked to the top. It goes to the front of _curList and the
            // whole desk is rebuilt, so its panel is created first and every other item draws over
            // it.
            XmlElement ele = _curDoc.CreateElement("item");
            ele.SetAttribute("type", "background");
            ele.SetAttribute("color", "000000");
            ele.SetAttribute("dock", "top");
            ele.SetAttribute("alpha", "60");
            ele.SetAttribute("left", "0");
            ele.SetAttribute("top", "0");
            ele.SetAttribute("align", "left_top");
            ele.SetAttribute("width", "-1");
            ele.SetAttribute("height", "60");
            var item = WaterItem.Create(ele);
            _curList.Insert(0, item);
            InitialConfig(_curList);
        }
    }
}
