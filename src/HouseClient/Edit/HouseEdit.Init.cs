/*
 * Sets up the form for adding, editing and viewing a property listing. The constructor reads the
 * music list from the city config file, groups designer checkboxes into lists, generates more
 * checkbox rows, sets combo defaults and restores saved values from PostEnableSiteManage.
 * AddCheckbox lays out generated checkboxes in rows, wrapping by a width estimated by GetTextSize.
 * AddSpecList builds tabs of feature tags, and Spec_CheckedChanged copies checked tags into the
 * four txtTsList boxes, so txtTsList must be filled before any tag is clicked. The click handlers
 * open modal school, template and capture dialogs; after the school dialog closes, RefersSchool
 * reloads both school combos.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HouseClientHelper.Ui;
using System.IO;
using HouseCommon;
using HouseClientHelper.Common;
using Openlab.Utils.Html;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using HouseClient.UI.Controls;
using HouseClient;
namespace HouseClient
{
    /// <summary>
    /// 新增、修改、浏览房源
    /// </summary>
    public partial class HouseEdit : BaseForm
    {
        #region Constructor

        /// <summary>
        /// Builds every choice list and default the form needs before Load runs. File.ReadAllText
        /// throws if cityconfig.xml is missing, so the form cannot be created without that file.
        /// </summary>
        public HouseEdit()
        {
            // Assigned before InitializeComponent, so the field is already set while designer
            // setup runs and after it.
            picHandler = new EventHandler(WeChatPictureClicked);
            InitializeComponent();
            lbExpire2.Visible = false;
            lbExpire1.Visible = false;

            // The field starts as null, so the list is always created here; it then holds the same
            // MusicItem objects that are added to cbMusicList.
            if (mp3List == null)
            {
                mp3List = new List<MusicItem>();
            }
            string configPath = Path.Combine(HouseCommon.CityManager.ZalvavanPath, "cityconfig.xml");
            string content = File.ReadAllText(configPath);
            string mc = string.Empty;
            lbQr.Visible = HouseGlobal.CurrentUser.City == "上海";
            // Index 0 is a plain string, not a MusicItem, so every later entry is shifted by one:
            // mp3List[i] sits at combo index i + 1.
            cbMusicList.Items.Add("不使用声音");
            cbMusicList.SelectedIndex = 0;
            // TrySubString puts the text between the music tags into mc. If the tags are absent,
            // the combo keeps only the no-sound entry. Each i element becomes a MusicItem, and a
            // missing t or url attribute becomes an empty string.
            if (CrawlHelper.TrySubString(content, "<music>", "</music>", ref mc))
            {
                Openlab.Utils.Html.HtmlDocument doc = Openlab.Utils.Html.HtmlDocument.Create(mc);
                foreach (Openlab.Utils.Html.HtmlElement mp3ele in doc.GetElementsByTagName("i"))
                {
                    MusicItem item = new MusicItem();
                    item.Title = mp3ele.GetAttributeString("t", string.Empty);
                    item.Url = mp3ele.GetAttributeString("url", string.Empty);
                    cbMusicList.Items.Add(item);
                    mp3List.Add(item);
                }
            }
            var c = KeIsShow;
            // 当当前账户注册时间大于3年的才能申请勺子住宅
            if (HouseGlobal.CurrentUser.RegisterTime.AddYears(3) < HouseGlobal.SrvDateTime)
            {
                // Even for an account that passes the age check, the button shows only if KeIsShow
                // is true; younger accounts never see it.
                this.btnke.Visible = c;
            }
            else
            {
                this.btnke.Visible = false;
            }

            // The order of this list is the fill order used by Spec_CheckedChanged: a newly
            // checked tag goes into the first empty box, so at most four tags can be shown.
            txtTsList.Add(txtTs1);
            txtTsList.Add(txtTs2);
            txtTsList.Add(txtTs3);
            txtTsList.Add(txtTs4);
            lbAreaTags.Add(txtAreaTs1);
            lbAreaTags.Add(txtAreaTs2);
            lbAreaTags.Add(txtAreaTs3);
            // Each category maps to its subcategories. The keys fill cbShopIndustry here, and the
            // lists fill cbShopIndustry1 when the category changes. Splitting on commas gives one
            // item for a string with no comma.
            shopIndustry = new Dictionary<string, List<string>>();
            shopIndustry["餐饮美食"] = new List<string>("餐馆,食堂,面包店,冷饮甜品店,咖啡馆,茶艺馆,小吃店,水果食品店,凉茶店,快餐店".Split(','));
            shopIndustry["美容美发"] = new List<string>("美容院,美发店,美甲店,SPA馆".Split(','));
            shopIndustry["服饰鞋包"] = new List<string>("服装店,内衣店,童装店,鞋店,箱包店,饰品店".Split(','));
            shopIndustry["休闲娱乐"] = new List<string>("网吧,酒吧,足浴,水疗,球馆,麻将馆,瑜伽馆,歌舞厅(ktv),养生馆,夜总会,桌球城,健身房,游泳馆,休闲中心,棋牌室,电玩城,溜冰场,儿童乐园,婴儿游泳馆,度假山庄".Split(','));
            shopIndustry["百货超市"] = new List<string>("超市,便利店,小卖部,精品店,干货杂货店,烟酒茶叶店,母婴用品店,玩具店,文具店,书店,音像店,眼镜店,化妆品店,乐器店,工艺品店,珠宝首饰,床上用品,体育用品店".Split(','));
            shopIndustry["生活服务"] = new List<string>("干洗店,花店水族,公话超市,彩票店,报刊亭,送水送气店,宠物店,照相馆,婚纱摄影店,婚介所,职介所,家政中心,打字复印,美鞋修鞋店".Split(','));
            shopIndustry["电器通讯"] = new List<string>("手机店,电脑店,电器店,维修店,通讯用品店".Split(','));
            shopIndustry["汽修美容"] = new List<string>("汽修厂,汽配店,轮胎店,汽车美容店,车场".Split(','));
            shopIndustry["医疗器械"] = new List<string>("医院,诊所,药店,保健品店,成人用品店".Split(','));
            shopIndustry["家居建材"] = new List<string>("五金店,建材店,家具店,灯饰店,家居饰品店,装饰装修材料店".Split(','));
            shopIndustry["教育培训"] = new List<string>("学校,幼儿园,培训机构,家教中心,早教中心".Split(','));
            shopIndustry["酒店宾馆"] = new List<string>("旅馆,宾馆酒店,招待所,公寓房".Split(','));
            shopIndustry["其他"] = new List<string>("其他".Split(','));
            // This string is space-separated, and later each word becomes a checkbox in panel14.
            string anyList = "办公人群 学生人群 居民人群 旅游人群 其他";
            foreach (var k in shopIndustry.Keys)
            {
                this.cbShopIndustry.Items.Add(k);
            }
            this.llImageCheck.Visible = false;
            // The handler is attached with no category selected, so cbShopIndustry1 stays empty
            // until the user picks one.
            this.cbShopIndustry.SelectedIndexChanged += new EventHandler(cbShopIndustry_SelectedIndexChanged);

            // Creates the temp folder under CurrentPath only if it does not exist yet.
            string folder = Path.Combine(HouseCommon.CityManager.CurrentPath, "temp");
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            Rectangle r = Screen.PrimaryScreen.WorkingArea;
            // On a primary screen whose working area is 1024 pixels wide or less, the form is
            // narrowed to 914 pixels so it fits.
            if (r.Width <= 1024)
            {
                this.Width = 914;
            }

            // A major OS version below 6 means Windows before Vista, and there linkSetModel is
            // hidden.
            if (Environment.OSVersion.Version.Major < 6)
            {
                this.linkSetModel.Visible = false;
            }
            // The four video buttons start hidden whatever the designer set.
            btnOpenVideoDialog.Visible = false;
            button_OpenVideo.Visible = false;
            btnCheckVideo.Visible = false;
            btnBigVideo.Visible = false;

            this.ReloadHtmlEditor();
            // The saved Heating flag picks the item: true selects index 1, false selects index 0.
            if (PostEnableSiteManage.Instance.Heating)
            {
                cbHeating.SelectedIndex = 1;
            }
            else
            {
                cbHeating.SelectedIndex = 0;
            }

            // Stores the two callbacks in public fields. Their types match the second parameter of
            // ChangeVideoHandler and of GetVideoSizeHandler, so they can be passed to those
            // handlers.
            this.SetVideoCallback = new System.Action<HouseData>(SetVideoSizeCallback);
            this.GetVideoSizeCallback = new Action<System.Drawing.Size>(ShowVideoSizeCallback);
            // Setting SelectedIndex to 0 throws ArgumentOutOfRangeException on an empty ComboBox,
            // so each of these boxes needs at least one designer item.
            this.cbFloorType.SelectedIndex = 0;
            this.cbFactory.SelectedIndex = 0;
            this.cbFactoryType.SelectedIndex = 0;
            this.cbFactoryNew.SelectedIndex = 0;
            this.cbStoreStuct.SelectedIndex = 0;
            this.cbStoreType.SelectedIndex = 0;
            this.cbGroundUseing.SelectedIndex = 0;
            this.cbGroundPov.SelectedIndex = 0;
            this.cbCarType.SelectedIndex = 0;
            this.cbShareLimit.SelectedIndex = 0;
            this.cbShareType.SelectedIndex = 0;
            this.cboPrivilegeYear.SelectedIndex = 0;

            this.rbHaveList = new List<CheckBox>(20);
            this.rbVillaHaveList = new List<CheckBox>(5);
            // The array order becomes the index order of rbHaveList; the list starts with a
            // capacity of 20, which matches the 20 boxes added.
            rbHaveList.AddRange(new CheckBox[]{
                    this.cbHave1,
                    this.cbHave2,
                    this.cbHave3,
                    this.cbHave4,
                    this.cbHave5,
                    this.cbHave6,
                    this.cbHave7,
                    this.cbHave8,
                    this.cbHave9,
                    this.cbHave10,
                    this.cbHave12,
                    this.cbHave14,
                    this.cbHave16,
                    this.checkBox25,
                    this.checkBox36,
                    this.checkBox37,
                    this.checkBox38,
                    this.cbHave21,
                    this.cbHave22,
                    this.cbRentzf
                });

            this.pbWaiting.Image = ResourceManager.GetImage("Images.Loading.gif");
            this.btnSetWater.Image = ResourceManager.GetImage("Images.Nav.refresh.png");
            this.pnlWaiting.Visible = false;
            // One entry is added per control in pnlSell. The as cast yields null for any control
            // that is not a CheckBox, and that null is still added, so the list length always
            // equals pnlSell.Controls.Count.
            rbSellList = new List<CheckBox>(this.pnlSell.Controls.Count);
            foreach (var cb in this.pnlSell.Controls)
            {
                CheckBox ctl = cb as CheckBox;
                rbSellList.Add(ctl);
            }

            // Lists years newest first, from the server year down to 1960 inclusive. With server
            // year Y that is Y − 1960 + 1 items.
            for (int i = HouseGlobal.SrvDateTime.Year; i >= 1960; i--)
            {
                this.txtHouseAge.Items.Add(i.ToString());
            }

            // 别墅标签
            this.rbVillaHaveList.Add(cbVillaHave_1);
            this.rbVillaHaveList.Add(cbVillaHave_2);
            this.rbVillaHaveList.Add(cbVillaHave_3);
            this.rbVillaHaveList.Add(cbVillaHave_4);
            var xintai = PostEnableSiteManage.Instance.XinTai;
            var peitao = PostEnableSiteManage.Instance.PeiTao;
            var fuwu = PostEnableSiteManage.Instance.Fuwu;
            // Saved texts replace the designer defaults only when they are non-empty.
            if (!string.IsNullOrEmpty(xintai))
            {
                this.txtYezhuxintai.Text = xintai;
            }
            if (!string.IsNullOrEmpty(peitao))
            {
                this.txtXiaoqupeitao.Text = peitao;
            }
            if (!string.IsNullOrEmpty(fuwu))
            {
                this.txtFuwujieshao.Text = fuwu;
            }

            string taxInof = PostEnableSiteManage.Instance.TaxInfo;
            if (string.IsNullOrEmpty(taxInof))
            {
                // An empty or null saved value falls back to HouseData.TaxInfoDef, so the box is
                // never left blank by this step.
                taxInof = HouseData.TaxInfoDef;
            }
            this.txtTaxInfo.Text = taxInof;

            cbVillaCommission.SelectedIndex = 0;
            cbRentCommission.SelectedIndex = 0;
            // Company is a '|'-separated record. Part 0 is the check company, part 1 the
            // commission for both boxes, and part 2 equal to "元" sets both unit combos to index 1.
            // Parts 3 and 4 load only when there are at least 5 parts, and part 5 equal to "1"
            // checks cbAutoHushihao. Example: "A|2|元|1|3|1" has 6 parts and loads all of them;
            // with fewer than 3 parts nothing loads.
            String[] Company = null;
            if (!String.IsNullOrEmpty(PostEnableSiteManage.Instance.Company))
                Company = PostEnableSiteManage.Instance.Company.Split(new char[] { '|' });
            if ((Company != null) && Company.Length > 2)
            {
                txtRentCommission.Text = Company[1];
                txtVillaCommission.Text = Company[1];
                if (Company[2] == "元")
                {
                    cbVillaCommission.SelectedIndex = 1;
                    cbRentCommission.SelectedIndex = 1;
                }
                txtVillaCheckCompany.Text = Company[0];
                if (Company.Length > 4)
                {
                    txtDepositNum.Text = Company[3];
                    txtPayNum.Text = Company[4];
                    if (Company.Length > 5)
                    {
                        cbAutoHushihao.Checked = Company[5] == "1";
                    }
                }
            }
            // Both links share one handler, which tells them apart by comparing sender with
            // linkLabel2.
            linkLabel2.Click += new EventHandler(linkLabel2_Click);
            linkLabel3.Click += new EventHandler(linkLabel2_Click);

            this.rbShopHaveList = new List<CheckBox>(10);
            btnTemplate.Click += new EventHandler(btnTemplate_Click);

            this.rbOfficeHaveList = new List<CheckBox>();
            this.rbShopAimOperastion = new List<CheckBox>();

            // Each call splits a space-separated string and fills both the panel and the matching
            // list. An entry such as "电话/网络" has no space, so it stays one checkbox.
            AddCheckbox(officeHave.Split(' '), panel17, rbOfficeHaveList);
            AddCheckbox(shopHave.Split(' '), panel13, rbShopHaveList);
            AddCheckbox(anyList.Split(' '), panel14, rbShopAimOperastion);
            // 学校管理相关逻辑
            var areaList = HouseCommon.AreaConfig.GetAreaList(HouseGlobal.CurrentUser.City);
            if (areaList == null || areaList.Length == 0)
            {
                areaList = HouseCommon.CityManager.Instance.GetAreaList();
            }
            if (areaList != null)
            {
                txtWymc.Items.AddRange(areaList);
            }


            this.RefersSchool();

            But_TitleHelper.Image = ResourceManager.GetImage("Images.Nav.s_201.png");
            But_ContentHelper.Image = ResourceManager.GetImage("Images.Nav.s_s_013.png");
            btnHideSellFee.Image = ResourceManager.GetImage("Images.Delete.png");
            btnHader.Image = ResourceManager.GetImage("Images.Toolbar.Base.add.png");
            btnBottom.Image = ResourceManager.GetImage("Images.Toolbar.Base.export.png");

            // Defaults the build year to five years before the server year. That string is among
            // the items added above whenever it is 1960 or later.
            txtHouseAge.Text = (HouseGlobal.SrvDateTime.Year - 5).ToString();
            this.Load += HouseEdit_Load;

            // The button caption depends on the saved EditModel flag.
            if (PostEnableSiteManage.Instance.EditModel)
                btnEditMode.Text = "正常模式";
            else
                btnEditMode.Text = "纯文本模式";
            // string.Replace changes every "30" in the label, not only the first one.
            if (this.MaxVideoSizeText != "30")//如果是别的城市
            {
                this.label115.Text = label115.Text.Replace("30", MaxVideoSizeText);//替换带你里的相关字样
            }
            // Both radio buttons share one click handler.
            rbRentModeAll.Click += rbRentModeAll_Click;
            rbRentModeSingle.Click += rbRentModeAll_Click;

            cbHouseType.SelectedIndex = 0;//户型----
            cbVillaBuildingType.SelectedIndex = 0;//建筑类型
            cbIsFull.SelectedIndex = 0;
            cbIsOnlyHouse.SelectedIndex = 0;
            cbIsPrivate.SelectedIndex = 0;
            tabControl1.Selected += new TabControlEventHandler(tabControl1_Selected);
            linkLabel1.Click += new EventHandler(linkLabel1_Click);
        }

        #endregion

        #region 初始化声明

        /// <summary>
        /// These checkbox lists are filled in the constructor, either from designer boxes or by
        /// AddCheckbox.
        /// </summary>
        private List<CheckBox> rbHaveList;
        private List<CheckBox> rbVillaHaveList;
        private List<CheckBox> rbShopHaveList;
        private List<CheckBox> rbShopAimOperastion;
        private List<CheckBox> rbOfficeHaveList;
        private List<CheckBox> rbSellList;
        /// <summary>
        /// Filled by AddSpecList, which also attaches Spec_CheckedChanged to every box in it.
        /// </summary>
        private List<CheckBox> spList = new List<CheckBox>();
        private List<TextBox> txtTsList = new List<TextBox>();
        private int builderSize = 144;
        private List<TextBox> lbAreaTags = new List<TextBox>();
        private WebBrowser Map_WebBrowser = null;
        /// <summary>
        /// A 24-hour date-time pattern with seconds.
        /// </summary>
        private string format = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// Set in the constructor. It maps each shop category to the subcategories shown in
        /// cbShopIndustry1.
        /// </summary>
        private Dictionary<string, List<string>> shopIndustry = null;

        /// <summary>
        /// 快速加载视频回调函数
        /// </summary>
        public Action<HouseData, System.Action<HouseData>> ChangeVideoHandler = null;

        /// <summary>
        /// Public delegate fields stay null until code outside this class assigns them.
        /// </summary>
        public Action<HouseData, System.Action<HouseData>> ClearWaterHandler = null;

        public Action<String, System.Action<System.Drawing.Size>> GetVideoSizeHandler = null;

        public System.Action<HouseData> SetVideoCallback = null;

        public Action<Size> GetVideoSizeCallback = null;

        /// <summary>
        /// Space-separated; the constructor splits it into checkboxes in panel17.
        /// </summary>
        private string officeHave = "宽带 有线电视 水 电 电话 中央空调 电梯 集中供暖 办公家具 免费车位 员工餐厅 安全监控";
        /// <summary>
        /// Space-separated; the constructor splits it into checkboxes in panel13. It has 16
        /// entries, so rbShopHaveList grows past its initial capacity of 10.
        /// </summary>
        private string shopHave = "客梯 货梯 中央空调 停车位 天然气 电话/网络 暖气 扶梯 上水 下水 排烟 排污 管煤 380V 可明火 外摆区";
        public EventHandler picHandler = null;

        private List<MusicItem> mp3List = null;

        #endregion

        #region 重载

        private bool _isUpdateNo = false; // 立即更新
        private HouseDataType _oldType;

        /// <summary>
        /// 标识是否有上传过VR
        /// </summary>
        private bool isHaveVr = false;

        private string StringDeleteImage = "您确认删除此图片？";

        // 户型图的信息
        public List<HouseImage> _houseTypeImageList = new List<HouseImage>();

        /// <summary>
        /// Null until assigned elsewhere, unlike the image data lists above, which start empty.
        /// </summary>
        private List<ImageControl> _houseTypeImageControl = null;

        // 区位图的信息
        public List<HouseImage> _houseAreaImageList = new List<HouseImage>();

        private List<ImageControl> _houseAreaImageControl = null;

        // 房源图的信息
        public List<HouseImage> _houseImageList = new List<HouseImage>();

        private List<ImageControl> _houseImageControl = null;

        private string[] selectFileList = null;
        private bool isShowHouseCode = false;
        private int priceTextLeft = 0;
        private int priceInputLeft = 0;
        private int lbAreaLeft = 0;
        private int oldIndex = -1;
        private bool _isValueChange = true;
        private bool isDayPriceChange = true;
        private string qrCode = string.Empty;
        private string videoPath = string.Empty;
        private string curContent = null;
        private string selMusicFile = string.Empty;
        private int kecount = 0;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region 方法

        /// <summary>
        /// Decodes the embedded JSON array into Hashtables, groups each text under its cid, and
        /// then creates one tab per cids entry, in order. Each tab has a docked panel of
        /// fixed-width checkboxes. The same text can appear more than once, under different cids or
        /// twice in cid 2, and each copy becomes its own checkbox.
        /// </summary>
        private void AddSpecList()
        {
            string json = "[{text: \"品质小区\", cid: 1},{text: \"学区房\", cid: 1},{text: \"繁华地段\", cid: 1},{text: \"安全性高\", cid: 1},{text: \"素质住户\", cid: 1},{text: \"交通便利\", cid: 1},{text: \"次新小区\", cid: 1},{text: \"环境优美\", cid: 1},{text: \"配套成熟\", cid: 1},{text: \"近地铁\", cid: 1},{text: \"低密度\", cid: 1},{text: \"主卧朝南\", cid: 2},{text: \"南北通透\", cid: 2},{text: \"客厅朝南\", cid: 2},{text: \"两房朝南\", cid: 2},{text: \"三房朝南\", cid: 2},{text: \"全南户型\", cid: 2},{text: \"南北通透\", cid: 2},{text: \"厨卫朝北\", cid: 2},{text: \"卫浴全明\", cid: 2},{text: \"开放厨房\", cid: 2},{text: \"大开间\", cid: 2},{text: \"大两房\", cid: 2},{text: \"小户型\", cid: 2},{text: \"厅带阳台\", cid: 2},{text: \"双阳台\", cid: 2},{text: \"带飘窗\", cid: 2},{text: \"景观房\", cid: 2},{text: \"一门关\", cid: 2},{text: \"独立电梯\", cid: 3},{text: \"一梯两户\", cid: 3},{text: \"一梯三户\", cid: 3},{text: \"复式房\", cid: 3},{text: \"错层式\", cid: 3},{text: \"跃层式\", cid: 3},{text: \"大平层\", cid: 3},{text: \"带阁楼\", cid: 3},{text: \"采光天井\", cid: 3},{text: \"下沉花园\", cid: 3},{text: \"法式\", cid: 3},{text: \"新式里弄\", cid: 3},{text: \"独栋别墅\", cid: 3},{text: \"联排别墅\", cid: 3},{text: \"叠加别墅\", cid: 3},{text: \"小区中心\", cid: 4},{text: \"近入口\", cid: 4},{text: \"远离马路\", cid: 4},{text: \"靠近花园\", cid: 4},{text: \"位置安静\", cid: 4},{text: \"景观房\", cid: 4},{text: \"非底楼\", cid: 4},{text: \"非顶楼\", cid: 4},{text: \"底楼\", cid: 4},{text: \"顶楼\", cid: 4},{text: \"中国风\", cid: 5},{text: \"美式风\", cid: 5},{text:\"欧式风\", cid: 5},{text: \"地中海风\", cid: 5},{text: \"田园风\", cid: 5},{text: \"赠露台\", cid: 6},{text: \"带车库\", cid: 6},{text: \"带花园\", cid: 6},{text: \"地暖\", cid: 6},{text: \"带泳池\", cid: 6},{text: \"送家电\", cid: 6},{text: \"送车位\", cid: 6},{text: \"70年产权\", cid: 6},{text: \"指纹入户\", cid: 6},{text: \"采光好\", cid: 6},{text: \"房型正\", cid: 6},{text: \"满两年\", cid: 6},{text: \"满五唯一\", cid: 6},{text: \"拎包入住\", cid: 6},{text: \"视野好\", cid: 6},{text: \"带地下室\", cid: 6}]";
            var cids = new Dictionary<string, string>();
            cids["小区"] = "1";
            cids["户型"] = "2";
            cids["房屋结构"] = "3";
            cids["位置"] = "4";
            cids["装修"] = "5";
            cids["附加"] = "6";
            var data = JSON.JsonDecode(json) as System.Collections.ArrayList;
            var specList = new Dictionary<string, List<string>>();
            foreach (System.Collections.Hashtable item in data)
            {
                List<string> list = null;
                string text = item["text"].ToString();
                string cid = item["cid"].ToString();
                // The first tag seen for a cid creates that cid's list; later tags append to it,
                // so the JSON order is kept.
                if (!specList.TryGetValue(cid, out list))
                {
                    list = new List<string>();
                    specList[cid] = list;
                }
                list.Add(text);
            }
            foreach (var k in cids)
            {
                var tp = new TabPage();
                tp.Text = k.Key;
                var p = new Panel();
                tp.Controls.Add(p);
                p.Dock = DockStyle.Fill;
                p.Left = 0;
                p.Top = 0;
                // The widths are set before AddCheckbox so that its wrap test uses 900. With
                // txtLen 8 each box advances 88 pixels from x = 5, so the 11th box reaches 973 >
                // 900 and wraps, giving 10 boxes per row, 25 pixels apart, starting at y = 10.
                tp.Width = 900;
                p.Width = 900;
                this.tabSpec.TabPages.Add(tp);
                AddCheckbox(specList[k.Value].ToArray(), p, spList, 25, 8, 10);
            }

            foreach (var cb in spList)
            {
                cb.CheckedChanged += Spec_CheckedChanged;
            }
        }

        /// <summary>
        /// A checked tag goes into the first empty text box, unless a box already holds that exact
        /// text, so duplicate tags are shown once. If all four boxes are full, the tag is not shown
        /// but stays checked. Unchecking clears only the first box whose text matches.
        /// </summary>
        void Spec_CheckedChanged(object sender, EventArgs e)
        {
            var cb = sender as CheckBox;
            if (cb.Checked)
            {
                bool exisets = false;
                foreach (var tx in txtTsList)
                {
                    TextBox txt = tx;
                    if (txt.Text == cb.Text)
                    {
                        exisets = true;
                        break;
                    }
                }
                if (!exisets)
                {
                    foreach (var tx in txtTsList)
                    {
                        TextBox txt = tx;
                        if (string.IsNullOrEmpty(txt.Text))
                        {
                            txt.Text = cb.Text;
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (var tx in txtTsList)
                {
                    TextBox txt = tx;
                    if (txt.Text == cb.Text)
                    {
                        txt.Text = string.Empty;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 垂直排列的
        /// </summary>
        /// <param name="list"></param>
        /// <param name="pnl"></param>
        /// <param name="cbs"></param>
        /// <param name="rowHeight"></param>
        /// <param name="txtLen">指定每项宽度</param>
        private void AddCheckbox(string[] list, Panel pnl, List<CheckBox> cbs, int rowHeight = 19, int txtLen = 0, int y = 0)
        {
            int x = 5;
            foreach (string item in list)
            {
                CheckBox cb = new CheckBox();
                cb.Text = item;
                int len = txtLen;
                if (len == 0)
                {
                    len = GetTextSize(item);
                }
                int width = len * 8 + 19;

                cb.Width = width;
                cb.Left = x;
                x += len * 8 + 24;
                // The test uses the position after this box plus its gap, so a box that would end
                // near the edge starts the next row instead.
                if (x > pnl.Width)
                {
                    x = 5;
                    cb.Left = x;
                    x += len * 8 + 24;
                    y += rowHeight;
                }
                cb.Top = y;
                cbs.Add(cb);
                pnl.Controls.Add(cb);
            }
        }

        private int GetTextSize(string str_chinese)
        {
            Regex regex = new Regex(@"[\u4e00-\u9fa5]");
            int len = 0;
            for (int i = 0; i < str_chinese.Length; i++)
            {
                if (regex.IsMatch(str_chinese[i].ToString()))
                {
                    len = len + 2;
                }
                else
                {
                    len++;
                }
            }
            return len;
        }

        /// <summary>
        /// Clears the subcategory box first. If the selected text is not a key, the box stays
        /// empty.
        /// </summary>
        void cbShopIndustry_SelectedIndexChanged(object sender, EventArgs e)
        {
            string text = cbShopIndustry.Text;
            List<string> list = null;
            this.cbShopIndustry1.Text = string.Empty;
            this.cbShopIndustry1.Items.Clear();
            if (shopIndustry.TryGetValue(text, out list))
            {
                this.cbShopIndustry1.Items.AddRange(list.ToArray());
            }
        }

        /// <summary>
        /// Rebuilds both combos from scratch: list 0 fills cbSchoolList and list 1 fills
        /// cbMiddleSchool.
        /// </summary>
        private void RefersSchool()
        {
            this.cbSchoolList.Items.Clear();
            var list = SchoolManagerHelper.GetSchoolList(0);
            foreach (var item in list)
            {
                SchoolInfo school = item;
                this.cbSchoolList.Items.Add(school.Name);
            }
            this.cbMiddleSchool.Items.Clear();
            var list1 = SchoolManagerHelper.GetSchoolList(1);
            foreach (var item in list1)
            {
                SchoolInfo school = item;
                this.cbMiddleSchool.Items.Add(school.Name);
            }
        }

        /// <summary>
        /// Opens the school manager modally, titled and initialized for primary when the sender is
        /// linkLabel2 and otherwise for middle. It reloads the combos afterwards so edits made in
        /// the dialog show up.
        /// </summary>
        void linkLabel2_Click(object sender, EventArgs e)
        {
            bool isPrimary = false;
            string tp = "中学学区管理";
            if (sender == this.linkLabel2)
            {
                isPrimary = true;
                tp = "小学学区管理";
            }
            SchoolManager smg = new SchoolManager();
            smg.Text = tp;
            smg.Icon = this.Icon;
            smg.Initial(isPrimary);
            smg.ShowDialog();
            smg.Dispose();

            RefersSchool();
        }

        /// <summary>
        /// 显示模版1
        /// </summary>
        void btnTemplate_Click(object sender, EventArgs e)
        {
            TemplateManager tm = new TemplateManager();
            tm.Icon = Icon;
            tm.ShowDialog();
            tm.Dispose();

            // Only a non-empty template is applied; closing the dialog without content changes
            // nothing.
            if (!string.IsNullOrEmpty(tm.TemplateContent))
            {
                string mobileNum = HouseGlobal.CurrentUser.MobileNO;
                // A number starting with "1" is split 3-4-rest. For example, "12345678901" becomes
                // "123-4567-8901".
                if (mobileNum.StartsWith("1"))
                {
                    mobileNum = mobileNum.Substring(0, 3) + "-" + mobileNum.Substring(3, 4) + "-" + mobileNum.Substring(7);
                }
                string priceStr;
                // The unit follows the loaded listing's type. For a new listing (CurrentData
                // null), the sell radio button decides instead.
                if (CurrentData != null && CurrentData.DataType == HouseDataType.Sale)
                {
                    priceStr = txtprice.FloatValue.ToString() + "万元";
                }
                else
                {
                    priceStr = txtprice.FloatValue.ToString() + "元/月";
                }
                //出售
                if (CurrentData == null)
                {
                    if (rbDataTypeSell.Checked)
                    {
                        priceStr = txtprice.FloatValue.ToString() + "万元";
                    }
                    else
                    {
                        priceStr = txtprice.FloatValue.ToString() + "元/月";
                    }
                }

                // Each Replace changes every occurrence of its placeholder, and the result is
                // passed on as a COMNTLABEL template.
                this.SelectTemplateHandler(tm.TemplateContent
                    .Replace("[小区]", txtcommName.Text)
                    .Replace("[城市]", HouseGlobal.CurrentUser.City)
                    .Replace("[电话]", mobileNum)
                    .Replace("[联系人]", HouseGlobal.CurrentUser.DisplayName)
                    .Replace("[年代]", this.txtHouseAge.Text)
                    .Replace("[门店]", HouseGlobal.CurrentUser.StoreName)
                    .Replace("[价格]", priceStr), FormTemplate.TemplateType.COMNTLABEL);
            }
        }

        /// <summary>
        /// Shows the capture dialog modally and disposes it; nothing from it is read back into this
        /// form.
        /// </summary>
        private void linkLabel1_Click(object sender, EventArgs e)
        {
            ImageCapture capture = new ImageCapture();
            capture.Icon = Icon;
            capture.ShowDialog();
            capture.Dispose();
        }
        #endregion
    }
}
