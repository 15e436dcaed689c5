namespace HouseClient
{
    public partial class HouseEdit : BaseForm
    {
        /// <summary>
        /// 录入窗口的布局：建好全部控件，摆放基本资料、价格面积、户型楼层、描述和底部按钮，
        /// 中间各段由 InitializeComponentPart2～4 设置，最后把各控件放进所在的容器。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtWymc = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbUseArea = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cboHouseOri = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtRDQY = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtProName = new System.Windows.Forms.TextBox();
            this.txtcommName = new HouseClient.UI.Controls.AutoCompleteTextbox();
            this.label38 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtProFloor = new Gipmis.Client.Controls.NumericTextBox();
            this.txtFloorNum = new Gipmis.Client.Controls.NumericTextBox();
            this.txtroomNum = new Gipmis.Client.Controls.NumericTextBox();
            this.txthallNum = new Gipmis.Client.Controls.NumericTextBox();
            this.txttoiletNum = new Gipmis.Client.Controls.NumericTextBox();
            this.txtUseArea = new Gipmis.Client.Controls.NumericTextBox();
            this.txtprice = new Gipmis.Client.Controls.NumericTextBox();
            this.txtbuildArea = new Gipmis.Client.Controls.NumericTextBox();
            this.ilHouseImage = new System.Windows.Forms.ImageList(this.components);
            this.ilFXT = new System.Windows.Forms.ImageList(this.components);
            this.ilAreaPic = new System.Windows.Forms.ImageList(this.components);
            this.gbRent = new System.Windows.Forms.GroupBox();
            this.cbHave4 = new System.Windows.Forms.CheckBox();
            this.cbHave12 = new System.Windows.Forms.CheckBox();
            this.cbHave1 = new System.Windows.Forms.CheckBox();
            this.cbHave6 = new System.Windows.Forms.CheckBox();
            this.cbHave5 = new System.Windows.Forms.CheckBox();
            this.cbHave2 = new System.Windows.Forms.CheckBox();
            this.cbHave7 = new System.Windows.Forms.CheckBox();
            this.cbHave8 = new System.Windows.Forms.CheckBox();
            this.cbHave10 = new System.Windows.Forms.CheckBox();
            this.cbHave9 = new System.Windows.Forms.CheckBox();
            this.cbHave3 = new System.Windows.Forms.CheckBox();
            this.txtBalconyNum = new Gipmis.Client.Controls.NumericTextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.txtDepositNum = new Gipmis.Client.Controls.NumericTextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.txtPayNum = new Gipmis.Client.Controls.NumericTextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.cbShareType = new System.Windows.Forms.ComboBox();
            this.rbRentModeSingle = new System.Windows.Forms.RadioButton();
            this.rbRentModeAll = new System.Windows.Forms.RadioButton();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.rbDataTypeSell = new System.Windows.Forms.RadioButton();
            this.rbDataTypeRent = new System.Windows.Forms.RadioButton();
            this.label47 = new System.Windows.Forms.Label();
            this.cbShareLimit = new System.Windows.Forms.ComboBox();
            this.label48 = new System.Windows.Forms.Label();
            this.txtCookroomNum = new Gipmis.Client.Controls.NumericTextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.But_TitleHelper = new HouseClient.ImageButton();
            this.But_ContentHelper = new HouseClient.ImageButton();
            this.label50 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.txtHouseCode = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.lbOpenPicFolder = new System.Windows.Forms.LinkLabel();
            this.lbOnlineDraw = new System.Windows.Forms.LinkLabel();
            this.spAraHouseType = new HouseClient.ScrollPanel();
            this.spHouseTypImage = new HouseClient.ScrollPanel();
            this.spHouseImage = new HouseClient.ScrollPanel();
            this.pbAreaPic = new System.Windows.Forms.PictureBox();
            this.pbFXT = new System.Windows.Forms.PictureBox();
            this.pbHouseImage = new System.Windows.Forms.PictureBox();
            this.btnHousePhoto = new System.Windows.Forms.Button();
            this.btnAreaPic = new System.Windows.Forms.Button();
            this.btnFXTview = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.cbHouseType = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtCustomerTel = new System.Windows.Forms.TextBox();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.txtHouseAddress = new System.Windows.Forms.TextBox();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.cbVillaGarden_2 = new System.Windows.Forms.RadioButton();
            this.cbVillaGarden_1 = new System.Windows.Forms.RadioButton();
            this.label55 = new System.Windows.Forms.Label();
            this.lbVillaCarCount = new System.Windows.Forms.Label();
            this.lbVillaGarden = new System.Windows.Forms.Label();
            this.rbVillaHaveparking_2 = new System.Windows.Forms.RadioButton();
            this.rbVillaHaveparking_1 = new System.Windows.Forms.RadioButton();
            this.label58 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.lbVillaCar = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label61 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.txtShopSrvCompany = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.panel13 = new System.Windows.Forms.Panel();
            this.label68 = new System.Windows.Forms.Label();
            this.panel14 = new System.Windows.Forms.Panel();
            this.label69 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.cboIsRent = new System.Windows.Forms.ComboBox();
            this.cboPrivilege = new System.Windows.Forms.ComboBox();
            this.cbofitmentType = new System.Windows.Forms.ComboBox();
            this.cboBuildType = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.cboJZWX = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cboJyxz = new System.Windows.Forms.ComboBox();
            this.cbVillaFitment = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cbShopFitment = new System.Windows.Forms.ComboBox();
            this.label70 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cbOfficeFitment = new System.Windows.Forms.ComboBox();
            this.label75 = new System.Windows.Forms.Label();
            this.txtOfficeSrvCompany = new System.Windows.Forms.TextBox();
            this.label71 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.panel17 = new System.Windows.Forms.Panel();
            this.label77 = new System.Windows.Forms.Label();
            this.txtVillaNumber = new Gipmis.Client.Controls.NumericTextBox();
            this.cbVillaHave_4 = new System.Windows.Forms.CheckBox();
            this.cbVillaHave_All = new System.Windows.Forms.CheckBox();
            this.cbVillaHave_3 = new System.Windows.Forms.CheckBox();
            this.cbVillaHave_1 = new System.Windows.Forms.CheckBox();
            this.cbVillaHave_2 = new System.Windows.Forms.CheckBox();
            this.txtVillaGarden = new Gipmis.Client.Controls.NumericTextBox();
            this.txtVillaCarCount = new Gipmis.Client.Controls.NumericTextBox();
            this.cbVillaBuildingType = new System.Windows.Forms.ComboBox();
            this.cbVillaforward = new System.Windows.Forms.ComboBox();
            this.cbVillaStructure = new System.Windows.Forms.ComboBox();
            this.cbShopBuildType = new System.Windows.Forms.ComboBox();
            this.cbShopType = new System.Windows.Forms.ComboBox();
            this.cbShopIsSplit = new System.Windows.Forms.ComboBox();
            this.cbOfficeType = new System.Windows.Forms.ComboBox();
            this.cbOfficeIsSplit = new System.Windows.Forms.ComboBox();
            this.cbOfficeLevel = new System.Windows.Forms.ComboBox();
            this.txtShopSrvFee = new Gipmis.Client.Controls.NumericTextBox();
            this.txtOffceSrvFee = new Gipmis.Client.Controls.NumericTextBox();
            this.pnlHouseType = new System.Windows.Forms.Panel();
            this.gbFee = new System.Windows.Forms.GroupBox();
            this.label59 = new System.Windows.Forms.Label();
            this.lbSetHousePic = new System.Windows.Forms.LinkLabel();
            this.cbHave14 = new System.Windows.Forms.CheckBox();
            this.cbHave16 = new System.Windows.Forms.CheckBox();
            this.txtUserDefine = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.pnlFloor = new System.Windows.Forms.Panel();
            this.txtCommonName = new System.Windows.Forms.ComboBox();
            this.cbResidence = new System.Windows.Forms.CheckBox();
            this.cbRentSelAll = new System.Windows.Forms.CheckBox();
            this.label60 = new System.Windows.Forms.Label();
            this.cbJzjg = new System.Windows.Forms.ComboBox();
            this.label79 = new System.Windows.Forms.Label();
            this.cbVillaJzjg = new System.Windows.Forms.ComboBox();
            this.label80 = new System.Windows.Forms.Label();
            this.cbBuildType = new System.Windows.Forms.ComboBox();
            this.lbWaterSetting = new System.Windows.Forms.LinkLabel();
            this.cbHaveKey = new System.Windows.Forms.CheckBox();
            this.pnlSell = new System.Windows.Forms.Panel();
            this.checkBox12 = new System.Windows.Forms.CheckBox();
            this.checkBox9 = new System.Windows.Forms.CheckBox();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox11 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox10 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.cbSellSelectAll = new System.Windows.Forms.CheckBox();
            this.cbOtherAgent = new System.Windows.Forms.CheckBox();
            this.label56 = new System.Windows.Forms.Label();
            this.llFeeCount = new System.Windows.Forms.LinkLabel();
            this.gbSellFee = new System.Windows.Forms.GroupBox();
            this.txtLandCess = new Gipmis.Client.Controls.NumericTextBox();
            this.txtBargainRate2 = new Gipmis.Client.Controls.NumericTextBox();
            this.lbLandCess = new System.Windows.Forms.Label();
            this.txtBargainRate1 = new Gipmis.Client.Controls.NumericTextBox();
            this.txtLandCessUnit = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.txtUserCess = new Gipmis.Client.Controls.NumericTextBox();
            this.txtDifPrice = new Gipmis.Client.Controls.NumericTextBox();
            this.txtSellCess = new Gipmis.Client.Controls.NumericTextBox();
            this.cbIsFull = new System.Windows.Forms.ComboBox();
            this.cbIsPrivate = new System.Windows.Forms.ComboBox();
            this.txtFeeInfo = new System.Windows.Forms.TextBox();
            this.label88 = new System.Windows.Forms.Label();
            this.label84 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.txtSellCessUnit = new System.Windows.Forms.Label();
            this.lbDifPrice = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.lbSellCess = new System.Windows.Forms.Label();
            this.label82 = new System.Windows.Forms.Label();
            this.btnHideSellFee = new HouseClient.ImageButton();
            this.btnBottom = new HouseClient.ImageButton();
            this.btnHader = new HouseClient.ImageButton();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.txtTs4 = new System.Windows.Forms.TextBox();
            this.txtTs3 = new System.Windows.Forms.TextBox();
            this.txtTs2 = new System.Windows.Forms.TextBox();
            this.txtTs1 = new System.Windows.Forms.TextBox();
            this.label78 = new System.Windows.Forms.Label();
            this.lbTransWater = new System.Windows.Forms.LinkLabel();
            this.picBox_FromPageTelUrl = new System.Windows.Forms.PictureBox();
            this.linkLabel_FromPageUrl = new System.Windows.Forms.LinkLabel();
            this.checkBox25 = new System.Windows.Forms.CheckBox();
            this.txtHouseAge = new System.Windows.Forms.ComboBox();
            this.btnAddHouseDb = new System.Windows.Forms.Button();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.cbNewHouse = new System.Windows.Forms.CheckBox();
            this.cbIsDipost = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.pnlWaiting = new System.Windows.Forms.Panel();
            this.label89 = new System.Windows.Forms.Label();
            this.pbWaiting = new System.Windows.Forms.PictureBox();
            this.label90 = new System.Windows.Forms.Label();
            this.cboPrivilegeYear = new System.Windows.Forms.ComboBox();
            this.label91 = new System.Windows.Forms.Label();
            this.txtAreaTs1 = new System.Windows.Forms.TextBox();
            this.txtAreaTs2 = new System.Windows.Forms.TextBox();
            this.txtAreaTs3 = new System.Windows.Forms.TextBox();
            this.label92 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.label26 = new System.Windows.Forms.Label();
            this.cbSchoolList = new System.Windows.Forms.ComboBox();
            this.btnTemplate = new System.Windows.Forms.Button();
            this.btnFullSureen = new System.Windows.Forms.Button();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.label27 = new System.Windows.Forms.Label();
            this.cbMiddleSchool = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.cbNotAgentFee = new System.Windows.Forms.CheckBox();
            this.lbExpire1 = new System.Windows.Forms.Label();
            this.lbExpire2 = new System.Windows.Forms.Label();
            this.tabPage_HouseFollowUp = new System.Windows.Forms.TabPage();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.btnSetWater = new HouseClient.ImageButton();
            this.chkShopSewer = new System.Windows.Forms.CheckBox();
            this.chkShopRestaurant = new System.Windows.Forms.CheckBox();
            this.txtShopOther = new System.Windows.Forms.TextBox();
            this.txtShopHistory = new System.Windows.Forms.TextBox();
            this.label94 = new System.Windows.Forms.Label();
            this.label93 = new System.Windows.Forms.Label();
            this.rbShopRuning = new System.Windows.Forms.RadioButton();
            this.rbShopEmpty = new System.Windows.Forms.RadioButton();
            this.rbShopNew = new System.Windows.Forms.RadioButton();
            this.label95 = new System.Windows.Forms.Label();
            this.label96 = new System.Windows.Forms.Label();
            this.txtTransferPrice = new Gipmis.Client.Controls.NumericTextBox();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.numericTextBox1 = new Gipmis.Client.Controls.NumericTextBox();
            this.label97 = new System.Windows.Forms.Label();
            this.label98 = new System.Windows.Forms.Label();
            this.pnlDayPrice = new System.Windows.Forms.Panel();
            this.label100 = new System.Windows.Forms.Label();
            this.label99 = new System.Windows.Forms.Label();
            this.txtDayPrice = new Gipmis.Client.Controls.NumericTextBox();
            this.label103 = new System.Windows.Forms.Label();
            this.label102 = new System.Windows.Forms.Label();
            this.label101 = new System.Windows.Forms.Label();
            this.txtHouseNo = new System.Windows.Forms.TextBox();
            this.txtUnit = new System.Windows.Forms.TextBox();
            this.txtBuildingNo = new System.Windows.Forms.TextBox();
            this.cbYangHouse = new System.Windows.Forms.CheckBox();
            this.cbRentUnit = new System.Windows.Forms.ComboBox();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.linkSetModel = new System.Windows.Forms.LinkLabel();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.txtYezhuxintai = new System.Windows.Forms.TextBox();
            this.label104 = new System.Windows.Forms.Label();
            this.txtFuwujieshao = new System.Windows.Forms.TextBox();
            this.label106 = new System.Windows.Forms.Label();
            this.txtXiaoqupeitao = new System.Windows.Forms.TextBox();
            this.label105 = new System.Windows.Forms.Label();
            this.checkBox36 = new System.Windows.Forms.CheckBox();
            this.btnSetYezhu = new System.Windows.Forms.Button();
            this.txtVillaBaseArea = new Gipmis.Client.Controls.NumericTextBox();
            this.label108 = new System.Windows.Forms.Label();
            this.rbVilla_baseArea2 = new System.Windows.Forms.RadioButton();
            this.rbVilla_baseArea1 = new System.Windows.Forms.RadioButton();
            this.label107 = new System.Windows.Forms.Label();
            this.checkBox37 = new System.Windows.Forms.CheckBox();
            this.checkBox38 = new System.Windows.Forms.CheckBox();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.btnUploadVideo = new System.Windows.Forms.Button();
            this.lbVideoMsg = new System.Windows.Forms.Label();
            this.label110 = new System.Windows.Forms.Label();
            this.buildingvalue = new System.Windows.Forms.TextBox();
            this.buildingtype = new System.Windows.Forms.ComboBox();
            this.unit = new System.Windows.Forms.TextBox();
            this.unittype = new System.Windows.Forms.ComboBox();
            this.housenumber = new System.Windows.Forms.TextBox();
            this.label111 = new System.Windows.Forms.Label();
            this.cbIsOnlyHouse = new System.Windows.Forms.ComboBox();
            this.label112 = new System.Windows.Forms.Label();
            this.label113 = new System.Windows.Forms.Label();
            this.txtCommission = new Gipmis.Client.Controls.NumericTextBox();
            this.label114 = new System.Windows.Forms.Label();
            this.btnEditMode = new System.Windows.Forms.Button();
            this.label109 = new System.Windows.Forms.Label();
            this.btnClearVideo = new System.Windows.Forms.Button();
            this.label115 = new System.Windows.Forms.Label();
            this.label116 = new System.Windows.Forms.Label();
            this.btnOpenVideoDialog = new System.Windows.Forms.Button();
            this.label117 = new System.Windows.Forms.Label();
            this.pnlManager = new System.Windows.Forms.Panel();
            this.label118 = new System.Windows.Forms.Label();
            this.txtPropFee = new Gipmis.Client.Controls.NumericTextBox();
            this.txtPropCompany = new System.Windows.Forms.TextBox();
            this.label121 = new System.Windows.Forms.Label();
            this.label122 = new System.Windows.Forms.Label();
            this.label123 = new System.Windows.Forms.Label();
            this.button_OpenVideo = new System.Windows.Forms.Button();
            this.txtShopWidth = new Gipmis.Client.Controls.NumericTextBox();
            this.label125 = new System.Windows.Forms.Label();
            this.txtShopHeight = new Gipmis.Client.Controls.NumericTextBox();
            this.label124 = new System.Windows.Forms.Label();
            this.txtShopDeep = new Gipmis.Client.Controls.NumericTextBox();
            this.label126 = new System.Windows.Forms.Label();
            this.cbShopIndustry1 = new System.Windows.Forms.ComboBox();
            this.cbShopIndustry = new System.Windows.Forms.ComboBox();
            this.label127 = new System.Windows.Forms.Label();
            this.txtRentalIncome = new Gipmis.Client.Controls.NumericTextBox();
            this.label128 = new System.Windows.Forms.Label();
            this.cbShopStreet = new System.Windows.Forms.CheckBox();
            this.btnUseYezhu = new System.Windows.Forms.Button();
            this.txtUrl = new System.Windows.Forms.TextBox();
            this.cbYearFive = new System.Windows.Forms.CheckBox();
            this.cbYearTwo = new System.Windows.Forms.CheckBox();
            this.label129 = new System.Windows.Forms.Label();
            this.txtCheckCode = new System.Windows.Forms.TextBox();
            this.label130 = new System.Windows.Forms.Label();
            this.txtYjhTitle = new System.Windows.Forms.TextBox();
            this.label131 = new System.Windows.Forms.Label();
            this.txtVillaCheckCode = new System.Windows.Forms.TextBox();
            this.txtVillaYjhTitle = new System.Windows.Forms.TextBox();
            this.txtVillaCheckCompany = new System.Windows.Forms.TextBox();
            this.label132 = new System.Windows.Forms.Label();
            this.label133 = new System.Windows.Forms.Label();
            this.label134 = new System.Windows.Forms.Label();
            this.cbHeating = new System.Windows.Forms.ComboBox();
            this.txtTaxInfo = new System.Windows.Forms.TextBox();
            this.label136 = new System.Windows.Forms.Label();
            this.lbPicScale = new System.Windows.Forms.LinkLabel();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.cbCarType = new System.Windows.Forms.ComboBox();
            this.txtTransferP = new System.Windows.Forms.TextBox();
            this.label138 = new System.Windows.Forms.Label();
            this.lbCar = new System.Windows.Forms.Label();
            this.txtFloorHeight = new System.Windows.Forms.TextBox();
            this.lbFloorType = new System.Windows.Forms.Label();
            this.cbFloorType = new System.Windows.Forms.ComboBox();
            this.lbFloorNum = new System.Windows.Forms.Label();
            this.lbGround = new System.Windows.Forms.Label();
            this.cbGroundPov = new System.Windows.Forms.ComboBox();
            this.cbGroundUseing = new System.Windows.Forms.ComboBox();
            this.label137 = new System.Windows.Forms.Label();
            this.txtVillaHouseNo = new System.Windows.Forms.TextBox();
            this.txtVillaUnitNo = new System.Windows.Forms.TextBox();
            this.txtVillaBuildNo = new System.Windows.Forms.TextBox();
            this.label139 = new System.Windows.Forms.Label();
            this.label140 = new System.Windows.Forms.Label();
            this.cbVillaUnitType = new System.Windows.Forms.ComboBox();
            this.cbVillaBuildType = new System.Windows.Forms.ComboBox();
            this.rbVillaCar_2 = new System.Windows.Forms.RadioButton();
            this.rbVillaCar_1 = new System.Windows.Forms.RadioButton();
            this.txtWaterFee = new Gipmis.Client.Controls.NumericTextBox();
            this.txtElectronFee = new Gipmis.Client.Controls.NumericTextBox();
            this.label142 = new System.Windows.Forms.Label();
            this.label141 = new System.Windows.Forms.Label();
            this.btnBigVideo = new System.Windows.Forms.Button();
            this.lbVideoSize = new System.Windows.Forms.Label();
            this.pnlOffice = new System.Windows.Forms.Panel();
            this.cbHave21 = new System.Windows.Forms.CheckBox();
            this.cbHave22 = new System.Windows.Forms.CheckBox();
            this.cbRentCommission = new System.Windows.Forms.ComboBox();
            this.txtRentCommission = new Gipmis.Client.Controls.NumericTextBox();
            this.lbCommission = new System.Windows.Forms.Label();
            this.lbVillaCommission = new System.Windows.Forms.Label();
            this.cbVillaCommission = new System.Windows.Forms.ComboBox();
            this.txtVillaCommission = new Gipmis.Client.Controls.NumericTextBox();
            this.cbRentzf = new System.Windows.Forms.CheckBox();
            this.label143 = new System.Windows.Forms.Label();
            this.txtShopRentMinTime = new Gipmis.Client.Controls.NumericTextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label145 = new System.Windows.Forms.Label();
            this.txtShopRentFreeMonth = new Gipmis.Client.Controls.NumericTextBox();
            this.label144 = new System.Windows.Forms.Label();
            this.label146 = new System.Windows.Forms.Label();
            this.label147 = new System.Windows.Forms.Label();
            this.txtOfficeRentFreeMonth = new Gipmis.Client.Controls.NumericTextBox();
            this.txtOfficeRentTime = new Gipmis.Client.Controls.NumericTextBox();
            this.label148 = new System.Windows.Forms.Label();
            this.label149 = new System.Windows.Forms.Label();
            this.tabSpec = new System.Windows.Forms.TabControl();
            this.llImageCheck = new System.Windows.Forms.LinkLabel();
            this.btnCheckVideo = new System.Windows.Forms.Button();
            this.label150 = new System.Windows.Forms.Label();
            this.lbCreateVr = new System.Windows.Forms.LinkLabel();
            this.rbFeeTyp_3 = new System.Windows.Forms.RadioButton();
            this.rbFeeTyp_2 = new System.Windows.Forms.RadioButton();
            this.rbFeeTyp_1 = new System.Windows.Forms.RadioButton();
            this.cbAutoHushihao = new System.Windows.Forms.CheckBox();
            this.lbFactory = new System.Windows.Forms.Label();
            this.cbFactory = new System.Windows.Forms.ComboBox();
            this.lbFactoryType = new System.Windows.Forms.Label();
            this.lbFactoryNew = new System.Windows.Forms.Label();
            this.cbFactoryType = new System.Windows.Forms.ComboBox();
            this.cbFactoryNew = new System.Windows.Forms.ComboBox();
            this.lbStoreStuct = new System.Windows.Forms.Label();
            this.lbStoreType = new System.Windows.Forms.Label();
            this.label119 = new System.Windows.Forms.Label();
            this.cbStoreStuct = new System.Windows.Forms.ComboBox();
            this.cbStoreType = new System.Windows.Forms.ComboBox();
            this.btnCreateVideo = new System.Windows.Forms.Button();
            this.cbMusicList = new System.Windows.Forms.ComboBox();
            this.btnViewMusic = new System.Windows.Forms.Button();
            this.btnSelectMusic = new System.Windows.Forms.Button();
            this.btnQrCode = new System.Windows.Forms.Button();
            this.pbQrCode = new System.Windows.Forms.PictureBox();
            this.label120 = new System.Windows.Forms.Label();
            this.lbQr = new System.Windows.Forms.LinkLabel();
            this.btnke = new System.Windows.Forms.Button();
            this.txtShopCheckCode = new System.Windows.Forms.TextBox();
            this.label135 = new System.Windows.Forms.Label();
            this.txtOfficeCheckCode = new System.Windows.Forms.TextBox();
            this.label151 = new System.Windows.Forms.Label();
            this.lbOfficeQr = new System.Windows.Forms.LinkLabel();
            this.panel2.SuspendLayout();
            this.pnlDayPrice.SuspendLayout();
            this.pnlHouseType.SuspendLayout();
            this.pnlFloor.SuspendLayout();
            this.pnlManager.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbRent.SuspendLayout();
            this.gbFee.SuspendLayout();
            this.gbSellFee.SuspendLayout();
            this.pnlSell.SuspendLayout();
            this.panel9.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.tabPage11.SuspendLayout();
            this.tabPage12.SuspendLayout();
            this.pnlWaiting.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(7, 5);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(400, 150);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(5, 41);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(65, 12);
            this.label20.Text = "行政区域：";
            this.label20.AutoSize = true;
            // 
            // txtWymc
            // 
            this.txtWymc.Location = new System.Drawing.Point(73, 37);
            this.txtWymc.Name = "txtWymc";
            this.txtWymc.Size = new System.Drawing.Size(137, 20);
            this.txtWymc.FormattingEnabled = true;
            this.txtWymc.SelectedIndexChanged += new System.EventHandler(this.txtWymc_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.Text = "小区名称：";
            this.label1.AutoSize = true;
            // 
            // txtcommName
            // 
            this.txtcommName.Location = new System.Drawing.Point(73, 65);
            this.txtcommName.Name = "txtcommName";
            this.txtcommName.Size = new System.Drawing.Size(137, 21);
            this.txtcommName.TextChanged += new System.EventHandler(this.txtcommName_TextChanged);
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(5, 96);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(65, 12);
            this.label37.Text = "房源标题：";
            this.label37.AutoSize = true;
            // 
            // txtProName
            // 
            this.txtProName.Location = new System.Drawing.Point(73, 92);
            this.txtProName.Name = "txtProName";
            this.txtProName.Size = new System.Drawing.Size(300, 21);
            this.txtProName.MaxLength = 30;
            // 
            // txtRDQY
            // 
            this.txtRDQY.Location = new System.Drawing.Point(0, 0);
            this.txtRDQY.Name = "txtRDQY";
            this.txtRDQY.Size = new System.Drawing.Size(10, 21);
            this.txtRDQY.Visible = false;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(415, 14);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.Text = "售价：";
            this.label7.AutoSize = true;
            // 
            // txtprice
            // 
            this.txtprice.Location = new System.Drawing.Point(460, 10);
            this.txtprice.Name = "txtprice";
            this.txtprice.Size = new System.Drawing.Size(70, 21);
            this.txtprice.TextChanged += new System.EventHandler(this.txtprice_TextChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(532, 14);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 12);
            this.label12.Text = "万";
            this.label12.AutoSize = true;
            // 
            // cbRentUnit
            // 
            this.cbRentUnit.Location = new System.Drawing.Point(560, 10);
            this.cbRentUnit.Name = "cbRentUnit";
            this.cbRentUnit.Size = new System.Drawing.Size(95, 20);
            this.cbRentUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRentUnit.Items.AddRange(new object[] {
            "元/月",
            "元/平米/天",
            "元/平米/月"});
            this.cbRentUnit.Visible = false;
            // 
            // pnlDayPrice
            // 
            this.pnlDayPrice.Location = new System.Drawing.Point(665, 6);
            this.pnlDayPrice.Name = "pnlDayPrice";
            this.pnlDayPrice.Size = new System.Drawing.Size(290, 26);
            this.pnlDayPrice.Visible = false;
            // 
            // label99
            // 
            this.label99.Location = new System.Drawing.Point(0, 8);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(53, 12);
            this.label99.Text = "日租金：";
            this.label99.AutoSize = true;
            // 
            // txtDayPrice
            // 
            this.txtDayPrice.Location = new System.Drawing.Point(55, 4);
            this.txtDayPrice.Name = "txtDayPrice";
            this.txtDayPrice.Size = new System.Drawing.Size(60, 21);
            this.txtDayPrice.FloatCount = 2;
            this.txtDayPrice.TextChanged += new System.EventHandler(this.txtDayPrice_TextChanged);
            // 
            // label100
            // 
            this.label100.Location = new System.Drawing.Point(118, 8);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(71, 12);
            this.label100.Text = "元/平米/天";
            this.label100.AutoSize = true;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(415, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.Text = "产证面积：";
            this.label2.AutoSize = true;
            // 
            // txtbuildArea
            // 
            this.txtbuildArea.Location = new System.Drawing.Point(480, 37);
            this.txtbuildArea.Name = "txtbuildArea";
            this.txtbuildArea.Size = new System.Drawing.Size(60, 21);
            this.txtbuildArea.FloatCount = 2;
            this.txtbuildArea.TextChanged += new System.EventHandler(this.txtbuildArea_TextChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(542, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.Text = "平米";
            this.label4.AutoSize = true;
            // 
            // lbUseArea
            // 
            this.lbUseArea.Location = new System.Drawing.Point(600, 41);
            this.lbUseArea.Name = "lbUseArea";
            this.lbUseArea.Size = new System.Drawing.Size(65, 12);
            this.lbUseArea.Text = "实际面积：";
            this.lbUseArea.AutoSize = true;
            // 
            // txtUseArea
            // 
            this.txtUseArea.Location = new System.Drawing.Point(665, 37);
            this.txtUseArea.Name = "txtUseArea";
            this.txtUseArea.Size = new System.Drawing.Size(60, 21);
            this.txtUseArea.FloatCount = 2;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(727, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.Text = "平米";
            this.label5.AutoSize = true;
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(790, 41);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(41, 12);
            this.label38.Text = "年代：";
            this.label38.AutoSize = true;
            // 
            // txtHouseAge
            // 
            this.txtHouseAge.Location = new System.Drawing.Point(832, 37);
            this.txtHouseAge.Name = "txtHouseAge";
            this.txtHouseAge.Size = new System.Drawing.Size(80, 20);
            this.txtHouseAge.FormattingEnabled = true;
            // 
            // pnlHouseType
            // 
            this.pnlHouseType.Location = new System.Drawing.Point(410, 62);
            this.pnlHouseType.Name = "pnlHouseType";
            this.pnlHouseType.Size = new System.Drawing.Size(380, 28);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(5, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.Text = "户型：";
            this.label6.AutoSize = true;
            // 
            // txtroomNum
            // 
            this.txtroomNum.Location = new System.Drawing.Point(45, 4);
            this.txtroomNum.Name = "txtroomNum";
            this.txtroomNum.Size = new System.Drawing.Size(30, 21);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(77, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.Text = "室";
            this.label3.AutoSize = true;
            // 
            // txthallNum
            // 
            this.txthallNum.Location = new System.Drawing.Point(95, 4);
            this.txthallNum.Name = "txthallNum";
            this.txthallNum.Size = new System.Drawing.Size(30, 21);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(127, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.Text = "厅";
            this.label8.AutoSize = true;
            // 
            // txttoiletNum
            // 
            this.txttoiletNum.Location = new System.Drawing.Point(145, 4);
            this.txttoiletNum.Name = "txttoiletNum";
            this.txttoiletNum.Size = new System.Drawing.Size(30, 21);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(177, 8);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(17, 12);
            this.label19.Text = "卫";
            this.label19.AutoSize = true;
            // 
            // txtCookroomNum
            // 
            this.txtCookroomNum.Location = new System.Drawing.Point(195, 4);
            this.txtCookroomNum.Name = "txtCookroomNum";
            this.txtCookroomNum.Size = new System.Drawing.Size(30, 21);
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(227, 8);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(17, 12);
            this.label48.Text = "厨";
            this.label48.AutoSize = true;
            // 
            // txtBalconyNum
            // 
            this.txtBalconyNum.Location = new System.Drawing.Point(245, 4);
            this.txtBalconyNum.Name = "txtBalconyNum";
            this.txtBalconyNum.Size = new System.Drawing.Size(30, 21);
            // 
            // label49
            // 
            this.label49.Location = new System.Drawing.Point(277, 8);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(29, 12);
            this.label49.Text = "阳台";
            this.label49.AutoSize = true;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(800, 68);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(41, 12);
            this.label15.Text = "朝向：";
            this.label15.AutoSize = true;
            // 
            // cboHouseOri
            // 
            this.cboHouseOri.Location = new System.Drawing.Point(840, 64);
            this.cboHouseOri.Name = "cboHouseOri";
            this.cboHouseOri.Size = new System.Drawing.Size(80, 20);
            this.cboHouseOri.FormattingEnabled = true;
            this.cboHouseOri.Items.AddRange(new object[] {
            "南北",
            "南",
            "东南",
            "东",
            "西南",
            "北",
            "西",
            "东西",
            "东北",
            "西北"});
            // 
            // pnlFloor
            // 
            this.pnlFloor.Location = new System.Drawing.Point(410, 90);
            this.pnlFloor.Name = "pnlFloor";
            this.pnlFloor.Size = new System.Drawing.Size(550, 28);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(5, 8);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(41, 12);
            this.label14.Text = "楼层：";
            this.label14.AutoSize = true;
            // 
            // txtProFloor
            // 
            this.txtProFloor.Location = new System.Drawing.Point(45, 4);
            this.txtProFloor.Name = "txtProFloor";
            this.txtProFloor.Size = new System.Drawing.Size(35, 21);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(82, 8);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(11, 12);
            this.label10.Text = "/";
            this.label10.AutoSize = true;
            // 
            // txtFloorNum
            // 
            this.txtFloorNum.Location = new System.Drawing.Point(95, 4);
            this.txtFloorNum.Name = "txtFloorNum";
            this.txtFloorNum.Size = new System.Drawing.Size(35, 21);
            this.txtFloorNum.TextChanged += new System.EventHandler(this.txtFloorNum_TextChanged);
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(132, 8);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(17, 12);
            this.label33.Text = "层";
            this.label33.AutoSize = true;
            // 
            // cbNewHouse
            // 
            this.cbNewHouse.Location = new System.Drawing.Point(415, 124);
            this.cbNewHouse.Name = "cbNewHouse";
            this.cbNewHouse.Size = new System.Drawing.Size(50, 16);
            this.cbNewHouse.Text = "新房";
            this.cbNewHouse.AutoSize = true;
            // 
            // cbHaveKey
            // 
            this.cbHaveKey.Location = new System.Drawing.Point(470, 124);
            this.cbHaveKey.Name = "cbHaveKey";
            this.cbHaveKey.Size = new System.Drawing.Size(60, 16);
            this.cbHaveKey.Text = "有钥匙";
            this.cbHaveKey.AutoSize = true;
            // 
            // cbYangHouse
            // 
            this.cbYangHouse.Location = new System.Drawing.Point(535, 124);
            this.cbYangHouse.Name = "cbYangHouse";
            this.cbYangHouse.Size = new System.Drawing.Size(50, 16);
            this.cbYangHouse.Text = "洋房";
            this.cbYangHouse.AutoSize = true;
            // 
            // cbNotAgentFee
            // 
            this.cbNotAgentFee.Location = new System.Drawing.Point(590, 124);
            this.cbNotAgentFee.Name = "cbNotAgentFee";
            this.cbNotAgentFee.Size = new System.Drawing.Size(60, 16);
            this.cbNotAgentFee.Text = "免佣金";
            this.cbNotAgentFee.AutoSize = true;
            // 
            // pnlManager
            // 
            this.pnlManager.Location = new System.Drawing.Point(655, 118);
            this.pnlManager.Name = "pnlManager";
            this.pnlManager.Size = new System.Drawing.Size(300, 28);
            this.pnlManager.Visible = false;
            // 
            // label118
            // 
            this.label118.Location = new System.Drawing.Point(0, 8);
            this.label118.Name = "label118";
            this.label118.Size = new System.Drawing.Size(65, 12);
            this.label118.Text = "税费承担：";
            this.label118.AutoSize = true;
            // 
            // rbFeeTyp_1
            // 
            this.rbFeeTyp_1.Location = new System.Drawing.Point(65, 5);
            this.rbFeeTyp_1.Name = "rbFeeTyp_1";
            this.rbFeeTyp_1.Size = new System.Drawing.Size(75, 16);
            this.rbFeeTyp_1.Text = "买方承担";
            // 
            // rbFeeTyp_2
            // 
            this.rbFeeTyp_2.Location = new System.Drawing.Point(142, 5);
            this.rbFeeTyp_2.Name = "rbFeeTyp_2";
            this.rbFeeTyp_2.Size = new System.Drawing.Size(75, 16);
            this.rbFeeTyp_2.Text = "卖方承担";
            // 
            // rbFeeTyp_3
            // 
            this.rbFeeTyp_3.Location = new System.Drawing.Point(219, 5);
            this.rbFeeTyp_3.Name = "rbFeeTyp_3";
            this.rbFeeTyp_3.Size = new System.Drawing.Size(75, 16);
            this.rbFeeTyp_3.Text = "各自承担";
            this.rbFeeTyp_3.Checked = true;
            // 
            // pnlOffice
            // 
            this.pnlOffice.Location = new System.Drawing.Point(0, 0);
            this.pnlOffice.Name = "pnlOffice";
            this.pnlOffice.Size = new System.Drawing.Size(10, 10);
            this.pnlOffice.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(7, 158);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(650, 92);
            this.groupBox1.Text = "房源描述";
            // 
            // But_ContentHelper
            // 
            this.But_ContentHelper.Location = new System.Drawing.Point(662, 160);
            this.But_ContentHelper.Name = "But_ContentHelper";
            this.But_ContentHelper.Size = new System.Drawing.Size(20, 20);
            this.But_ContentHelper.Text = "帮我写内容";
            this.But_ContentHelper.Click += new System.EventHandler(this.But_ContentHelper_Click);
            // 
            // btnTemplate
            // 
            this.btnTemplate.Location = new System.Drawing.Point(687, 158);
            this.btnTemplate.Name = "btnTemplate";
            this.btnTemplate.Size = new System.Drawing.Size(70, 23);
            this.btnTemplate.Text = "模板";
            // 
            // btnFullSureen
            // 
            this.btnFullSureen.Location = new System.Drawing.Point(760, 158);
            this.btnFullSureen.Name = "btnFullSureen";
            this.btnFullSureen.Size = new System.Drawing.Size(75, 23);
            this.btnFullSureen.Text = "全屏编辑";
            this.btnFullSureen.Click += new System.EventHandler(this.btnFullSureen_Click);
            // 
            // btnEditMode
            // 
            this.btnEditMode.Location = new System.Drawing.Point(838, 158);
            this.btnEditMode.Name = "btnEditMode";
            this.btnEditMode.Size = new System.Drawing.Size(90, 23);
            this.btnEditMode.Text = "纯文本模式";
            this.btnEditMode.Click += new System.EventHandler(this.btnEditMode_Click);
            // 
            // btnHader
            // 
            this.btnHader.Location = new System.Drawing.Point(662, 190);
            this.btnHader.Name = "btnHader";
            this.btnHader.Size = new System.Drawing.Size(20, 20);
            this.btnHader.Text = "页眉";
            this.btnHader.Click += new System.EventHandler(this.btnHader_Click);
            // 
            // btnBottom
            // 
            this.btnBottom.Location = new System.Drawing.Point(687, 190);
            this.btnBottom.Name = "btnBottom";
            this.btnBottom.Size = new System.Drawing.Size(20, 20);
            this.btnBottom.Text = "页脚";
            this.btnBottom.Click += new System.EventHandler(this.btnBottom_Click);
            // 
            // lbExpire1
            // 
            this.lbExpire1.Location = new System.Drawing.Point(662, 220);
            this.lbExpire1.Name = "lbExpire1";
            this.lbExpire1.Size = new System.Drawing.Size(290, 12);
            this.lbExpire1.Text = "您的账号已到期，续费后才能保存房源";
            this.lbExpire1.AutoSize = true;
            this.lbExpire1.ForeColor = System.Drawing.Color.Red;
            // 
            // gbRent
            // 
            this.gbRent.Location = new System.Drawing.Point(9, 254);
            this.gbRent.Name = "gbRent";
            this.gbRent.Size = new System.Drawing.Size(949, 77);
            this.gbRent.Text = "出租房";
            this.gbRent.Visible = false;
            // 
            // cbRentSelAll
            // 
            this.cbRentSelAll.Location = new System.Drawing.Point(895, 50);
            this.cbRentSelAll.Name = "cbRentSelAll";
            this.cbRentSelAll.Size = new System.Drawing.Size(48, 16);
            this.cbRentSelAll.Text = "全选";
            this.cbRentSelAll.AutoSize = true;
            // 
            // linkLabel4
            // 
            this.linkLabel4.Location = new System.Drawing.Point(580, 338);
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.Size = new System.Drawing.Size(53, 12);
            this.linkLabel4.Text = "微信传图";
            this.linkLabel4.AutoSize = true;
            this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
            // 
            // btnSetWater
            // 
            this.btnSetWater.Location = new System.Drawing.Point(266, 11);
            this.btnSetWater.Name = "btnSetWater";
            this.btnSetWater.Size = new System.Drawing.Size(18, 18);
            this.btnSetWater.Text = "重新加水印";
            this.btnSetWater.Click += new System.EventHandler(this.btnSetWater_Click);
            // 
            // btnke
            // 
            this.btnke.Location = new System.Drawing.Point(180, 560);
            this.btnke.Name = "btnke";
            this.btnke.Size = new System.Drawing.Size(110, 23);
            this.btnke.Text = "申请勺子住宅";
            this.btnke.Click += new System.EventHandler(this.btnke_Click);
            // 
            // lbExpire2
            // 
            this.lbExpire2.Location = new System.Drawing.Point(400, 566);
            this.lbExpire2.Name = "lbExpire2";
            this.lbExpire2.Size = new System.Drawing.Size(290, 12);
            this.lbExpire2.Text = "您的账号已到期，续费后才能保存房源";
            this.lbExpire2.AutoSize = true;
            this.lbExpire2.ForeColor = System.Drawing.Color.Red;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.Visible = false;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(0, 0);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.Visible = false;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(0, 0);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(790, 558);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Text = "保存";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(875, 558);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlWaiting
            // 
            this.pnlWaiting.Location = new System.Drawing.Point(300, 180);
            this.pnlWaiting.Name = "pnlWaiting";
            this.pnlWaiting.Size = new System.Drawing.Size(360, 70);
            this.pnlWaiting.BackColor = System.Drawing.Color.White;
            this.pnlWaiting.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // pbWaiting
            // 
            this.pbWaiting.Location = new System.Drawing.Point(10, 15);
            this.pbWaiting.Name = "pbWaiting";
            this.pbWaiting.Size = new System.Drawing.Size(32, 32);
            // 
            // label89
            // 
            this.label89.Location = new System.Drawing.Point(50, 28);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(300, 12);
            this.label89.Text = "正在加载中，请稍等...";
            this.label89.AutoSize = true;
            // 
            // lbCreateVr
            // 
            this.lbCreateVr.Location = new System.Drawing.Point(600, 150);
            this.lbCreateVr.Name = "lbCreateVr";
            this.lbCreateVr.Size = new System.Drawing.Size(77, 12);
            this.lbCreateVr.Text = "生成VR视频";
            this.lbCreateVr.AutoSize = true;
            this.lbCreateVr.Visible = false;
            this.lbCreateVr.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbCreateVr_LinkClicked);
            this.rbVillaCar_1.CheckedChanged += new System.EventHandler(this.rbVillaCar_1_CheckedChanged);
            this.rbVillaCar_2.CheckedChanged += new System.EventHandler(this.rbVillaCar_1_CheckedChanged);
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.lbTransWater.Text = "水印教程";
            this.lbTransWater.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbTransWater_LinkClicked);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Controls.Add(this.txtWymc);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.txtcommName);
            this.panel2.Controls.Add(this.label37);
            this.panel2.Controls.Add(this.txtProName);
            this.panel2.Controls.Add(this.txtRDQY);
            this.panel2.Controls.Add(this.label46);
            this.panel2.Controls.Add(this.rbDataTypeSell);
            this.panel2.Controls.Add(this.rbDataTypeRent);
            this.panel2.Controls.Add(this.label28);
            this.panel2.Controls.Add(this.cbHouseType);
            this.panel2.Controls.Add(this.label50);
            this.panel2.Controls.Add(this.txtCommonName);
            this.panel2.Controls.Add(this.label29);
            this.panel2.Controls.Add(this.txtHouseCode);
            this.panel2.Controls.Add(this.But_TitleHelper);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.txtAddress);
            this.pnlDayPrice.Controls.Add(this.label99);
            this.pnlDayPrice.Controls.Add(this.txtDayPrice);
            this.pnlDayPrice.Controls.Add(this.label100);
            this.pnlHouseType.Controls.Add(this.label6);
            this.pnlHouseType.Controls.Add(this.txtroomNum);
            this.pnlHouseType.Controls.Add(this.label3);
            this.pnlHouseType.Controls.Add(this.txthallNum);
            this.pnlHouseType.Controls.Add(this.label8);
            this.pnlHouseType.Controls.Add(this.txttoiletNum);
            this.pnlHouseType.Controls.Add(this.label19);
            this.pnlHouseType.Controls.Add(this.txtCookroomNum);
            this.pnlHouseType.Controls.Add(this.label48);
            this.pnlHouseType.Controls.Add(this.txtBalconyNum);
            this.pnlHouseType.Controls.Add(this.label49);
            this.pnlFloor.Controls.Add(this.label14);
            this.pnlFloor.Controls.Add(this.txtProFloor);
            this.pnlFloor.Controls.Add(this.label10);
            this.pnlFloor.Controls.Add(this.txtFloorNum);
            this.pnlFloor.Controls.Add(this.label33);
            this.pnlFloor.Controls.Add(this.cbOtherAgent);
            this.pnlManager.Controls.Add(this.label118);
            this.pnlManager.Controls.Add(this.rbFeeTyp_1);
            this.pnlManager.Controls.Add(this.rbFeeTyp_2);
            this.pnlManager.Controls.Add(this.rbFeeTyp_3);
            this.gbRent.Controls.Add(this.cbRentSelAll);
            this.gbRent.Controls.Add(this.cbHave1);
            this.gbRent.Controls.Add(this.cbHave2);
            this.gbRent.Controls.Add(this.cbHave3);
            this.gbRent.Controls.Add(this.cbHave4);
            this.gbRent.Controls.Add(this.cbHave5);
            this.gbRent.Controls.Add(this.cbHave6);
            this.gbRent.Controls.Add(this.cbHave7);
            this.gbRent.Controls.Add(this.cbHave8);
            this.gbRent.Controls.Add(this.cbHave9);
            this.gbRent.Controls.Add(this.cbHave10);
            this.gbRent.Controls.Add(this.cbHave12);
            this.gbRent.Controls.Add(this.cbHave14);
            this.gbRent.Controls.Add(this.cbHave16);
            this.gbRent.Controls.Add(this.cbHave21);
            this.gbRent.Controls.Add(this.cbHave22);
            this.gbRent.Controls.Add(this.cbRentzf);
            this.gbRent.Controls.Add(this.checkBox25);
            this.gbRent.Controls.Add(this.checkBox36);
            this.gbRent.Controls.Add(this.checkBox37);
            this.gbRent.Controls.Add(this.checkBox38);
            this.gbRent.Controls.Add(this.label40);
            this.gbRent.Controls.Add(this.label41);
            this.gbRent.Controls.Add(this.label42);
            this.gbRent.Controls.Add(this.label43);
            this.gbRent.Controls.Add(this.label44);
            this.gbRent.Controls.Add(this.label45);
            this.gbRent.Controls.Add(this.label47);
            this.gbRent.Controls.Add(this.txtDepositNum);
            this.gbRent.Controls.Add(this.txtPayNum);
            this.gbRent.Controls.Add(this.rbRentModeAll);
            this.gbRent.Controls.Add(this.rbRentModeSingle);
            this.gbRent.Controls.Add(this.cbShareLimit);
            this.gbRent.Controls.Add(this.cbShareType);
            this.pnlWaiting.Controls.Add(this.pbWaiting);
            this.pnlWaiting.Controls.Add(this.label89);
            this.tabPage11.Controls.Add(this.lbCreateVr);
            this.tabPage1.Controls.Add(this.btnSetWater);
            // 
            // HouseEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(965, 592);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtprice);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cbRentUnit);
            this.Controls.Add(this.pnlDayPrice);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtbuildArea);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lbUseArea);
            this.Controls.Add(this.txtUseArea);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.txtHouseAge);
            this.Controls.Add(this.pnlHouseType);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.cboHouseOri);
            this.Controls.Add(this.pnlFloor);
            this.Controls.Add(this.cbNewHouse);
            this.Controls.Add(this.cbHaveKey);
            this.Controls.Add(this.cbYangHouse);
            this.Controls.Add(this.cbNotAgentFee);
            this.Controls.Add(this.pnlManager);
            this.Controls.Add(this.pnlOffice);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.But_ContentHelper);
            this.Controls.Add(this.btnTemplate);
            this.Controls.Add(this.btnFullSureen);
            this.Controls.Add(this.btnEditMode);
            this.Controls.Add(this.btnHader);
            this.Controls.Add(this.btnBottom);
            this.Controls.Add(this.lbExpire1);
            this.Controls.Add(this.gbRent);
            this.Controls.Add(this.linkLabel4);
            this.Controls.Add(this.btnke);
            this.Controls.Add(this.lbExpire2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlWaiting);
            this.Controls.Add(this.gbFee);
            this.Controls.Add(this.gbSellFee);
            this.Controls.Add(this.lbSetHousePic);
            this.Controls.Add(this.lbWaterSetting);
            this.Controls.Add(this.lbTransWater);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.txtUserDefine);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.tabControl1);
            this.pnlWaiting.BringToFront();
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "HouseEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "房源录入";
            this.panel2.ResumeLayout(false);
            this.pnlDayPrice.ResumeLayout(false);
            this.pnlHouseType.ResumeLayout(false);
            this.pnlFloor.ResumeLayout(false);
            this.pnlManager.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.gbRent.ResumeLayout(false);
            this.gbFee.ResumeLayout(false);
            this.gbSellFee.ResumeLayout(false);
            this.pnlSell.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage10.ResumeLayout(false);
            this.tabPage11.ResumeLayout(false);
            this.tabPage12.ResumeLayout(false);
            this.pnlWaiting.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
