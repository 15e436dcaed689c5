/*
 * Part of the main window: it saves downloaded listing images after erasing a logo, cropping or
 * overlaying them, and routes a clicked listing link either to a detail view or back into its list
 * page. It also builds the toolbar and menu bar from XML definitions. Toolbar buttons, menu items
 * and list-view items carry their XmlNode in Tag, and their click handlers reach MenuClicked
 * either directly or through MainProcessCmd, which splits a comma-separated "cmd" attribute.
 * MenuInit recreates _dictImageIndex and _dictFormList, which MainProcessCmd reads later, so
 * command dispatch must not run before MenuInit. ClearHouseImage reads and then removes entries of
 * _tempHouseImgs, a per-listing image cache filled elsewhere.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Security.Cryptography;
using HouseClient.WebInfoExtracter;
using HouseClient.WebInfoExtracter.UI.Collection;
using HouseClient;
using HouseClient.WebInfoExtracter.UI;
using HouseCommon;
using Gipmis.Client.Controls.TreeList;
using HouseClient.UI.Controls;
using HouseClientHelper;
using HouseClient.DravoRa;

namespace HouseClient
{
    public partial class MainForm : Form
    {
        #region private method

        /// <summary>
        /// For each image cached for this listing, exactly one outcome applies, checked in this
        /// order: logo erasure (when enabled and the eraser reports success), cropping by a capture
        /// offset, or an optional overlay followed by a plain save to hImg.LocalImage. Every source
        /// image is disposed after it is handled, and the listing's cache entry is removed after
        /// the loop. Any exception is logged and swallowed, and the entry is then left in the
        /// cache.
        /// </summary>
        private void ClearHouseImage(HouseData data,string siteName) {
            try {
                // 有图片
                Dictionary<HouseImage, Image> images = null;
                if (_tempHouseImgs.TryGetValue(data, out images)) {
                    foreach (KeyValuePair<HouseImage, Image> kp in images) {
                        var img = kp.Value;
                        var hImg = kp.Key;
                        Image outImg = null;
                        int x = 0;
                        int y = 0;												
						
                        // Only the 58agent site tells personal listings apart; for every other
                        // site this flag stays false.
                        bool isPersonalHouse = false;												
												//58个人房源
						if(siteName=="58agent"){
							  if(!string.IsNullOrEmpty(data.Title)&&data.Title.Contains("(个人)")){
							     isPersonalHouse=true;
					          } else if(data.CustomerData!=null&&!string.IsNullOrEmpty(data.CustomerData.Customer)&&data.CustomerData.Customer.Contains("(个人)")){
							     isPersonalHouse=true;
							  }
							  // A SubType above House (villa, shop …) overrides the "(个人)" marker found in the
							  // title or customer. Such a listing is then treated as not personal
							  // when erasing the logo.
							  if(isPersonalHouse&&data.SubType>HouseDataSubType.House){
							        isPersonalHouse=false;
							  }
						}
                        // x and y are filled only when capture is enabled. Otherwise both stay 0,
                        // and that rules out the crop branch below.
                        if (PostEnableSiteManage.Instance.IsCaptureImage) {
                            data.GetCapturePostion(img, ref x, ref y);
                        }
                        // 消除LOGO
                        if (PostEnableSiteManage.Instance.IsAutoClearWater && EraseLogoHelper.Erase(img, siteName, out outImg, data.CurrentUrl,isPersonalHouse,hImg.Image,(int)data.DataType)) {
                            ImageDeal.SaveQuality(outImg, hImg.LocalImage, 80);
                            outImg.Dispose();
                        }
                        else if (PostEnableSiteManage.Instance.IsCaptureImage && (x != 0 || y != 0)) {
                            // The sign of each offset picks which edge is trimmed. A positive
                            // offset drops that many pixels from the left or top; a negative one
                            // keeps the origin and drops them from the right or bottom. Example: a
                            // 400x300 image with x = -20 and y = 15 gives source origin (0, 15)
                            // and a 380x285 result.
                            int sx = x < 0 ? 0 : x;
                            int sy = y < 0 ? 0 : y;
                            int width = img.Width - Math.Abs(x);
                            int height = img.Height - Math.Abs(y);

                            Bitmap b = new Bitmap(width, height);
                            Graphics g = Graphics.FromImage(b);
                            // The Graphics object is released in finally even if drawing or saving
                            // throws.
                            try {
                                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
                                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
                                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                                g.Clear(Color.Transparent);
                                g.DrawImage(img, new Rectangle(0, 0, width, height), new Rectangle(sx, sy, width, height), GraphicsUnit.Pixel);
                                ImageDeal.SaveQuality(b, hImg.LocalImage, 80);
                                b.Dispose();
                            }
                            finally {
                                if (g != null) g.Dispose();
                            }
                        }
                        else {
                            // 压盖图
                            if (PostEnableSiteManage.Instance.IsOverrideImage && PostEnableSiteManage.Instance.OverrideImage != null) {
                                WebSite webSite = WebSiteManager.Instance.GetWebSiteByName(siteName);
                                if (webSite != null && webSite.Capture != null) {
                                    Rectangle rect = webSite.Capture.Value;
                                    // Only the magnitudes of the site's capture Left and Top are
                                    // used: the overlay area is a Left-by-Top box anchored at the
                                    // image's bottom-right corner. Example: a 400x300 image with
                                    // Left = 80 and Top = 30 gives the box (320, 270, 80, 30).
                                    Rectangle capture = new Rectangle(img.Width - Math.Abs(rect.Left), img.Height - Math.Abs(rect.Top), Math.Abs(rect.Left), Math.Abs(rect.Top));
                                    ImageDeal.DrawOverrideImage(img, capture, PostEnableSiteManage.Instance.OverrideImage);
                                }
                            }

                            // This branch runs when neither erasing nor cropping applied. The
                            // original image, possibly with the overlay drawn onto it, is saved
                            // with Image.Save's default settings.
                            img.Save(hImg.LocalImage);
                        }
                        img.Dispose();
                    }
                    // The entry is dropped only after all its images were handled, so a later call
                    // for the same listing finds nothing to do.
                    _tempHouseImgs.Remove(data);
                }
            }
            catch (Exception ex) {
                LogManager.Error("ClearHouseImage:", ex);
            }
        }
        /// <summary>
        /// Sets cancel to true on every call, so the default navigation never proceeds and this
        /// handler takes over. A URL the site accepts as a detail page for the list form's site
        /// type opens in a HouseViewForm. The title prefix is the list name, or the site name when
        /// the list name is empty. Any other URL is navigated inside the list page itself. Every
        /// exception ends in a message box showing its text.
        /// </summary>
        void house_ShowHouseViewDetailHandler(string parentUrl, string url, ref bool cancel) {
            try {
                cancel = true;
                if (!string.IsNullOrEmpty(url)) {
                    Regex rn = null;
                    HouseListPageForm frm = null;
                    if (_houseTabList.ContainsKey(parentUrl)) {
                        frm = _houseTabList[parentUrl].Tag as HouseListPageForm;
                    }
                    else {
                        //比较域名
                        int index = parentUrl.IndexOf(".");
                        string key = parentUrl.Substring(index);
                        foreach (string u in _houseTabList.Keys) {
                            int uIndex = u.IndexOf('.');
                            string uKey = u.Substring(uIndex);
                            if (uKey == key) {
                                frm = _houseTabList[u].Tag as HouseListPageForm;
                                break;
                            }
                        }
                    }

                    if (frm.WebSiteUrl.WebSite.CheckIsRightUrl(url, frm.WebSiteUrl.WebSiteType, ref rn)) {
                        string titlePre = string.IsNullOrEmpty(frm.WebSiteUrl.ListName) ? frm.WebSiteUrl.WebSite.Name : frm.WebSiteUrl.ListName;
                        WebSiteUrl webSiteUrl = frm.WebSiteUrl;
                        HouseViewForm.Show(webSiteUrl, url, parentUrl, titlePre, 1, this);
                    }
                    else {
                        frm.Nav(url);
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.ToString());
            }
        }   
        /// <summary>
        /// All four change flags are ignored. NotifyPersonalHouse runs with 0 on the UI thread
        /// through Invoke, which blocks the raising thread until it returns.
        /// </summary>
        void PSVNewHouseDataChange(bool isRentChange, bool isSellChange, bool isToHireChange, bool isToBuyChange) {
            Invoke(new Action<int>(this.NotifyPersonalHouse),0);
        }
        #region MenuInit
        /// <summary>
        /// The WeStore toggle is added to the grid context menu only in ShowInWeStore save mode; it
        /// is created once and never added twice. Toolbar.xml is read from CurrentPath, and
        /// Menu.xml from ZalvavanPath; each falls back to the embedded resource of the same name.
        /// </summary>
        private void MenuInit() {
            if (HouseGlobal.CurrentUser.SaveModel == HouseSaveMode.ShowInWeStore) {
                if (addWeStore == null) {
                    addWeStore = new ToolStripButton("微店显示/取消");
                    addWeStore.Click += new EventHandler(addWeStore_Click);
                }
                if (!cmGrid.Items.Contains(addWeStore)) {
                    cmGrid.Items.Add(addWeStore);
                }
            }
            // Both dictionaries are recreated here, and MainProcessCmd reads them when opening
            // tabs.
            _dictImageIndex = new Dictionary<string, int>();
            _dictFormList = new Dictionary<string, BaseForm>();
            _smallImageList.ImageSize = new Size(16, 16);
            _bigImageList.ImageSize = new Size(32, 32);

            _smallImageList.ColorDepth = ColorDepth.Depth32Bit;
            _bigImageList.ColorDepth = ColorDepth.Depth32Bit;
            mainListView.LargeImageList = _bigImageList;
            mainTab.ImageList = _smallImageList;

            int imgCount = 0;

            XmlDocument xmlDoc = null;
            string path = Path.Combine(CityManager.CurrentPath, "Toolbar.xml");
            if (File.Exists(path)) {
                xmlDoc = new XmlDocument();
                xmlDoc.Load(path);
            }
            // An existing file with no root element also falls back to the embedded resource.
            if (xmlDoc == null || xmlDoc.DocumentElement == null) {
                xmlDoc = ResourceManager.GetXmlDocument("Toolbar.xml");
            }
            if (xmlDoc != null && xmlDoc.DocumentElement != null) {
                foreach (XmlNode item in xmlDoc.DocumentElement.ChildNodes) {
                    XmlNode node = item;
                    // Toolbar images go only into the small image list, yet they are keyed by the
                    // big-image attribute. imgCount tracks the index each image takes, which
                    // matches only while the small list started empty.
                    Image img = ResourceManager.GetImage(node.Attributes[BigImageAttribute].Value);
                    _smallImageList.Images.Add(img);
                    _dictImageIndex[node.Attributes[BigImageAttribute].Value] = imgCount;
                    imgCount++;
                    ToolStripItem btn = new ToolStripButton(node.Attributes["text"].Value, img);
                    toolStrip.Items.Add(btn);
                    // The click handler reads this XmlNode back from Tag.
                    btn.Tag = node;
                    if (node.Attributes["visible"] != null && node.Attributes["visible"].Value == "false") {
                        btn.Visible = false;
                    }
                    btn.Click += delegate(object sender, EventArgs e)
                    {
                        ToolBarClickHandler(((ToolStripItem)sender).Tag);
                    };
                    // The ApplyAgent button is drawn in red and shown only when the user's area
                    // has no agent. The user's city fills the format placeholder in its text.
                    if (node.Attributes["cmd"].Value == "ApplyAgent") {
                        btn.ForeColor = System.Drawing.Color.Red;
                        btn.Visible = !HouseGlobal.HasAgentInUserArea;
                        btn.Text = string.Format(node.Attributes["text"].Value, HouseGlobal.CurrentUser.City);
                    }
                }
            }
            mainListView.DoubleClick += new EventHandler(mainListView_DoubleClick);
            string pathMenu = Path.Combine(CityManager.ZalvavanPath, "Menu.xml");
            XmlDocument docMenu = null;
            if (File.Exists(pathMenu)) {
                try {
                    docMenu = new XmlDocument();
                    docMenu.Load(pathMenu);
                } catch {
                    docMenu = ResourceManager.GetXmlDocument("Menu.xml");
                }
            } else {
                docMenu = ResourceManager.GetXmlDocument("Menu.xml");
            }
            if (docMenu != null && docMenu.DocumentElement != null) {
                foreach (XmlNode item in docMenu.DocumentElement.ChildNodes) {
                    XmlNode node = item;
                    // Each top-level node becomes a menu item whose children are built
                    // recursively; every item shares item_Click.
                    ToolStripMenuItem menuNode = CreateToolStripMenuItem(node);
                    CreateSubMenu(node, menuNode);
                    menuNode.Click += new EventHandler(item_Click);
                    msMain.Items.Add(menuNode);
                }
            }
        }

        /// <summary>
        /// Toggles WeStore for the row index stored in _rowIndex, on the grid that matches the
        /// selected tab: index 0 uses dataGrid, and any other index uses dataGridRent. Example: a
        /// WeStore of 1 becomes 0 through RemoveWeStore; any other value becomes 1 through
        /// AddWeStore. The local flag is set after the remote call, and the row is then redrawn.
        /// </summary>
        void addWeStore_Click(object sender, EventArgs e) {
            if (HouseGlobal.CurrentUser.SaveModel == HouseSaveMode.ShowInWeStore) {
                DevDataGridView grid = mainTab.SelectedIndex == 0 ? dataGrid : dataGridRent;
                DataGridViewRow row = grid.Rows[_rowIndex];
                HouseData data = row.Tag as HouseData;
                int value = data.WeStore == 1 ? 0 : 1;
                List<int> hids = new List<int>(new int[] { data.DbId });
                if (value == 1) {
                    CouldHelper.AddWeStore(hids);
                    data.WeStore = 1;
                }
                else {
                    CouldHelper.RemoveWeStore(hids);
                    data.WeStore = 0;
                }
                ReSetGridRowValue(row, data, false);

            }
            else {
                ShowTip("本地存储不支持微店模式");
            }
        }//end method
        #endregion
        #region other
        private void mainListView_DoubleClick(object sender, EventArgs e) {
            ListView lv = sender as ListView;
            // Only the first selected item is acted on; its Tag goes through MainProcessCmd.
            if (lv.SelectedItems[0] != null) {
                MainProcessCmd(lv.SelectedItems[0].Tag);
            }
        }

        /// <summary>
        /// Unlike menu items, toolbar buttons pass the whole cmd attribute as the key, without
        /// splitting it on commas. Nodes without a cmd attribute are ignored.
        /// </summary>
        private void ToolBarClickHandler(Object sender) {
            XmlNode item = sender as XmlNode;
            if (item != null) {
                if (item.Attributes["cmd"] != null) {
                    HouseMenuItem i = new HouseMenuItem();
                    i.Key = item.Attributes["cmd"].Value;
                    i.Text = item.Attributes["text"].Value;
                    this.MenuClicked(i);
                }
            }
        }//end method
        private void tree_AfterNodeSelect(object sender, Node node) {
            if (node != null) {
                MainProcessCmd(node.Tag);
            }
        }
        /// <summary>
        /// Adds the node's small and big images to their lists and maps both attribute values to
        /// the same index, so either name finds the icon. imgCount is passed by ref so indices stay
        /// in step across nodes; this holds only while both lists grow together.
        /// </summary>
        private Node BuilderNode(XmlNode node, ref int imgCount) {
            Node n = new Node(node.Attributes["text"].Value);
            n.Tag = node;
            _smallImageList.Images.Add(ResourceManager.GetImage(node.Attributes[SmallImageAttribute].Value));
            _bigImageList.Images.Add(ResourceManager.GetImage(node.Attributes[BigImageAttribute].Value));

            n.ImageId = imgCount;
            _dictImageIndex[node.Attributes[BigImageAttribute].Value] = imgCount;
            _dictImageIndex[node.Attributes[SmallImageAttribute].Value] = imgCount;
            imgCount++;
            return n;
        }
        /// <summary>
        /// Recurses over child nodes. A node with a text attribute becomes a submenu item, and one
        /// without it becomes a separator named by its name attribute. Items whose cmd contains
        /// HasRentedHouse are added only for one specific user name and are skipped for everyone
        /// else. If that check throws, the node falls through and is built like any other item.
        /// </summary>
        private void CreateSubMenu(XmlNode fNode, ToolStripMenuItem fItem) {
            foreach (XmlNode node in fNode.ChildNodes) {
                if (node.Attributes["text"] != null) {
                    try {
                        var cmd = node.Attributes["cmd"] == null ? string.Empty : node.Attributes["cmd"].Value;
                        if (cmd.Contains("HasRentedHouse")) {
                            if (HouseGlobal.CurrentUser.UserName == "sample_user01") {
                                ToolStripMenuItem subItem = CreateToolStripMenuItem(node);
                                fItem.DropDownItems.Add(subItem);
                                subItem.Click += new EventHandler(item_Click);
                                if (!string.IsNullOrEmpty(node.Attributes[BigImageAttribute].Value)) {
                                    subItem.Image = ResourceManager.GetImage(node.Attributes[BigImageAttribute].Value);
                                }
                                CreateSubMenu(node, subItem);
                            }
                            continue;
                        }
                    }
                    catch { }
                    ToolStripMenuItem subItem2 = CreateToolStripMenuItem(node);
                    fItem.DropDownItems.Add(subItem2);
                    subItem2.Click += new EventHandler(item_Click);
                    if (!string.IsNullOrEmpty(node.Attributes[BigImageAttribute].Value)) {
                        subItem2.Image = ResourceManager.GetImage(node.Attributes[BigImageAttribute].Value);
                    }
                    CreateSubMenu(node, subItem2);
                }
                else {
                    // A separator node still needs a name attribute; reading a missing one throws.
                    ToolStripSeparator separator = new ToolStripSeparator();
                    separator.Name = node.Attributes["name"].Value;
                    fItem.DropDownItems.Add(separator);
                }
            }
        }

        /// <summary>
        /// Name defaults to empty, and the image is set only when the big-image attribute exists.
        /// The text attribute is required.
        /// </summary>
        private static ToolStripMenuItem CreateToolStripMenuItem(XmlNode node) {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Name = node.Attributes["name"] == null ? string.Empty : node.Attributes["name"].Value;
            item.Text = node.Attributes["text"].Value;
            item.Tag = node;
            if (node.Attributes[BigImageAttribute] != null)
                item.Image = ResourceManager.GetImage(node.Attributes[BigImageAttribute].Value);
            return item;
        }
        private void item_Click(object sender, EventArgs e) {
            ToolStripDropDownItem item = sender as ToolStripDropDownItem;
            if (item != null && item.Tag != null) {
                MainProcessCmd(item.Tag);
            }
        }
        /// <summary>
        /// The cmd attribute is split on commas: the first field selects the action and the second
        /// is its argument. With "0", the tab of a cached form is shown again; with "1" or "2", the
        /// key and node text go to MenuClicked. Any other first field does nothing. A cmd without a
        /// comma makes cmds[1] throw for cases 0 to 2.
        /// </summary>
        private void MainProcessCmd(Object objNode) {
            BaseForm frm = new BaseForm();
            XmlNode node = objNode as System.Xml.XmlNode;
            if (node != null) {
                if (node.Attributes["cmd"] != null) {
                    string cmd = node.Attributes["cmd"].Value;
                    if (!string.IsNullOrEmpty(cmd)) {
                        string[] cmds = cmd.Split(new char[] { ',' });
                        if (cmds.Length > 0) {
                            switch (cmds[0]) {
                                case "0":
                                    if (!_dictFormList.TryGetValue(cmds[1], out frm)) {
                                        if (frm != null) {
                                            System.Windows.Forms.TabPage page = new TabPage(node.Attributes["text"].Value);
                                            page.BackColor = this.BackColor;
                                            frm.CurrentPage = page;
                                            frm.CurrentTab = this.mainTab;
                                            frm.Icon = this.Icon;
                                            _dictFormList[cmds[1]] = frm;
                                            page.ImageIndex = _dictImageIndex[node.Attributes[BigImageAttribute].Value];
                                            Control[] controls = frm.Controls.Find("mainPanel", false);
                                            if (controls.Length > 0) page.Controls.Add(controls[0]);
                                            mainTab.TabPages.Add(page);
                                            mainTab.SelectedTab = page;
                                        }
                                    }
                                    else {
                                        // A page that was closed is no longer in TabPages, where
                                        // IndexOf returns -1. It is added back before being
                                        // selected.
                                        if (mainTab.TabPages.IndexOf(frm.CurrentPage) == -1) {
                                            mainTab.TabPages.Add(frm.CurrentPage);
                                        }
                                        mainTab.SelectedTab = frm.CurrentPage;
                                    }
                                    break;
                                case "1":
                                    HouseMenuItem item1 = new HouseMenuItem();
                                    item1.Key = cmds[1];
                                    item1.Text = node.Attributes["text"].Value;
                                    this.MenuClicked(item1);
                                    break;
                                case "2":
                                    HouseMenuItem item2 = new HouseMenuItem();
                                    item2.Key = cmds[1];
                                    item2.Text = node.Attributes["text"].Value;
                                    MenuClicked(item2);
                                    break;
                                default: break;
                            }
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Left navigation nodes carry a HouseMenuItem in Tag rather than an XmlNode, so they go
        /// straight to MenuClicked. Nodes with any other tag are ignored.
        /// </summary>
        void LeftNavMenu_Click(object sender, Node node) {
            HouseMenuItem item = node.Tag as HouseMenuItem;
            if (item != null) {
                MenuClicked(item);
            }
        }
        #endregion
    }
}
