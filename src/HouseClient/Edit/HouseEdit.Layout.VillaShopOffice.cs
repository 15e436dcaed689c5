namespace HouseClient
{
    partial class HouseEdit
    {
        private void InitializeComponentPart3() {
            this.txtVillaBuildNo.MaxLength = 11;
            this.txtVillaBuildNo.Name = "txtVillaBuildNo";
            this.txtVillaBuildNo.Size = new System.Drawing.Size(78, 21);
            this.txtVillaBuildNo.TabIndex = 110;
            this.txtVillaBuildNo.Text = "2";
            // 
            // label139
            // 
            this.label139.AutoSize = true;
            this.label139.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label139.Location = new System.Drawing.Point(436, 74);
            this.label139.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label139.Name = "label139";
            this.label139.Size = new System.Drawing.Size(17, 12);
            this.label139.TabIndex = 288;
            this.label139.Text = "室";
            // 
            // label140
            // 
            this.label140.AutoSize = true;
            this.label140.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label140.Location = new System.Drawing.Point(27, 73);
            this.label140.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label140.Name = "label140";
            this.label140.Size = new System.Drawing.Size(53, 12);
            this.label140.TabIndex = 287;
            this.label140.Text = "户室号：";
            // 
            // cbVillaUnitType
            // 
            this.cbVillaUnitType.FormattingEnabled = true;
            this.cbVillaUnitType.Items.AddRange(new object[] {
            "单元",
            "栋",
            "幢",
            "号",
            "号楼"});
            this.cbVillaUnitType.Location = new System.Drawing.Point(292, 71);
            this.cbVillaUnitType.Margin = new System.Windows.Forms.Padding(2);
            this.cbVillaUnitType.Name = "cbVillaUnitType";
            this.cbVillaUnitType.Size = new System.Drawing.Size(85, 20);
            this.cbVillaUnitType.TabIndex = 113;
            this.cbVillaUnitType.Text = "单元";
            // 
            // cbVillaBuildType
            // 
            this.cbVillaBuildType.FormattingEnabled = true;
            this.cbVillaBuildType.Items.AddRange(new object[] {
            "栋",
            "弄",
            "座",
            "号",
            "号楼",
            "胡同"});
            this.cbVillaBuildType.Location = new System.Drawing.Point(167, 71);
            this.cbVillaBuildType.Margin = new System.Windows.Forms.Padding(2);
            this.cbVillaBuildType.Name = "cbVillaBuildType";
            this.cbVillaBuildType.Size = new System.Drawing.Size(53, 20);
            this.cbVillaBuildType.TabIndex = 111;
            this.cbVillaBuildType.Text = "栋";
            // 
            // txtVillaCheckCode
            // 
            this.txtVillaCheckCode.Location = new System.Drawing.Point(83, 159);
            this.txtVillaCheckCode.Margin = new System.Windows.Forms.Padding(2);
            this.txtVillaCheckCode.Name = "txtVillaCheckCode";
            this.txtVillaCheckCode.Size = new System.Drawing.Size(139, 21);
            this.txtVillaCheckCode.TabIndex = 142;
            // 
            // txtVillaYjhTitle
            // 
            this.txtVillaYjhTitle.Location = new System.Drawing.Point(667, 159);
            this.txtVillaYjhTitle.Margin = new System.Windows.Forms.Padding(2);
            this.txtVillaYjhTitle.Name = "txtVillaYjhTitle";
            this.txtVillaYjhTitle.Size = new System.Drawing.Size(204, 21);
            this.txtVillaYjhTitle.TabIndex = 144;
            // 
            // txtVillaCheckCompany
            // 
            this.txtVillaCheckCompany.Location = new System.Drawing.Point(334, 159);
            this.txtVillaCheckCompany.Margin = new System.Windows.Forms.Padding(2);
            this.txtVillaCheckCompany.Name = "txtVillaCheckCompany";
            this.txtVillaCheckCompany.Size = new System.Drawing.Size(204, 21);
            this.txtVillaCheckCompany.TabIndex = 143;
            // 
            // label132
            // 
            this.label132.AutoSize = true;
            this.label132.Location = new System.Drawing.Point(603, 164);
            this.label132.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label132.Name = "label132";
            this.label132.Size = new System.Drawing.Size(65, 12);
            this.label132.TabIndex = 285;
            this.label132.Text = "委托编号：";
            // 
            // label133
            // 
            this.label133.AutoSize = true;
            this.label133.Location = new System.Drawing.Point(266, 163);
            this.label133.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label133.Name = "label133";
            this.label133.Size = new System.Drawing.Size(65, 12);
            this.label133.TabIndex = 286;
            this.label133.Text = "核验公司：";
            // 
            // label134
            // 
            this.label134.AutoSize = true;
            this.label134.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label134.Location = new System.Drawing.Point(15, 163);
            this.label134.Name = "label134";
            this.label134.Size = new System.Drawing.Size(65, 12);
            this.label134.TabIndex = 281;
            this.label134.Text = "核验编号：";
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label79.Location = new System.Drawing.Point(16, 135);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(65, 12);
            this.label79.TabIndex = 276;
            this.label79.Text = "建筑结构：";
            // 
            // cbVillaJzjg
            // 
            this.cbVillaJzjg.FormattingEnabled = true;
            this.cbVillaJzjg.Items.AddRange(new object[] {
            "混合",
            "砖木",
            "砖混",
            "框架"});
            this.cbVillaJzjg.Location = new System.Drawing.Point(82, 131);
            this.cbVillaJzjg.Name = "cbVillaJzjg";
            this.cbVillaJzjg.Size = new System.Drawing.Size(108, 20);
            this.cbVillaJzjg.TabIndex = 131;
            this.cbVillaJzjg.Text = "混合";
            // 
            // cbVillaforward
            // 
            this.cbVillaforward.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVillaforward.FormattingEnabled = true;
            this.cbVillaforward.Items.AddRange(new object[] {
            "东",
            "南",
            "西",
            "北"});
            this.cbVillaforward.Location = new System.Drawing.Point(82, 40);
            this.cbVillaforward.Name = "cbVillaforward";
            this.cbVillaforward.Size = new System.Drawing.Size(108, 20);
            this.cbVillaforward.TabIndex = 106;
            // 
            // cbVillaStructure
            // 
            this.cbVillaStructure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVillaStructure.FormattingEnabled = true;
            this.cbVillaStructure.Items.AddRange(new object[] {
            "平层",
            "挑高"});
            this.cbVillaStructure.Location = new System.Drawing.Point(670, 12);
            this.cbVillaStructure.Name = "cbVillaStructure";
            this.cbVillaStructure.Size = new System.Drawing.Size(110, 20);
            this.cbVillaStructure.TabIndex = 105;
            // 
            // cbVillaBuildingType
            // 
            this.cbVillaBuildingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVillaBuildingType.FormattingEnabled = true;
            this.cbVillaBuildingType.Items.AddRange(new object[] {
            "独栋",
            "双拼",
            "联排",
            "叠加"});
            this.cbVillaBuildingType.Location = new System.Drawing.Point(82, 13);
            this.cbVillaBuildingType.Name = "cbVillaBuildingType";
            this.cbVillaBuildingType.Size = new System.Drawing.Size(108, 20);
            this.cbVillaBuildingType.TabIndex = 101;
            // 
            // txtVillaCarCount
            // 
            this.txtVillaCarCount.FloatCount = 0;
            this.txtVillaCarCount.Location = new System.Drawing.Point(785, 100);
            this.txtVillaCarCount.MaxLength = 11;
            this.txtVillaCarCount.Name = "txtVillaCarCount";
            this.txtVillaCarCount.Size = new System.Drawing.Size(65, 21);
            this.txtVillaCarCount.TabIndex = 129;
            this.txtVillaCarCount.Visible = false;
            // 
            // txtVillaBaseArea
            // 
            this.txtVillaBaseArea.FloatCount = 2;
            this.txtVillaBaseArea.Location = new System.Drawing.Point(785, 70);
            this.txtVillaBaseArea.MaxLength = 11;
            this.txtVillaBaseArea.Name = "txtVillaBaseArea";
            this.txtVillaBaseArea.Size = new System.Drawing.Size(65, 21);
            this.txtVillaBaseArea.TabIndex = 117;
            this.txtVillaBaseArea.Visible = false;
            // 
            // txtVillaGarden
            // 
            this.txtVillaGarden.FloatCount = 2;
            this.txtVillaGarden.Location = new System.Drawing.Point(785, 41);
            this.txtVillaGarden.MaxLength = 11;
            this.txtVillaGarden.Name = "txtVillaGarden";
            this.txtVillaGarden.Size = new System.Drawing.Size(65, 21);
            this.txtVillaGarden.TabIndex = 109;
            this.txtVillaGarden.Visible = false;
            // 
            // txtVillaNumber
            // 
            this.txtVillaNumber.FloatCount = 0;
            this.txtVillaNumber.Location = new System.Drawing.Point(453, 11);
            this.txtVillaNumber.MaxLength = 11;
            this.txtVillaNumber.Name = "txtVillaNumber";
            this.txtVillaNumber.Size = new System.Drawing.Size(41, 21);
            this.txtVillaNumber.TabIndex = 104;
            this.txtVillaNumber.Visible = false;
            // 
            // cbVillaFitment
            // 
            this.cbVillaFitment.Items.AddRange(new object[] {
            "毛坯",
            "普通装修",
            "中装",
            "精装修",
            "豪华装修",
            "其它"});
            this.cbVillaFitment.Location = new System.Drawing.Point(667, 130);
            this.cbVillaFitment.Name = "cbVillaFitment";
            this.cbVillaFitment.Size = new System.Drawing.Size(108, 20);
            this.cbVillaFitment.TabIndex = 132;
            this.cbVillaFitment.Text = "普通装修";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(603, 134);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 272;
            this.label13.Text = "装修情况：";
            // 
            // lbVillaCar
            // 
            this.lbVillaCar.AutoSize = true;
            this.lbVillaCar.Location = new System.Drawing.Point(495, 15);
            this.lbVillaCar.Name = "lbVillaCar";
            this.lbVillaCar.Size = new System.Drawing.Size(17, 12);
            this.lbVillaCar.TabIndex = 270;
            this.lbVillaCar.Text = "个";
            this.lbVillaCar.Visible = false;
            // 
            // lbVillaCarCount
            // 
            this.lbVillaCarCount.AutoSize = true;
            this.lbVillaCarCount.Location = new System.Drawing.Point(857, 105);
            this.lbVillaCarCount.Name = "lbVillaCarCount";
            this.lbVillaCarCount.Size = new System.Drawing.Size(17, 12);
            this.lbVillaCarCount.TabIndex = 270;
            this.lbVillaCarCount.Text = "个";
            this.lbVillaCarCount.Visible = false;
            // 
            // label108
            // 
            this.label108.AutoSize = true;
            this.label108.Location = new System.Drawing.Point(857, 75);
            this.label108.Name = "label108";
            this.label108.Size = new System.Drawing.Size(41, 12);
            this.label108.TabIndex = 270;
            this.label108.Text = "平方米";
            this.label108.Visible = false;
            // 
            // lbVillaGarden
            // 
            this.lbVillaGarden.AutoSize = true;
            this.lbVillaGarden.Location = new System.Drawing.Point(857, 46);
            this.lbVillaGarden.Name = "lbVillaGarden";
            this.lbVillaGarden.Size = new System.Drawing.Size(41, 12);
            this.lbVillaGarden.TabIndex = 270;
            this.lbVillaGarden.Text = "平方米";
            this.lbVillaGarden.Visible = false;
            // 
            // label107
            // 
            this.label107.AutoSize = true;
            this.label107.Location = new System.Drawing.Point(604, 74);
            this.label107.Name = "label107";
            this.label107.Size = new System.Drawing.Size(53, 12);
            this.label107.TabIndex = 268;
            this.label107.Text = "地下室：";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(602, 104);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(65, 12);
            this.label58.TabIndex = 268;
            this.label58.Text = "车    位：";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(604, 45);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(65, 12);
            this.label55.TabIndex = 268;
            this.label55.Text = "花    园：";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(604, 15);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(65, 12);
            this.label52.TabIndex = 268;
            this.label52.Text = "厅 结 构：";
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.White;
            this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel9.Controls.Add(this.cbVillaHave_4);
            this.panel9.Controls.Add(this.cbVillaHave_All);
            this.panel9.Controls.Add(this.cbVillaHave_3);
            this.panel9.Controls.Add(this.cbVillaHave_1);
            this.panel9.Controls.Add(this.cbVillaHave_2);
            this.panel9.Location = new System.Drawing.Point(82, 100);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(340, 24);
            this.panel9.TabIndex = 267;
            // 
            // cbVillaHave_4
            // 
            this.cbVillaHave_4.AutoSize = true;
            this.cbVillaHave_4.Location = new System.Drawing.Point(181, 3);
            this.cbVillaHave_4.Name = "cbVillaHave_4";
            this.cbVillaHave_4.Size = new System.Drawing.Size(60, 16);
            this.cbVillaHave_4.TabIndex = 125;
            this.cbVillaHave_4.Text = "阳光房";
            this.cbVillaHave_4.UseVisualStyleBackColor = true;
            // 
            // cbVillaHave_All
            // 
            this.cbVillaHave_All.AutoSize = true;
            this.cbVillaHave_All.Location = new System.Drawing.Point(287, 3);
            this.cbVillaHave_All.Name = "cbVillaHave_All";
            this.cbVillaHave_All.Size = new System.Drawing.Size(48, 16);
            this.cbVillaHave_All.TabIndex = 126;
            this.cbVillaHave_All.Text = "全选";
            this.cbVillaHave_All.UseVisualStyleBackColor = true;
            this.cbVillaHave_All.CheckedChanged += new System.EventHandler(this.cbVillaHave_All_CheckedChanged);
            // 
            // cbVillaHave_3
            // 
            this.cbVillaHave_3.AutoSize = true;
            this.cbVillaHave_3.Location = new System.Drawing.Point(114, 3);
            this.cbVillaHave_3.Name = "cbVillaHave_3";
            this.cbVillaHave_3.Size = new System.Drawing.Size(60, 16);
            this.cbVillaHave_3.TabIndex = 123;
            this.cbVillaHave_3.Text = "游泳池";
            this.cbVillaHave_3.UseVisualStyleBackColor = true;
            // 
            // cbVillaHave_1
            // 
            this.cbVillaHave_1.AutoSize = true;
            this.cbVillaHave_1.Location = new System.Drawing.Point(4, 3);
            this.cbVillaHave_1.Name = "cbVillaHave_1";
            this.cbVillaHave_1.Size = new System.Drawing.Size(48, 16);
            this.cbVillaHave_1.TabIndex = 121;
            this.cbVillaHave_1.Text = "露台";
            this.cbVillaHave_1.UseVisualStyleBackColor = true;
            // 
            // cbVillaHave_2
            // 
            this.cbVillaHave_2.AutoSize = true;
            this.cbVillaHave_2.Location = new System.Drawing.Point(59, 3);
            this.cbVillaHave_2.Name = "cbVillaHave_2";
            this.cbVillaHave_2.Size = new System.Drawing.Size(48, 16);
            this.cbVillaHave_2.TabIndex = 122;
            this.cbVillaHave_2.Text = "阁楼";
            this.cbVillaHave_2.UseVisualStyleBackColor = true;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(275, 15);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(65, 12);
            this.label57.TabIndex = 266;
            this.label57.Text = "车    库：";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(16, 46);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(65, 12);
            this.label54.TabIndex = 266;
            this.label54.Text = "进门朝向：";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(16, 106);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(65, 12);
            this.label61.TabIndex = 266;
            this.label61.Text = "配套设施：";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(16, 16);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(65, 12);
            this.label53.TabIndex = 266;
            this.label53.Text = "建筑形式：";
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.White;
            this.tabPage4.Controls.Add(this.txtShopCheckCode);
            this.tabPage4.Controls.Add(this.label135);
            this.tabPage4.Controls.Add(this.label145);
            this.tabPage4.Controls.Add(this.label143);
            this.tabPage4.Controls.Add(this.txtShopRentFreeMonth);
            this.tabPage4.Controls.Add(this.txtShopRentMinTime);
            this.tabPage4.Controls.Add(this.label144);
            this.tabPage4.Controls.Add(this.label34);
            this.tabPage4.Controls.Add(this.txtShopDeep);
            this.tabPage4.Controls.Add(this.label126);
            this.tabPage4.Controls.Add(this.txtShopWidth);
            this.tabPage4.Controls.Add(this.label125);
            this.tabPage4.Controls.Add(this.txtShopHeight);
            this.tabPage4.Controls.Add(this.label124);
            this.tabPage4.Controls.Add(this.label98);
            this.tabPage4.Controls.Add(this.txtTransferPrice);
            this.tabPage4.Controls.Add(this.rbShopRuning);
            this.tabPage4.Controls.Add(this.rbShopEmpty);
            this.tabPage4.Controls.Add(this.rbShopNew);
            this.tabPage4.Controls.Add(this.cbShopStreet);
            this.tabPage4.Controls.Add(this.chkShopSewer);
            this.tabPage4.Controls.Add(this.chkShopRestaurant);
            this.tabPage4.Controls.Add(this.txtShopOther);
            this.tabPage4.Controls.Add(this.txtShopHistory);
            this.tabPage4.Controls.Add(this.txtWaterFee);
            this.tabPage4.Controls.Add(this.txtElectronFee);
            this.tabPage4.Controls.Add(this.txtRentalIncome);
            this.tabPage4.Controls.Add(this.txtShopSrvFee);
            this.tabPage4.Controls.Add(this.cbShopIsSplit);
            this.tabPage4.Controls.Add(this.cbShopIndustry1);
            this.tabPage4.Controls.Add(this.cbShopIndustry);
            this.tabPage4.Controls.Add(this.cbShopType);
            this.tabPage4.Controls.Add(this.cbShopBuildType);
            this.tabPage4.Controls.Add(this.cbShopFitment);
            this.tabPage4.Controls.Add(this.label70);
            this.tabPage4.Controls.Add(this.txtShopSrvCompany);
            this.tabPage4.Controls.Add(this.panel14);
            this.tabPage4.Controls.Add(this.panel13);
            this.tabPage4.Controls.Add(this.label66);
            this.tabPage4.Controls.Add(this.label97);
            this.tabPage4.Controls.Add(this.label65);
            this.tabPage4.Controls.Add(this.label64);
            this.tabPage4.Controls.Add(this.label69);
            this.tabPage4.Controls.Add(this.label68);
            this.tabPage4.Controls.Add(this.label67);
            this.tabPage4.Controls.Add(this.label95);
            this.tabPage4.Controls.Add(this.label128);
            this.tabPage4.Controls.Add(this.label96);
            this.tabPage4.Controls.Add(this.label94);
            this.tabPage4.Controls.Add(this.label93);
            this.tabPage4.Controls.Add(this.label127);
            this.tabPage4.Controls.Add(this.label63);
            this.tabPage4.Controls.Add(this.label62);
            this.tabPage4.Controls.Add(this.label142);
            this.tabPage4.Controls.Add(this.label141);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(941, 188);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "商铺信息";
            // 
            // txtShopCheckCode
            // 
            this.txtShopCheckCode.Location = new System.Drawing.Point(598, 162);
            this.txtShopCheckCode.Margin = new System.Windows.Forms.Padding(2);
            this.txtShopCheckCode.Name = "txtShopCheckCode";
            this.txtShopCheckCode.Size = new System.Drawing.Size(99, 21);
            this.txtShopCheckCode.TabIndex = 301;
            // 
            // label135
            // 
            this.label135.AutoSize = true;
            this.label135.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label135.Location = new System.Drawing.Point(534, 166);
            this.label135.Name = "label135";
            this.label135.Size = new System.Drawing.Size(65, 12);
            this.label135.TabIndex = 289;
            this.label135.Text = "核验编号：";
            // 
            // label145
            // 
            this.label145.AutoSize = true;
            this.label145.Location = new System.Drawing.Point(914, 164);
            this.label145.Name = "label145";
            this.label145.Size = new System.Drawing.Size(17, 12);
            this.label145.TabIndex = 288;
            this.label145.Text = "月";
            // 
            // label143
            // 
            this.label143.AutoSize = true;
            this.label143.Location = new System.Drawing.Point(799, 165);
            this.label143.Name = "label143";
            this.label143.Size = new System.Drawing.Size(17, 12);
            this.label143.TabIndex = 288;
            this.label143.Text = "月";
            // 
            // txtShopRentFreeMonth
            // 
            this.txtShopRentFreeMonth.FloatCount = 2;
            this.txtShopRentFreeMonth.Location = new System.Drawing.Point(866, 160);
            this.txtShopRentFreeMonth.MaxLength = 11;
            this.txtShopRentFreeMonth.Name = "txtShopRentFreeMonth";
            this.txtShopRentFreeMonth.Size = new System.Drawing.Size(47, 21);
            this.txtShopRentFreeMonth.TabIndex = 302;
            // 
            // txtShopRentMinTime
            // 
            this.txtShopRentMinTime.FloatCount = 2;
            this.txtShopRentMinTime.Location = new System.Drawing.Point(751, 161);
            this.txtShopRentMinTime.MaxLength = 11;
            this.txtShopRentMinTime.Name = "txtShopRentMinTime";
            this.txtShopRentMinTime.Size = new System.Drawing.Size(47, 21);
            this.txtShopRentMinTime.TabIndex = 302;
            // 
            // label144
            // 
            this.label144.AutoSize = true;
            this.label144.Location = new System.Drawing.Point(821, 165);
            this.label144.Name = "label144";
            this.label144.Size = new System.Drawing.Size(53, 12);
            this.label144.TabIndex = 286;
            this.label144.Text = "免租期：";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(706, 166);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(53, 12);
            this.label34.TabIndex = 286;
            this.label34.Text = "起租期：";
            // 
            // txtShopDeep
            // 
            this.txtShopDeep.FloatCount = 2;
            this.txtShopDeep.Location = new System.Drawing.Point(865, 55);
            this.txtShopDeep.MaxLength = 11;
            this.txtShopDeep.Name = "txtShopDeep";
            this.txtShopDeep.Size = new System.Drawing.Size(49, 21);
            this.txtShopDeep.TabIndex = 233;
            // 
            // label126
            // 
            this.label126.AutoSize = true;
            this.label126.Location = new System.Drawing.Point(827, 59);
            this.label126.Name = "label126";
            this.label126.Size = new System.Drawing.Size(41, 12);
            this.label126.TabIndex = 284;
            this.label126.Text = "进深：";
            // 
            // txtShopWidth
            // 
            this.txtShopWidth.FloatCount = 2;
            this.txtShopWidth.Location = new System.Drawing.Point(865, 31);
            this.txtShopWidth.MaxLength = 11;
            this.txtShopWidth.Name = "txtShopWidth";
            this.txtShopWidth.Size = new System.Drawing.Size(49, 21);
            this.txtShopWidth.TabIndex = 232;
            // 
            // label125
            // 
            this.label125.AutoSize = true;
            this.label125.Location = new System.Drawing.Point(827, 35);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(41, 12);
            this.label125.TabIndex = 284;
            this.label125.Text = "面宽：";
            // 
            // txtShopHeight
            // 
            this.txtShopHeight.FloatCount = 2;
            this.txtShopHeight.Location = new System.Drawing.Point(865, 4);
            this.txtShopHeight.MaxLength = 11;
            this.txtShopHeight.Name = "txtShopHeight";
            this.txtShopHeight.Size = new System.Drawing.Size(49, 21);
            this.txtShopHeight.TabIndex = 231;
            // 
            // label124
            // 
            this.label124.AutoSize = true;
            this.label124.Location = new System.Drawing.Point(827, 8);
            this.label124.Name = "label124";
            this.label124.Size = new System.Drawing.Size(41, 12);
            this.label124.TabIndex = 284;
            this.label124.Text = "层高：";
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.Location = new System.Drawing.Point(685, 36);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(29, 12);
            this.label98.TabIndex = 283;
            this.label98.Text = "其他";
            // 
            // txtTransferPrice
            // 
            this.txtTransferPrice.FloatCount = 2;
            this.txtTransferPrice.Location = new System.Drawing.Point(542, 6);
            this.txtTransferPrice.MaxLength = 11;
            this.txtTransferPrice.Name = "txtTransferPrice";
            this.txtTransferPrice.Size = new System.Drawing.Size(47, 21);
            this.txtTransferPrice.TabIndex = 202;
            // 
            // rbShopRuning
            // 
            this.rbShopRuning.AutoSize = true;
            this.rbShopRuning.Location = new System.Drawing.Point(650, 61);
            this.rbShopRuning.Name = "rbShopRuning";
            this.rbShopRuning.Size = new System.Drawing.Size(59, 16);
            this.rbShopRuning.TabIndex = 225;
            this.rbShopRuning.TabStop = true;
            this.rbShopRuning.Text = "营业中";
            this.rbShopRuning.UseVisualStyleBackColor = true;
            // 
            // rbShopEmpty
            // 
            this.rbShopEmpty.AutoSize = true;
            this.rbShopEmpty.Location = new System.Drawing.Point(596, 61);
            this.rbShopEmpty.Name = "rbShopEmpty";
            this.rbShopEmpty.Size = new System.Drawing.Size(47, 16);
            this.rbShopEmpty.TabIndex = 224;
            this.rbShopEmpty.TabStop = true;
            this.rbShopEmpty.Text = "空铺";
            this.rbShopEmpty.UseVisualStyleBackColor = true;
            // 
            // rbShopNew
            // 
            this.rbShopNew.AutoSize = true;
            this.rbShopNew.Location = new System.Drawing.Point(542, 61);
            this.rbShopNew.Name = "rbShopNew";
            this.rbShopNew.Size = new System.Drawing.Size(47, 16);
            this.rbShopNew.TabIndex = 223;
            this.rbShopNew.TabStop = true;
            this.rbShopNew.Text = "新铺";
            this.rbShopNew.UseVisualStyleBackColor = true;
            // 
            // cbShopStreet
            // 
            this.cbShopStreet.AutoSize = true;
            this.cbShopStreet.Location = new System.Drawing.Point(542, 86);
            this.cbShopStreet.Name = "cbShopStreet";
            this.cbShopStreet.Size = new System.Drawing.Size(48, 16);
            this.cbShopStreet.TabIndex = 243;
            this.cbShopStreet.Text = "临街";
            this.cbShopStreet.UseVisualStyleBackColor = true;
            // 
            // chkShopSewer
            // 
            this.chkShopSewer.AutoSize = true;
            this.chkShopSewer.Location = new System.Drawing.Point(618, 35);
            this.chkShopSewer.Name = "chkShopSewer";
            this.chkShopSewer.Size = new System.Drawing.Size(60, 16);
            this.chkShopSewer.TabIndex = 214;
            this.chkShopSewer.Text = "无下水";
            this.chkShopSewer.UseVisualStyleBackColor = true;
            // 
            // chkShopRestaurant
            // 
            this.chkShopRestaurant.AutoSize = true;
            this.chkShopRestaurant.Location = new System.Drawing.Point(542, 35);
            this.chkShopRestaurant.Name = "chkShopRestaurant";
            this.chkShopRestaurant.Size = new System.Drawing.Size(72, 16);
            this.chkShopRestaurant.TabIndex = 213;
            this.chkShopRestaurant.Text = "不可餐饮";
            this.chkShopRestaurant.UseVisualStyleBackColor = true;
            // 
            // txtShopOther
            // 
            this.txtShopOther.Location = new System.Drawing.Point(716, 32);
            this.txtShopOther.MaxLength = 10;
            this.txtShopOther.Name = "txtShopOther";
            this.txtShopOther.Size = new System.Drawing.Size(106, 21);
            this.txtShopOther.TabIndex = 215;
            // 
            // txtShopHistory
            // 
            this.txtShopHistory.Location = new System.Drawing.Point(716, 6);
            this.txtShopHistory.MaxLength = 20;
            this.txtShopHistory.Name = "txtShopHistory";
            this.txtShopHistory.Size = new System.Drawing.Size(106, 21);
            this.txtShopHistory.TabIndex = 204;
            // 
            // txtWaterFee
            // 
            this.txtWaterFee.FloatCount = 2;
            this.txtWaterFee.Location = new System.Drawing.Point(812, 83);
            this.txtWaterFee.MaxLength = 11;
            this.txtWaterFee.Name = "txtWaterFee";
            this.txtWaterFee.Size = new System.Drawing.Size(68, 21);
            this.txtWaterFee.TabIndex = 244;
            // 
            // txtElectronFee
            // 
            this.txtElectronFee.FloatCount = 2;
            this.txtElectronFee.Location = new System.Drawing.Point(703, 83);
            this.txtElectronFee.MaxLength = 11;
            this.txtElectronFee.Name = "txtElectronFee";
            this.txtElectronFee.Size = new System.Drawing.Size(60, 21);
            this.txtElectronFee.TabIndex = 243;
            // 
            // txtRentalIncome
            // 
            this.txtRentalIncome.FloatCount = 2;
            this.txtRentalIncome.Location = new System.Drawing.Point(417, 83);
            this.txtRentalIncome.MaxLength = 11;
            this.txtRentalIncome.Name = "txtRentalIncome";
            this.txtRentalIncome.Size = new System.Drawing.Size(102, 21);
            this.txtRentalIncome.TabIndex = 242;
            // 
            // txtShopSrvFee
            // 
            this.txtShopSrvFee.FloatCount = 2;
            this.txtShopSrvFee.Location = new System.Drawing.Point(82, 31);
            this.txtShopSrvFee.MaxLength = 11;
            this.txtShopSrvFee.Name = "txtShopSrvFee";
            this.txtShopSrvFee.Size = new System.Drawing.Size(102, 21);
            this.txtShopSrvFee.TabIndex = 211;
            // 
            // cbShopIsSplit
            // 
            this.cbShopIsSplit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbShopIsSplit.FormattingEnabled = true;
            this.cbShopIsSplit.Items.AddRange(new object[] {
            "可分割",
            "不可分割"});
            this.cbShopIsSplit.Location = new System.Drawing.Point(82, 58);
            this.cbShopIsSplit.Name = "cbShopIsSplit";
            this.cbShopIsSplit.Size = new System.Drawing.Size(100, 20);
            this.cbShopIsSplit.TabIndex = 221;
            // 
            // cbShopIndustry1
            // 
            this.cbShopIndustry1.FormattingEnabled = true;
            this.cbShopIndustry1.Location = new System.Drawing.Point(195, 83);
            this.cbShopIndustry1.Name = "cbShopIndustry1";
            this.cbShopIndustry1.Size = new System.Drawing.Size(110, 20);
            this.cbShopIndustry1.TabIndex = 242;
            // 
            // cbShopIndustry
            // 
            this.cbShopIndustry.FormattingEnabled = true;
            this.cbShopIndustry.Location = new System.Drawing.Point(82, 83);
            this.cbShopIndustry.Name = "cbShopIndustry";
            this.cbShopIndustry.Size = new System.Drawing.Size(100, 20);
            this.cbShopIndustry.TabIndex = 241;
            // 
            // cbShopType
            // 
            this.cbShopType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbShopType.FormattingEnabled = true;
            this.cbShopType.Items.AddRange(new object[] {
            "店铺",
            "摊位",
            "柜台"});
            this.cbShopType.Location = new System.Drawing.Point(328, 5);
            this.cbShopType.Name = "cbShopType";
            this.cbShopType.Size = new System.Drawing.Size(100, 20);
            this.cbShopType.TabIndex = 201;
            // 
            // cbShopBuildType
            // 
            this.cbShopBuildType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbShopBuildType.FormattingEnabled = true;
            this.cbShopBuildType.Items.AddRange(new object[] {
            "住宅底商",
            "商业街",
            "酒店",
            "旅游",
            "社区",
            "沿街门脸 ",
            "写字楼配套",
            "购物中心",
            "综合体",
            "卖场"});
            this.cbShopBuildType.Location = new System.Drawing.Point(82, 5);
            this.cbShopBuildType.Name = "cbShopBuildType";
            this.cbShopBuildType.Size = new System.Drawing.Size(100, 20);
            this.cbShopBuildType.TabIndex = 200;
            // 
            // cbShopFitment
            // 
            this.cbShopFitment.Items.AddRange(new object[] {
            "毛坯",
            "普通装修",
            "精装修"});
            this.cbShopFitment.Location = new System.Drawing.Point(328, 58);
            this.cbShopFitment.Name = "cbShopFitment";
            this.cbShopFitment.Size = new System.Drawing.Size(100, 20);
            this.cbShopFitment.TabIndex = 222;
            this.cbShopFitment.Text = "普通装修";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label70.Location = new System.Drawing.Point(266, 60);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(65, 12);
            this.label70.TabIndex = 274;
            this.label70.Text = "装修情况：";
            // 
            // txtShopSrvCompany
            // 
            this.txtShopSrvCompany.Location = new System.Drawing.Point(328, 31);
            this.txtShopSrvCompany.Name = "txtShopSrvCompany";
            this.txtShopSrvCompany.Size = new System.Drawing.Size(134, 21);
            this.txtShopSrvCompany.TabIndex = 212;
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.White;
            this.panel14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel14.Location = new System.Drawing.Point(81, 158);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(449, 28);
            this.panel14.TabIndex = 269;
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.White;
            this.panel13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel13.Location = new System.Drawing.Point(81, 110);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(850, 42);
            this.panel13.TabIndex = 269;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(266, 35);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(65, 12);
            this.label66.TabIndex = 268;
            this.label66.Text = "物业公司：";
            // 
            // label97
            // 
            this.label97.AutoSize = true;
            this.label97.Location = new System.Drawing.Point(590, 11);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(17, 12);
            this.label97.TabIndex = 268;
            this.label97.Text = "万";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(187, 36);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(71, 12);
            this.label65.TabIndex = 268;
            this.label65.Text = "元/平米·月";
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(15, 35);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(65, 12);
            this.label64.TabIndex = 268;
            this.label64.Text = "物 业 费：";
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(16, 159);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(65, 12);
            this.label69.TabIndex = 268;
            this.label69.Text = "客流人群：";
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(16, 116);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(65, 12);
            this.label68.TabIndex = 268;
            this.label68.Text = "配套设施：";
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(4, 62);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(77, 12);
            this.label67.TabIndex = 268;
            this.label67.Text = "是否可分割：";
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(485, 9);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(59, 12);
            this.label95.TabIndex = 268;
            this.label95.Text = " 转让费：";
            // 
            // label128
            // 
            this.label128.AutoSize = true;
            this.label128.Location = new System.Drawing.Point(327, 87);
            this.label128.Name = "label128";
            this.label128.Size = new System.Drawing.Size(89, 12);
            this.label128.TabIndex = 268;
            this.label128.Text = "预期租金收益：";
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(479, 63);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(65, 12);
            this.label96.TabIndex = 268;
            this.label96.Text = "当前状态：";
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Location = new System.Drawing.Point(479, 36);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(65, 12);
            this.label94.TabIndex = 268;
            this.label94.Text = "经营限制：";
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(655, 9);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(65, 12);
            this.label93.TabIndex = 268;
            this.label93.Text = "历史经营：";
            // 
            // label127
            // 
            this.label127.AutoSize = true;
            this.label127.Location = new System.Drawing.Point(16, 86);
            this.label127.Name = "label127";
            this.label127.Size = new System.Drawing.Size(65, 12);
            this.label127.TabIndex = 268;
            this.label127.Text = "经营行业：";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(266, 8);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(65, 12);
            this.label63.TabIndex = 268;
            this.label63.Text = "铺面类型：";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(16, 8);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(65, 12);
            this.label62.TabIndex = 268;
            this.label62.Text = "商铺类型：";
            // 
            // label142
            // 
            this.label142.AutoSize = true;
            this.label142.Location = new System.Drawing.Point(774, 87);
            this.label142.Name = "label142";
            this.label142.Size = new System.Drawing.Size(41, 12);
            this.label142.TabIndex = 285;
            this.label142.Text = "水费：";
            // 
            // label141
            // 
            this.label141.AutoSize = true;
            this.label141.Location = new System.Drawing.Point(663, 87);
            this.label141.Name = "label141";
            this.label141.Size = new System.Drawing.Size(41, 12);
            this.label141.TabIndex = 285;
            this.label141.Text = "电费：";
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.Color.White;
            this.tabPage5.Controls.Add(this.lbOfficeQr);
            this.tabPage5.Controls.Add(this.txtOfficeCheckCode);
            this.tabPage5.Controls.Add(this.label151);
            this.tabPage5.Controls.Add(this.label146);
            this.tabPage5.Controls.Add(this.label147);
            this.tabPage5.Controls.Add(this.txtOfficeRentFreeMonth);
            this.tabPage5.Controls.Add(this.txtOfficeRentTime);
            this.tabPage5.Controls.Add(this.label148);
            this.tabPage5.Controls.Add(this.label149);
            this.tabPage5.Controls.Add(this.txtOffceSrvFee);
            this.tabPage5.Controls.Add(this.cbOfficeLevel);
            this.tabPage5.Controls.Add(this.cbOfficeType);
            this.tabPage5.Controls.Add(this.cbOfficeIsSplit);
            this.tabPage5.Controls.Add(this.cbOfficeFitment);
            this.tabPage5.Controls.Add(this.label75);
            this.tabPage5.Controls.Add(this.txtOfficeSrvCompany);
            this.tabPage5.Controls.Add(this.panel17);
            this.tabPage5.Controls.Add(this.label71);
            this.tabPage5.Controls.Add(this.label72);
            this.tabPage5.Controls.Add(this.label73);
            this.tabPage5.Controls.Add(this.label77);
            this.tabPage5.Controls.Add(this.label76);
            this.tabPage5.Controls.Add(this.label74);
            this.tabPage5.Controls.Add(this.label11);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(941, 188);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "写字楼信息";
            // 
            // lbOfficeQr
            // 
            this.lbOfficeQr.AutoSize = true;
            this.lbOfficeQr.Location = new System.Drawing.Point(841, 74);
            this.lbOfficeQr.Name = "lbOfficeQr";
            this.lbOfficeQr.Size = new System.Drawing.Size(53, 12);
            this.lbOfficeQr.TabIndex = 431;
            this.lbOfficeQr.TabStop = true;
            this.lbOfficeQr.Text = "获取编号";
            this.lbOfficeQr.Visible = false;
            this.lbOfficeQr.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbQr_LinkClicked);
            // 
            // txtOfficeCheckCode
            // 
            this.txtOfficeCheckCode.Location = new System.Drawing.Point(640, 70);
            this.txtOfficeCheckCode.Margin = new System.Windows.Forms.Padding(2);
            this.txtOfficeCheckCode.Name = "txtOfficeCheckCode";
            this.txtOfficeCheckCode.Size = new System.Drawing.Size(192, 21);
            this.txtOfficeCheckCode.TabIndex = 423;
            // 
            // label151
            // 
            this.label151.AutoSize = true;
            this.label151.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label151.Location = new System.Drawing.Point(576, 74);
            this.label151.Name = "label151";
            this.label151.Size = new System.Drawing.Size(65, 12);
            this.label151.TabIndex = 429;
            this.label151.Text = "核验编号：";
            // 
            // label146
            // 
            this.label146.AutoSize = true;
            this.label146.Location = new System.Drawing.Point(833, 14);
            this.label146.Name = "label146";
            this.label146.Size = new System.Drawing.Size(17, 12);
            this.label146.TabIndex = 427;
            this.label146.Text = "月";
            // 
            // label147
            // 
            this.label147.AutoSize = true;
            this.label147.Location = new System.Drawing.Point(674, 14);
            this.label147.Name = "label147";
            this.label147.Size = new System.Drawing.Size(17, 12);
            this.label147.TabIndex = 428;
            this.label147.Text = "月";
            // 
            // txtOfficeRentFreeMonth
            // 
            this.txtOfficeRentFreeMonth.FloatCount = 2;
            this.txtOfficeRentFreeMonth.Location = new System.Drawing.Point(785, 10);
            this.txtOfficeRentFreeMonth.MaxLength = 11;
            this.txtOfficeRentFreeMonth.Name = "txtOfficeRentFreeMonth";
            this.txtOfficeRentFreeMonth.Size = new System.Drawing.Size(47, 21);
            this.txtOfficeRentFreeMonth.TabIndex = 426;
            // 
            // txtOfficeRentTime
            // 
            this.txtOfficeRentTime.FloatCount = 2;
            this.txtOfficeRentTime.Location = new System.Drawing.Point(626, 10);
            this.txtOfficeRentTime.MaxLength = 11;
            this.txtOfficeRentTime.Name = "txtOfficeRentTime";
            this.txtOfficeRentTime.Size = new System.Drawing.Size(47, 21);
            this.txtOfficeRentTime.TabIndex = 425;
            // 
            // label148
            // 
            this.label148.AutoSize = true;
            this.label148.Location = new System.Drawing.Point(740, 15);
            this.label148.Name = "label148";
            this.label148.Size = new System.Drawing.Size(53, 12);
            this.label148.TabIndex = 423;
            this.label148.Text = "免租期：";
            // 
            // label149
            // 
            this.label149.AutoSize = true;
            this.label149.Location = new System.Drawing.Point(581, 15);
            this.label149.Name = "label149";
            this.label149.Size = new System.Drawing.Size(53, 12);
            this.label149.TabIndex = 424;
            this.label149.Text = "起租期：";
            // 
            // txtOffceSrvFee
            // 
            this.txtOffceSrvFee.FloatCount = 2;
            this.txtOffceSrvFee.Location = new System.Drawing.Point(79, 74);
            this.txtOffceSrvFee.MaxLength = 11;
            this.txtOffceSrvFee.Name = "txtOffceSrvFee";
            this.txtOffceSrvFee.Size = new System.Drawing.Size(96, 21);
            this.txtOffceSrvFee.TabIndex = 421;
            // 
            // cbOfficeLevel
            // 
            this.cbOfficeLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOfficeLevel.FormattingEnabled = true;
            this.cbOfficeLevel.Items.AddRange(new object[] {
            "甲级",
            "乙级",
            "丙级",
            "其它"});
            this.cbOfficeLevel.Location = new System.Drawing.Point(80, 43);
            this.cbOfficeLevel.Name = "cbOfficeLevel";
            this.cbOfficeLevel.Size = new System.Drawing.Size(100, 20);
            this.cbOfficeLevel.TabIndex = 411;
            // 
            // cbOfficeType
            // 
            this.cbOfficeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOfficeType.FormattingEnabled = true;
            this.cbOfficeType.Items.AddRange(new object[] {
            "纯写字楼",
            "商住楼",
            "商业综合体楼",
            "酒店写字楼"});
            this.cbOfficeType.Location = new System.Drawing.Point(80, 12);
            this.cbOfficeType.Name = "cbOfficeType";
            this.cbOfficeType.Size = new System.Drawing.Size(100, 20);
            this.cbOfficeType.TabIndex = 401;
            // 
            // cbOfficeIsSplit
            // 
            this.cbOfficeIsSplit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOfficeIsSplit.FormattingEnabled = true;
            this.cbOfficeIsSplit.Items.AddRange(new object[] {
            "可分割",
            "不可分割"});
            this.cbOfficeIsSplit.Location = new System.Drawing.Point(346, 12);
            this.cbOfficeIsSplit.Name = "cbOfficeIsSplit";
            this.cbOfficeIsSplit.Size = new System.Drawing.Size(100, 20);
            this.cbOfficeIsSplit.TabIndex = 402;
            // 
            // cbOfficeFitment
            // 
            this.cbOfficeFitment.Items.AddRange(new object[] {
            "毛坯",
            "普通装修",
            "精装修"});
            this.cbOfficeFitment.Location = new System.Drawing.Point(346, 43);
            this.cbOfficeFitment.Name = "cbOfficeFitment";
            this.cbOfficeFitment.Size = new System.Drawing.Size(100, 20);
            this.cbOfficeFitment.TabIndex = 412;
            this.cbOfficeFitment.Text = "普通装修";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label75.Location = new System.Drawing.Point(283, 47);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(65, 12);
            this.label75.TabIndex = 279;
            this.label75.Text = "装修情况：";
            // 
            // txtOfficeSrvCompany
            // 
            this.txtOfficeSrvCompany.Location = new System.Drawing.Point(345, 74);
            this.txtOfficeSrvCompany.Name = "txtOfficeSrvCompany";
            this.txtOfficeSrvCompany.Size = new System.Drawing.Size(185, 21);
            this.txtOfficeSrvCompany.TabIndex = 422;
            // 
            // panel17
            // 
            this.panel17.BackColor = System.Drawing.Color.White;
            this.panel17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel17.Location = new System.Drawing.Point(80, 106);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(851, 60);
            this.panel17.TabIndex = 276;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(282, 79);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(65, 12);
            this.label71.TabIndex = 275;
            this.label71.Text = "物业公司：";
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(179, 79);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(71, 12);
            this.label72.TabIndex = 273;
            this.label72.Text = "元/平米·月";
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(14, 79);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(65, 12);
            this.label73.TabIndex = 274;
            this.label73.Text = "物 业 费：";
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(15, 113);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(65, 12);
            this.label77.TabIndex = 272;
            this.label77.Text = "配套设施：";
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(3, 47);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(77, 12);
            this.label76.TabIndex = 272;
            this.label76.Text = "写字楼级别：";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(271, 16);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(77, 12);
            this.label74.TabIndex = 272;
            this.label74.Text = "是否可分割：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 16);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 12);
            this.label11.TabIndex = 270;
            this.label11.Text = "写字楼类型：";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.llImageCheck);
            this.tabPage1.Controls.Add(this.lbPicScale);
            this.tabPage1.Controls.Add(this.linkSetModel);
            this.tabPage1.Controls.Add(this.lbOpenPicFolder);
            this.tabPage1.Controls.Add(this.lbOnlineDraw);
            this.tabPage1.Controls.Add(this.spAraHouseType);
            this.tabPage1.Controls.Add(this.spHouseTypImage);
            this.tabPage1.Controls.Add(this.spHouseImage);
            this.tabPage1.Controls.Add(this.pbAreaPic);
            this.tabPage1.Controls.Add(this.pbFXT);
            this.tabPage1.Controls.Add(this.pbHouseImage);
            this.tabPage1.Controls.Add(this.btnHousePhoto);
            this.tabPage1.Controls.Add(this.btnAreaPic);
            this.tabPage1.Controls.Add(this.btnFXTview);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Controls.Add(this.label24);
            this.tabPage1.Controls.Add(this.label22);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(941, 188);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "图片信息";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // llImageCheck
            // 
            this.llImageCheck.AutoSize = true;
            this.llImageCheck.Location = new System.Drawing.Point(289, 14);
            this.llImageCheck.Name = "llImageCheck";
            this.llImageCheck.Size = new System.Drawing.Size(53, 12);
            this.llImageCheck.TabIndex = 286;
            this.llImageCheck.TabStop = true;
            this.llImageCheck.Text = "审核图片";
            this.llImageCheck.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llImageCheck_LinkClicked);
            // 
            // lbPicScale
            // 
            this.lbPicScale.AutoSize = true;
            this.lbPicScale.Location = new System.Drawing.Point(360, 14);
            this.lbPicScale.Name = "lbPicScale";
            this.lbPicScale.Size = new System.Drawing.Size(119, 12);
            this.lbPicScale.TabIndex = 285;
            this.lbPicScale.TabStop = true;
            this.lbPicScale.Text = "图片放大(1400*1400)";
            this.lbPicScale.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbPicScale_LinkClicked);
            // 
            // linkSetModel
            // 
            this.linkSetModel.AutoSize = true;
            this.linkSetModel.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkSetModel.LinkColor = System.Drawing.Color.Red;
            this.linkSetModel.Location = new System.Drawing.Point(114, 13);
            this.linkSetModel.Name = "linkSetModel";
            this.linkSetModel.Size = new System.Drawing.Size(147, 14);
            this.linkSetModel.TabIndex = 284;
            this.linkSetModel.TabStop = true;
            this.linkSetModel.Text = "无法上传图片请点这里";
            this.linkSetModel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSetModel_LinkClicked);
            // 
            // lbOpenPicFolder
            // 
            this.lbOpenPicFolder.AutoSize = true;
            this.lbOpenPicFolder.Location = new System.Drawing.Point(842, 14);
            this.lbOpenPicFolder.Name = "lbOpenPicFolder";
            this.lbOpenPicFolder.Size = new System.Drawing.Size(89, 12);
            this.lbOpenPicFolder.TabIndex = 283;
            this.lbOpenPicFolder.TabStop = true;
            this.lbOpenPicFolder.Text = "打开图片文件夹";
            this.lbOpenPicFolder.Visible = false;
            this.lbOpenPicFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbOpenPicFolder_LinkClicked);
            // 
            // lbOnlineDraw
            // 
            this.lbOnlineDraw.AutoSize = true;
            this.lbOnlineDraw.Location = new System.Drawing.Point(620, 14);
            this.lbOnlineDraw.Name = "lbOnlineDraw";
            this.lbOnlineDraw.Size = new System.Drawing.Size(53, 12);
            this.lbOnlineDraw.TabIndex = 282;
            this.lbOnlineDraw.TabStop = true;
            this.lbOnlineDraw.Text = "画户型图";
            this.lbOnlineDraw.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbOnlineDraw_LinkClicked);
            // 
            // spAraHouseType
            // 
            this.spAraHouseType.AutoScroll = true;
            this.spAraHouseType.Location = new System.Drawing.Point(681, 42);
            this.spAraHouseType.Name = "spAraHouseType";
            this.spAraHouseType.Size = new System.Drawing.Size(249, 142);
            this.spAraHouseType.TabIndex = 277;
            // 
            // spHouseTypImage
            // 
            this.spHouseTypImage.AutoScroll = true;
            this.spHouseTypImage.Location = new System.Drawing.Point(490, 42);
            this.spHouseTypImage.Name = "spHouseTypImage";
            this.spHouseTypImage.Size = new System.Drawing.Size(179, 142);
            this.spHouseTypImage.TabIndex = 278;
            // 
            // spHouseImage
            // 
            this.spHouseImage.AutoScroll = true;
            this.spHouseImage.Location = new System.Drawing.Point(7, 41);
            this.spHouseImage.Name = "spHouseImage";
            this.spHouseImage.Size = new System.Drawing.Size(470, 143);
            this.spHouseImage.TabIndex = 279;
            // 
            // pbAreaPic
            // 
            this.pbAreaPic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbAreaPic.Location = new System.Drawing.Point(678, 39);
            this.pbAreaPic.Name = "pbAreaPic";
            this.pbAreaPic.Size = new System.Drawing.Size(257, 147);
            this.pbAreaPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbAreaPic.TabIndex = 276;
            this.pbAreaPic.TabStop = false;
            // 
            // pbFXT
            // 
            this.pbFXT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbFXT.Location = new System.Drawing.Point(487, 39);
            this.pbFXT.Name = "pbFXT";
            this.pbFXT.Size = new System.Drawing.Size(185, 147);
            this.pbFXT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbFXT.TabIndex = 274;
            this.pbFXT.TabStop = false;
            // 
            // pbHouseImage
            // 
            this.pbHouseImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbHouseImage.Location = new System.Drawing.Point(4, 38);
            this.pbHouseImage.Name = "pbHouseImage";
            this.pbHouseImage.Size = new System.Drawing.Size(476, 148);
            this.pbHouseImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbHouseImage.TabIndex = 275;
            this.pbHouseImage.TabStop = false;
            // 
            // btnHousePhoto
            // 
            this.btnHousePhoto.Location = new System.Drawing.Point(51, 9);
            this.btnHousePhoto.Name = "btnHousePhoto";
            this.btnHousePhoto.Size = new System.Drawing.Size(63, 23);
            this.btnHousePhoto.TabIndex = 271;
            this.btnHousePhoto.Text = "浏览...";
            this.btnHousePhoto.UseVisualStyleBackColor = true;
            this.btnHousePhoto.Click += new System.EventHandler(this.btnHousePhoto_Click);
            // 
            // btnAreaPic
            // 
            this.btnAreaPic.Location = new System.Drawing.Point(726, 9);
            this.btnAreaPic.Name = "btnAreaPic";
            this.btnAreaPic.Size = new System.Drawing.Size(55, 23);
            this.btnAreaPic.TabIndex = 273;
            this.btnAreaPic.Text = "浏览...";
            this.btnAreaPic.UseVisualStyleBackColor = true;
            this.btnAreaPic.Click += new System.EventHandler(this.btnAreaPic_Click);
            // 
            // btnFXTview
            // 
            this.btnFXTview.Location = new System.Drawing.Point(536, 10);
            this.btnFXTview.Name = "btnFXTview";
            this.btnFXTview.Size = new System.Drawing.Size(63, 23);
            this.btnFXTview.TabIndex = 272;
            this.btnFXTview.Text = "浏览...";
            this.btnFXTview.UseVisualStyleBackColor = true;
            this.btnFXTview.Click += new System.EventHandler(this.btnFXTview_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label23.Location = new System.Drawing.Point(1, 15);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 268;
            this.label23.Text = "室内图：";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(676, 15);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 12);
            this.label24.TabIndex = 269;
            this.label24.Text = "小区图：";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label22.Location = new System.Drawing.Point(485, 16);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 12);
            this.label22.TabIndex = 270;
            this.label22.Text = "户型图：";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txtUrl);
            this.tabPage2.Controls.Add(this.txtHouseNo);
            this.tabPage2.Controls.Add(this.txtUnit);
            this.tabPage2.Controls.Add(this.txtBuildingNo);
            this.tabPage2.Controls.Add(this.label103);
            this.tabPage2.Controls.Add(this.label102);
            this.tabPage2.Controls.Add(this.label101);
            this.tabPage2.Controls.Add(this.picBox_FromPageTelUrl);
            this.tabPage2.Controls.Add(this.linkLabel_FromPageUrl);
            this.tabPage2.Controls.Add(this.txtHouseAddress);
            this.tabPage2.Controls.Add(this.txtCustomerTel);
            this.tabPage2.Controls.Add(this.txtRemark);
            this.tabPage2.Controls.Add(this.txtKey);
            this.tabPage2.Controls.Add(this.label36);
            this.tabPage2.Controls.Add(this.txtCustomer);
            this.tabPage2.Controls.Add(this.label51);
            this.tabPage2.Controls.Add(this.label32);
            this.tabPage2.Controls.Add(this.label31);
            this.tabPage2.Controls.Add(this.label30);
            this.tabPage2.Controls.Add(this.btnAddHouseDb);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(941, 188);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "房东信息(不会发布)";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtUrl
            // 
            this.txtUrl.Location = new System.Drawing.Point(592, 66);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new System.Drawing.Size(332, 21);
            this.txtUrl.TabIndex = 273;
            this.txtUrl.Visible = false;
            // 
            // txtHouseNo
            // 
            this.txtHouseNo.Location = new System.Drawing.Point(487, 65);
            this.txtHouseNo.Name = "txtHouseNo";
        }
    }
}
