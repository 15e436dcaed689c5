using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evsaria.House.Erp.Ui.CustomerManager
{
    partial class InfoTForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            panel_body = new Panel();
            label26 = new Label();
            panel1 = new Panel();
            lab_Sex = new Label();
            lab_AddTime = new Label();
            lab_User = new Label();
            lab_Source = new Label();
            lab_CustomerCode = new Label();
            lab__PubPriv = new Label();
            lab_Id = new Label();
            lab_CustomerStatus = new Label();
            label51 = new Label();
            label50 = new Label();
            label43 = new Label();
            label41 = new Label();
            label40 = new Label();
            lab_SpiderType = new Label();
            lab_CustomerLevel = new Label();
            lab_CustomerName = new Label();
            linkLabel_CustomerTel = new LinkLabel();
            lab_CustomerTel = new Label();
            label8 = new Label();
            label5 = new Label();
            label28 = new Label();
            label30 = new Label();
            panel3 = new Panel();
            lab_HouseYear = new Label();
            lab_HouseOri = new Label();
            lab_Fitment = new Label();
            lab_Floor = new Label();
            lab_Room = new Label();
            lab_Aare = new Label();
            lab_Price = new Label();
            lab_AreaName = new Label();
            lab_Wymc = new Label();
            lab_SubType = new Label();
            label22 = new Label();
            label24 = new Label();
            label18 = new Label();
            label20 = new Label();
            label13 = new Label();
            label16 = new Label();
            label11 = new Label();
            label14 = new Label();
            lab_CustomerStage_New = new Label();
            label52 = new Label();
            panel4 = new Panel();
            panel_CustomerStage_Clinch = new Panel();
            lab_CustomerStage_Clinch = new Label();
            panel_CustomerStage_New = new Panel();
            panel_CustomerStage_Bargain = new Panel();
            lab_CustomerStage_Bargain = new Label();
            lab_ToPublicDays = new Label();
            panel_CustomerStage_TakeLook = new Panel();
            lab_CustomerStage_TakeLook = new Label();
            lab_UnFollowUpDays = new Label();
            panel_CustomerStage_Reserve = new Panel();
            lab_CustomerStage_Reserve = new Label();
            lab_ToPublicDays_1 = new Label();
            linkLab_TakeLookHouseCount = new LinkLabel();
            label45 = new Label();
            lab_TakeLookCount = new Label();
            lab_FollowUpCount = new Label();
            lab_UnFollowUpDays_1 = new Label();
            label39 = new Label();
            label38 = new Label();
            label37 = new Label();
            label36 = new Label();
            panel2 = new Panel();
            lab_PayType = new Label();
            lab_CustomerGoal = new Label();
            txt_Remark = new TextBox();
            panel_Main = new Panel();
            panel5 = new Panel();
            panel1.SuspendLayout();
            panel3.SuspendLayout();
            panel4.SuspendLayout();
            panel_CustomerStage_Clinch.SuspendLayout();
            panel_CustomerStage_New.SuspendLayout();
            panel_CustomerStage_Bargain.SuspendLayout();
            panel_CustomerStage_TakeLook.SuspendLayout();
            panel_CustomerStage_Reserve.SuspendLayout();
            panel2.SuspendLayout();
            panel_Main.SuspendLayout();
            panel5.SuspendLayout();

            SuspendLayout();

            //
            // panel_body
            //
            panel_body.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel_body.Location = new Point(3, 3);
            panel_body.Name = "panel_body";
            panel_body.Size = new Size(922, 763);
            panel_body.TabIndex = 13;
            //
            // label26
            //
            label26.AutoSize = true;
            label26.ForeColor = SystemColors.ButtonShadow;
            label26.Location = new Point(37, 280);
            label26.Name = "label26";
            label26.Size = new Size(45, 15);
            label26.TabIndex = 27;
            label26.Text = "朝向:";
            //
            // panel1
            //
            panel1.Controls.Add(lab_Sex);
            panel1.Controls.Add(lab_AddTime);
            panel1.Controls.Add(lab_User);
            panel1.Controls.Add(lab_Source);
            panel1.Controls.Add(lab_CustomerCode);
            panel1.Controls.Add(lab__PubPriv);
            panel1.Controls.Add(lab_Id);
            panel1.Controls.Add(lab_CustomerStatus);
            panel1.Controls.Add(label51);
            panel1.Controls.Add(label50);
            panel1.Controls.Add(label43);
            panel1.Controls.Add(label41);
            panel1.Controls.Add(label40);
            panel1.Controls.Add(lab_SpiderType);
            panel1.Controls.Add(lab_CustomerLevel);
            panel1.Controls.Add(lab_CustomerName);
            panel1.Location = new Point(8, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(191, 220);
            panel1.TabIndex = 0;
            panel1.Paint += panel_Paint;
            //
            // lab_Sex
            //
            lab_Sex.AutoSize = true;
            lab_Sex.ForeColor = SystemColors.ButtonShadow;
            lab_Sex.Location = new Point(99, 9);
            lab_Sex.Name = "lab_Sex";
            lab_Sex.Size = new Size(31, 15);
            lab_Sex.TabIndex = 112;
            lab_Sex.Text = "sex";
            //
            // lab_AddTime
            //
            lab_AddTime.AutoSize = true;
            lab_AddTime.ForeColor = Color.Black;
            lab_AddTime.Location = new Point(80, 190);
            lab_AddTime.Margin = new Padding(4, 0, 4, 0);
            lab_AddTime.Name = "lab_AddTime";
            lab_AddTime.Size = new Size(63, 15);
            lab_AddTime.TabIndex = 111;
            lab_AddTime.Text = "AddTime";
            //
            // lab_User
            //
            lab_User.AutoSize = true;
            lab_User.ForeColor = Color.Black;
            lab_User.Location = new Point(80, 160);
            lab_User.Margin = new Padding(4, 0, 4, 0);
            lab_User.Name = "lab_User";
            lab_User.Size = new Size(39, 15);
            lab_User.TabIndex = 110;
            lab_User.Text = "User";
            //
            // lab_Source
            //
            lab_Source.AutoSize = true;
            lab_Source.ForeColor = Color.Black;
            lab_Source.Location = new Point(80, 130);
            lab_Source.Margin = new Padding(4, 0, 4, 0);
            lab_Source.Name = "lab_Source";
            lab_Source.Size = new Size(55, 15);
            lab_Source.TabIndex = 109;
            lab_Source.Text = "Source";
            //
            // lab_CustomerCode
            //
            lab_CustomerCode.AutoSize = true;
            lab_CustomerCode.ForeColor = Color.Black;
            lab_CustomerCode.Location = new Point(80, 100);
            lab_CustomerCode.Margin = new Padding(4, 0, 4, 0);
            lab_CustomerCode.Name = "lab_CustomerCode";
            lab_CustomerCode.Size = new Size(103, 15);
            lab_CustomerCode.TabIndex = 108;
            lab_CustomerCode.Text = "CustomerCode";
            //
            // lab__PubPriv
            //
            lab__PubPriv.AutoSize = true;
            lab__PubPriv.BackColor = Color.Green;
            lab__PubPriv.ForeColor = Color.White;
            lab__PubPriv.Location = new Point(72, 40);
            lab__PubPriv.Margin = new Padding(4, 0, 4, 0);
            lab__PubPriv.Name = "lab__PubPriv";
            lab__PubPriv.Size = new Size(37, 15);
            lab__PubPriv.TabIndex = 107;
            lab__PubPriv.Text = "公客";
            //
            // lab_Id
            //
            lab_Id.AutoSize = true;
            lab_Id.ForeColor = Color.Black;
            lab_Id.Location = new Point(80, 70);
            lab_Id.Margin = new Padding(4, 0, 4, 0);
            lab_Id.Name = "lab_Id";
            lab_Id.Size = new Size(23, 15);
            lab_Id.TabIndex = 106;
            lab_Id.Text = "Id";
            //
            // lab_CustomerStatus
            //
            lab_CustomerStatus.AutoSize = true;
            lab_CustomerStatus.BackColor = Color.Green;
            lab_CustomerStatus.ForeColor = Color.White;
            lab_CustomerStatus.Location = new Point(127, 40);
            lab_CustomerStatus.Margin = new Padding(4, 0, 4, 0);
            lab_CustomerStatus.Name = "lab_CustomerStatus";
            lab_CustomerStatus.Size = new Size(37, 15);
            lab_CustomerStatus.TabIndex = 105;
            lab_CustomerStatus.Text = "有效";
            //
            // label51
            //
            label51.AutoSize = true;
            label51.ForeColor = SystemColors.ButtonShadow;
            label51.Location = new Point(37, 130);
            label51.Margin = new Padding(4, 0, 4, 0);
            label51.Name = "label51";
            label51.Size = new Size(45, 15);
            label51.TabIndex = 104;
            label51.Text = "来源:";
            //
            // label50
            //
            label50.AutoSize = true;
            label50.ForeColor = SystemColors.ButtonShadow;
            label50.Location = new Point(6, 100);
            label50.Margin = new Padding(4, 0, 4, 0);
            label50.Name = "label50";
            label50.Size = new Size(75, 15);
            label50.TabIndex = 103;
            label50.Text = "自定编号:";
            //
            // label43
            //
            label43.AutoSize = true;
            label43.ForeColor = SystemColors.ButtonShadow;
            label43.Location = new Point(6, 70);
            label43.Margin = new Padding(4, 0, 4, 0);
            label43.Name = "label43";
            label43.Size = new Size(75, 15);
            label43.TabIndex = 13;
            label43.Text = "系统编号:";
            //
            // label41
            //
            label41.AutoSize = true;
            label41.ForeColor = SystemColors.ButtonShadow;
            label41.Location = new Point(6, 190);
            label41.Name = "label41";
            label41.Size = new Size(82, 15);
            label41.TabIndex = 12;
            label41.Text = "登记日期：";
            //
            // label40
            //
            label40.AutoSize = true;
            label40.ForeColor = SystemColors.ButtonShadow;
            label40.Location = new Point(21, 160);
            label40.Name = "label40";
            label40.Size = new Size(67, 15);
            label40.TabIndex = 11;
            label40.Text = "持有人：";
            //
            // lab_SpiderType
            //
            lab_SpiderType.AutoSize = true;
            lab_SpiderType.BackColor = Color.Green;
            lab_SpiderType.ForeColor = Color.White;
            lab_SpiderType.Location = new Point(19, 40);
            lab_SpiderType.Name = "lab_SpiderType";
            lab_SpiderType.Size = new Size(37, 15);
            lab_SpiderType.TabIndex = 2;
            lab_SpiderType.Text = "求购";
            //
            // lab_CustomerLevel
            //
            lab_CustomerLevel.AutoSize = true;
            lab_CustomerLevel.BackColor = Color.Green;
            lab_CustomerLevel.ForeColor = Color.White;
            lab_CustomerLevel.Location = new Point(152, 9);
            lab_CustomerLevel.Name = "lab_CustomerLevel";
            lab_CustomerLevel.Size = new Size(30, 15);
            lab_CustomerLevel.TabIndex = 1;
            lab_CustomerLevel.Text = "A级";
            //
            // lab_CustomerName
            //
            lab_CustomerName.AutoSize = true;
            lab_CustomerName.Font = new Font("SimSun", 9F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(134)));
            lab_CustomerName.Location = new Point(27, 9);
            lab_CustomerName.Name = "lab_CustomerName";
            lab_CustomerName.Size = new Size(71, 15);
            lab_CustomerName.TabIndex = 0;
            lab_CustomerName.Text = "客户姓名";
            //
            // linkLabel_CustomerTel
            //
            linkLabel_CustomerTel.AutoSize = true;
            linkLabel_CustomerTel.Location = new Point(126, 38);
            linkLabel_CustomerTel.Name = "linkLabel_CustomerTel";
            linkLabel_CustomerTel.Size = new Size(37, 15);
            linkLabel_CustomerTel.TabIndex = 14;
            linkLabel_CustomerTel.TabStop = true;
            linkLabel_CustomerTel.Text = "隐藏";
            linkLabel_CustomerTel.LinkClicked += linkLabel_CustomerTel_LinkClicked;
            //
            // lab_CustomerTel
            //
            lab_CustomerTel.AutoSize = true;
            lab_CustomerTel.ForeColor = Color.Black;
            lab_CustomerTel.Location = new Point(25, 40);
            lab_CustomerTel.Name = "lab_CustomerTel";
            lab_CustomerTel.Size = new Size(95, 15);
            lab_CustomerTel.TabIndex = 13;
            lab_CustomerTel.Text = "138****8888";
            //
            // label8
            //
            label8.AutoSize = true;
            label8.ForeColor = SystemColors.ButtonShadow;
            label8.Location = new Point(37, 100);
            label8.Name = "label8";
            label8.Size = new Size(45, 15);
            label8.TabIndex = 9;
            label8.Text = "付款:";
            //
            // label5
            //
            label5.AutoSize = true;
            label5.ForeColor = SystemColors.ButtonShadow;
            label5.Location = new Point(37, 70);
            label5.Name = "label5";
            label5.Size = new Size(45, 15);
            label5.TabIndex = 7;
            label5.Text = "目的:";
            //
            // label28
            //
            label28.AutoSize = true;
            label28.ForeColor = SystemColors.ButtonShadow;
            label28.Location = new Point(37, 310);
            label28.Name = "label28";
            label28.Size = new Size(45, 15);
            label28.TabIndex = 25;
            label28.Text = "年代:";
            //
            // label30
            //
            label30.AutoSize = true;
            label30.ForeColor = SystemColors.ButtonShadow;
            label30.Location = new Point(37, 250);
            label30.Name = "label30";
            label30.Size = new Size(45, 15);
            label30.TabIndex = 23;
            label30.Text = "装修:";
            //
            // panel3
            //
            panel3.Controls.Add(lab_HouseYear);
            panel3.Controls.Add(lab_HouseOri);
            panel3.Controls.Add(lab_Fitment);
            panel3.Controls.Add(lab_Floor);
            panel3.Controls.Add(lab_Room);
            panel3.Controls.Add(lab_Aare);
            panel3.Controls.Add(lab_Price);
            panel3.Controls.Add(lab_AreaName);
            panel3.Controls.Add(lab_Wymc);
            panel3.Controls.Add(lab_SubType);
            panel3.Controls.Add(label26);
            panel3.Controls.Add(label28);
            panel3.Controls.Add(label30);
            panel3.Controls.Add(label22);
            panel3.Controls.Add(label24);
            panel3.Controls.Add(label18);
            panel3.Controls.Add(label20);
            panel3.Controls.Add(label13);
            panel3.Controls.Add(label16);
            panel3.Controls.Add(label11);
            panel3.Controls.Add(label14);
            panel3.Location = new Point(8, 248);
            panel3.Name = "panel3";
            panel3.Size = new Size(191, 343);
            panel3.TabIndex = 11;
            panel3.Paint += panel_Paint;
            //
            // lab_HouseYear
            //
            lab_HouseYear.AutoSize = true;
            lab_HouseYear.ForeColor = Color.Black;
            lab_HouseYear.Location = new Point(80, 310);
            lab_HouseYear.Margin = new Padding(4, 0, 4, 0);
            lab_HouseYear.Name = "lab_HouseYear";
            lab_HouseYear.Size = new Size(79, 15);
            lab_HouseYear.TabIndex = 120;
            lab_HouseYear.Text = "HouseYear";
            //
            // lab_HouseOri
            //
            lab_HouseOri.AutoSize = true;
            lab_HouseOri.ForeColor = Color.Black;
            lab_HouseOri.Location = new Point(80, 280);
            lab_HouseOri.Margin = new Padding(4, 0, 4, 0);
            lab_HouseOri.Name = "lab_HouseOri";
            lab_HouseOri.Size = new Size(71, 15);
            lab_HouseOri.TabIndex = 119;
            lab_HouseOri.Text = "HouseOri";
            //
            // lab_Fitment
            //
            lab_Fitment.AutoSize = true;
            lab_Fitment.ForeColor = Color.Black;
            lab_Fitment.Location = new Point(80, 250);
            lab_Fitment.Margin = new Padding(4, 0, 4, 0);
            lab_Fitment.Name = "lab_Fitment";
            lab_Fitment.Size = new Size(63, 15);
            lab_Fitment.TabIndex = 118;
            lab_Fitment.Text = "Fitment";
            //
            // lab_Floor
            //
            lab_Floor.AutoSize = true;
            lab_Floor.ForeColor = Color.Black;
            lab_Floor.Location = new Point(80, 220);
            lab_Floor.Margin = new Padding(4, 0, 4, 0);
            lab_Floor.Name = "lab_Floor";
            lab_Floor.Size = new Size(47, 15);
            lab_Floor.TabIndex = 117;
            lab_Floor.Text = "Floor";
            //
            // lab_Room
            //
            lab_Room.AutoSize = true;
            lab_Room.ForeColor = Color.Black;
            lab_Room.Location = new Point(80, 190);
            lab_Room.Margin = new Padding(4, 0, 4, 0);
            lab_Room.Name = "lab_Room";
            lab_Room.Size = new Size(39, 15);
            lab_Room.TabIndex = 116;
            lab_Room.Text = "Room";
            //
            // lab_Aare
            //
            lab_Aare.AutoSize = true;
            lab_Aare.ForeColor = Color.Black;
            lab_Aare.Location = new Point(80, 160);
            lab_Aare.Margin = new Padding(4, 0, 4, 0);
            lab_Aare.Name = "lab_Aare";
            lab_Aare.Size = new Size(39, 15);
            lab_Aare.TabIndex = 115;
            lab_Aare.Text = "Area";
            //
            // lab_Price
            //
            lab_Price.AutoSize = true;
            lab_Price.ForeColor = Color.Black;
            lab_Price.Location = new Point(80, 130);
            lab_Price.Margin = new Padding(4, 0, 4, 0);
            lab_Price.Name = "lab_Price";
            lab_Price.Size = new Size(47, 15);
            lab_Price.TabIndex = 114;
            lab_Price.Text = "Price";
            //
            // lab_AreaName
            //
            lab_AreaName.AutoSize = true;
            lab_AreaName.ForeColor = Color.Black;
            lab_AreaName.Location = new Point(80, 100);
            lab_AreaName.Margin = new Padding(4, 0, 4, 0);
            lab_AreaName.Name = "lab_AreaName";
            lab_AreaName.Size = new Size(71, 15);
            lab_AreaName.TabIndex = 113;
            lab_AreaName.Text = "AreaName";
            //
            // lab_Wymc
            //
            lab_Wymc.AutoSize = true;
            lab_Wymc.ForeColor = Color.Black;
            lab_Wymc.Location = new Point(80, 70);
            lab_Wymc.Margin = new Padding(4, 0, 4, 0);
            lab_Wymc.Name = "lab_Wymc";
            lab_Wymc.Size = new Size(39, 15);
            lab_Wymc.TabIndex = 112;
            lab_Wymc.Text = "Wymc";
            //
            // lab_SubType
            //
            lab_SubType.AutoSize = true;
            lab_SubType.ForeColor = Color.Black;
            lab_SubType.Location = new Point(80, 40);
            lab_SubType.Margin = new Padding(4, 0, 4, 0);
            lab_SubType.Name = "lab_SubType";
            lab_SubType.Size = new Size(63, 15);
            lab_SubType.TabIndex = 111;
            lab_SubType.Text = "SubType";
            //
            // label22
            //
            label22.AutoSize = true;
            label22.ForeColor = SystemColors.ButtonShadow;
            label22.Location = new Point(37, 130);
            label22.Name = "label22";
            label22.Size = new Size(45, 15);
            label22.TabIndex = 21;
            label22.Text = "价格:";
            //
            // label24
            //
            label24.AutoSize = true;
            label24.ForeColor = SystemColors.ButtonShadow;
            label24.Location = new Point(37, 160);
            label24.Name = "label24";
            label24.Size = new Size(45, 15);
            label24.TabIndex = 19;
            label24.Text = "面积:";
            //
            // label18
            //
            label18.AutoSize = true;
            label18.ForeColor = SystemColors.ButtonShadow;
            label18.Location = new Point(37, 190);
            label18.Name = "label18";
            label18.Size = new Size(45, 15);
            label18.TabIndex = 17;
            label18.Text = "户型:";
            //
            // label20
            //
            label20.AutoSize = true;
            label20.ForeColor = SystemColors.ButtonShadow;
            label20.Location = new Point(37, 220);
            label20.Name = "label20";
            label20.Size = new Size(45, 15);
            label20.TabIndex = 15;
            label20.Text = "楼层:";
            //
            // label13
            //
            label13.AutoSize = true;
            label13.ForeColor = SystemColors.ButtonShadow;
            label13.Location = new Point(37, 100);
            label13.Name = "label13";
            label13.Size = new Size(45, 15);
            label13.TabIndex = 13;
            label13.Text = "楼盘:";
            //
            // label16
            //
            label16.AutoSize = true;
            label16.ForeColor = SystemColors.ButtonShadow;
            label16.Location = new Point(37, 40);
            label16.Name = "label16";
            label16.Size = new Size(45, 15);
            label16.TabIndex = 11;
            label16.Text = "用途:";
            //
            // label11
            //
            label11.AutoSize = true;
            label11.ForeColor = SystemColors.ButtonShadow;
            label11.Location = new Point(37, 70);
            label11.Name = "label11";
            label11.Size = new Size(45, 15);
            label11.TabIndex = 7;
            label11.Text = "区域:";
            //
            // label14
            //
            label14.AutoSize = true;
            label14.Font = new Font("SimSun", 9F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(134)));
            label14.Location = new Point(6, 10);
            label14.Name = "label14";
            label14.Size = new Size(71, 15);
            label14.TabIndex = 0;
            label14.Text = "意向信息";
            //
            // lab_CustomerStage_New
            //
            lab_CustomerStage_New.AutoSize = true;
            lab_CustomerStage_New.BackColor = Color.Green;
            lab_CustomerStage_New.Font = new Font("SimSun", 10F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
            lab_CustomerStage_New.ForeColor = Color.White;
            lab_CustomerStage_New.Location = new Point(9, 4);
            lab_CustomerStage_New.Name = "lab_CustomerStage_New";
            lab_CustomerStage_New.Size = new Size(42, 17);
            lab_CustomerStage_New.TabIndex = 0;
            lab_CustomerStage_New.Tag = "0";
            lab_CustomerStage_New.Text = "新上";
            //
            // label52
            //
            label52.AutoSize = true;
            label52.Font = new Font("SimSun", 9F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(134)));
            label52.Location = new Point(4, 9);
            label52.Name = "label52";
            label52.Size = new Size(71, 15);
            label52.TabIndex = 0;
            label52.Text = "客户信息";
            //
            // panel4
            //
            panel4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panel4.Controls.Add(panel_CustomerStage_Clinch);
            panel4.Controls.Add(panel_CustomerStage_New);
            panel4.Controls.Add(panel_CustomerStage_Bargain);
            panel4.Controls.Add(lab_ToPublicDays);
            panel4.Controls.Add(panel_CustomerStage_TakeLook);
            panel4.Controls.Add(lab_UnFollowUpDays);
            panel4.Controls.Add(panel_CustomerStage_Reserve);
            panel4.Controls.Add(lab_ToPublicDays_1);
            panel4.Controls.Add(linkLab_TakeLookHouseCount);
            panel4.Controls.Add(label45);
            panel4.Controls.Add(lab_TakeLookCount);
            panel4.Controls.Add(lab_FollowUpCount);
            panel4.Controls.Add(lab_UnFollowUpDays_1);
            panel4.Controls.Add(label39);
            panel4.Controls.Add(label38);
            panel4.Controls.Add(label37);
            panel4.Controls.Add(label36);
            panel4.Location = new Point(224, 12);
            panel4.Name = "panel4";
            panel4.Size = new Size(928, 95);
            panel4.TabIndex = 12;
            panel4.Paint += panel_Paint;
            //
            // panel_CustomerStage_Clinch
            //
            panel_CustomerStage_Clinch.BackColor = SystemColors.ButtonShadow;
            panel_CustomerStage_Clinch.Controls.Add(lab_CustomerStage_Clinch);
            panel_CustomerStage_Clinch.Location = new Point(470, 18);
            panel_CustomerStage_Clinch.Name = "panel_CustomerStage_Clinch";
            panel_CustomerStage_Clinch.Size = new Size(60, 26);
            panel_CustomerStage_Clinch.TabIndex = 2;
            //
            // lab_CustomerStage_Clinch
            //
            lab_CustomerStage_Clinch.AutoSize = true;
            lab_CustomerStage_Clinch.BackColor = SystemColors.ButtonShadow;
            lab_CustomerStage_Clinch.Font = new Font("SimSun", 10F);
            lab_CustomerStage_Clinch.ForeColor = Color.White;
            lab_CustomerStage_Clinch.Location = new Point(9, 4);
            lab_CustomerStage_Clinch.Name = "lab_CustomerStage_Clinch";
            lab_CustomerStage_Clinch.Size = new Size(42, 17);
            lab_CustomerStage_Clinch.TabIndex = 4;
            lab_CustomerStage_Clinch.Tag = "20";
            lab_CustomerStage_Clinch.Text = "成交";
            //
            // panel_CustomerStage_New
            //
            panel_CustomerStage_New.BackColor = Color.Green;
            panel_CustomerStage_New.Controls.Add(lab_CustomerStage_New);
            panel_CustomerStage_New.Location = new Point(70, 18);
            panel_CustomerStage_New.Name = "panel_CustomerStage_New";
            panel_CustomerStage_New.Size = new Size(60, 26);
            panel_CustomerStage_New.TabIndex = 0;
            //
            // panel_CustomerStage_Bargain
            //
            panel_CustomerStage_Bargain.BackColor = SystemColors.ButtonShadow;
            panel_CustomerStage_Bargain.Controls.Add(lab_CustomerStage_Bargain);
            panel_CustomerStage_Bargain.Location = new Point(370, 18);
            panel_CustomerStage_Bargain.Name = "panel_CustomerStage_Bargain";
            panel_CustomerStage_Bargain.Size = new Size(60, 26);
            panel_CustomerStage_Bargain.TabIndex = 2;
            //
            // lab_CustomerStage_Bargain
            //
            lab_CustomerStage_Bargain.AutoSize = true;
            lab_CustomerStage_Bargain.BackColor = SystemColors.ButtonShadow;
            lab_CustomerStage_Bargain.Font = new Font("SimSun", 10F);
            lab_CustomerStage_Bargain.ForeColor = Color.White;
            lab_CustomerStage_Bargain.Location = new Point(9, 4);
            lab_CustomerStage_Bargain.Name = "lab_CustomerStage_Bargain";
            lab_CustomerStage_Bargain.Size = new Size(42, 17);
            lab_CustomerStage_Bargain.TabIndex = 3;
            lab_CustomerStage_Bargain.Tag = "15";
            lab_CustomerStage_Bargain.Text = "议价";
            //
            // lab_ToPublicDays
            //
            lab_ToPublicDays.AutoSize = true;
            lab_ToPublicDays.Font = new Font("SimSun", 9F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(134)));
            lab_ToPublicDays.ForeColor = Color.Red;
            lab_ToPublicDays.Location = new Point(699, 53);
            lab_ToPublicDays.Name = "lab_ToPublicDays";
            lab_ToPublicDays.Size = new Size(32, 15);
            lab_ToPublicDays.TabIndex = 112;
            lab_ToPublicDays.Text = "0天";
            lab_ToPublicDays.Visible = false;
            //
            // panel_CustomerStage_TakeLook
            //
            panel_CustomerStage_TakeLook.BackColor = SystemColors.ButtonShadow;
            panel_CustomerStage_TakeLook.Controls.Add(lab_CustomerStage_TakeLook);
            panel_CustomerStage_TakeLook.Location = new Point(270, 18);
            panel_CustomerStage_TakeLook.Name = "panel_CustomerStage_TakeLook";
            panel_CustomerStage_TakeLook.Size = new Size(60, 26);
            panel_CustomerStage_TakeLook.TabIndex = 2;
            //
            // lab_CustomerStage_TakeLook
            //
            lab_CustomerStage_TakeLook.AutoSize = true;
            lab_CustomerStage_TakeLook.BackColor = SystemColors.ButtonShadow;
            lab_CustomerStage_TakeLook.Font = new Font("SimSun", 10F);
            lab_CustomerStage_TakeLook.ForeColor = Color.White;
            lab_CustomerStage_TakeLook.Location = new Point(9, 4);
            lab_CustomerStage_TakeLook.Name = "lab_CustomerStage_TakeLook";
            lab_CustomerStage_TakeLook.Size = new Size(42, 17);
            lab_CustomerStage_TakeLook.TabIndex = 2;
            lab_CustomerStage_TakeLook.Tag = "10";
            lab_CustomerStage_TakeLook.Text = "带看";
            //
            // lab_UnFollowUpDays
            //
            lab_UnFollowUpDays.AutoSize = true;
            lab_UnFollowUpDays.Font = new Font("SimSun", 9F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(134)));
            lab_UnFollowUpDays.ForeColor = Color.Red;
            lab_UnFollowUpDays.Location = new Point(699, 25);
            lab_UnFollowUpDays.Name = "lab_UnFollowUpDays";
            lab_UnFollowUpDays.Size = new Size(32, 15);
            lab_UnFollowUpDays.TabIndex = 111;
            lab_UnFollowUpDays.Text = "9天";
            //
            // panel_CustomerStage_Reserve
            //
            panel_CustomerStage_Reserve.BackColor = SystemColors.ButtonShadow;
            panel_CustomerStage_Reserve.Controls.Add(lab_CustomerStage_Reserve);
            panel_CustomerStage_Reserve.Location = new Point(170, 18);
            panel_CustomerStage_Reserve.Name = "panel_CustomerStage_Reserve";
            panel_CustomerStage_Reserve.Size = new Size(60, 26);
            panel_CustomerStage_Reserve.TabIndex = 1;
            //
            // lab_CustomerStage_Reserve
            //
            lab_CustomerStage_Reserve.AutoSize = true;
            lab_CustomerStage_Reserve.BackColor = SystemColors.ButtonShadow;
            lab_CustomerStage_Reserve.Font = new Font("SimSun", 10F);
            lab_CustomerStage_Reserve.ForeColor = Color.White;
            lab_CustomerStage_Reserve.Location = new Point(9, 4);
            lab_CustomerStage_Reserve.Name = "lab_CustomerStage_Reserve";
            lab_CustomerStage_Reserve.Size = new Size(42, 17);
            lab_CustomerStage_Reserve.TabIndex = 1;
            lab_CustomerStage_Reserve.Tag = "5";
            lab_CustomerStage_Reserve.Text = "约看";
            //
            // lab_ToPublicDays_1
            //
            lab_ToPublicDays_1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lab_ToPublicDays_1.AutoSize = true;
            lab_ToPublicDays_1.ForeColor = SystemColors.ButtonShadow;
            lab_ToPublicDays_1.Location = new Point(732, 53);
            lab_ToPublicDays_1.Name = "lab_ToPublicDays_1";
            lab_ToPublicDays_1.Size = new Size(52, 15);
            lab_ToPublicDays_1.TabIndex = 110;
            lab_ToPublicDays_1.Text = "转公客";
            lab_ToPublicDays_1.Visible = false;
            lab_ToPublicDays_1.LocationChanged += lab_ToPublicDays_1_LocationChanged;
            //
            // linkLab_TakeLookHouseCount
            //
            linkLab_TakeLookHouseCount.AutoSize = true;
            linkLab_TakeLookHouseCount.Location = new Point(377, 61);
            linkLab_TakeLookHouseCount.Name = "linkLab_TakeLookHouseCount";
            linkLab_TakeLookHouseCount.Size = new Size(30, 15);
            linkLab_TakeLookHouseCount.TabIndex = 15;
            linkLab_TakeLookHouseCount.TabStop = true;
            linkLab_TakeLookHouseCount.Text = "x套";
            linkLab_TakeLookHouseCount.LinkClicked += linkLab_TakeLookHouseCount_LinkClicked;
            //
            // label45
            //
            label45.AutoSize = true;
            label45.ForeColor = SystemColors.ButtonShadow;
            label45.Location = new Point(311, 62);
            label45.Name = "label45";
            label45.Size = new Size(67, 15);
            label45.TabIndex = 109;
            label45.Text = "带看房源";
            //
            // lab_TakeLookCount
            //
            lab_TakeLookCount.AutoSize = true;
            lab_TakeLookCount.ForeColor = SystemColors.ButtonShadow;
            lab_TakeLookCount.Location = new Point(209, 62);
            lab_TakeLookCount.Name = "lab_TakeLookCount";
            lab_TakeLookCount.Size = new Size(60, 15);
            lab_TakeLookCount.TabIndex = 108;
            lab_TakeLookCount.Text = "带看x次";
            //
            // lab_FollowUpCount
            //
            lab_FollowUpCount.AutoSize = true;
            lab_FollowUpCount.ForeColor = SystemColors.ButtonShadow;
            lab_FollowUpCount.Location = new Point(97, 62);
            lab_FollowUpCount.Name = "lab_FollowUpCount";
            lab_FollowUpCount.Size = new Size(60, 15);
            lab_FollowUpCount.TabIndex = 107;
            lab_FollowUpCount.Text = "跟进x次";
            //
            // lab_UnFollowUpDays_1
            //
            lab_UnFollowUpDays_1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lab_UnFollowUpDays_1.AutoSize = true;
            lab_UnFollowUpDays_1.ForeColor = SystemColors.ButtonShadow;
            lab_UnFollowUpDays_1.Location = new Point(732, 25);
            lab_UnFollowUpDays_1.Name = "lab_UnFollowUpDays_1";
            lab_UnFollowUpDays_1.Size = new Size(52, 15);
            lab_UnFollowUpDays_1.TabIndex = 106;
            lab_UnFollowUpDays_1.Text = "未跟进";
            lab_UnFollowUpDays_1.LocationChanged += lab_UnFollowUpDays_1_LocationChanged;
            //
            // label39
            //
            label39.AutoSize = true;
            label39.Location = new Point(442, 22);
            label39.Name = "label39";
            label39.Size = new Size(15, 15);
            label39.TabIndex = 8;
            label39.Text = ">";
            //
            // label38
            //
            label38.AutoSize = true;
            label38.Location = new Point(342, 22);
            label38.Name = "label38";
            label38.Size = new Size(15, 15);
            label38.TabIndex = 7;
            label38.Text = ">";
            //
            // label37
            //
            label37.AutoSize = true;
            label37.Location = new Point(242, 22);
            label37.Name = "label37";
            label37.Size = new Size(15, 15);
            label37.TabIndex = 6;
            label37.Text = ">";
            //
            // label36
            //
            label36.AutoSize = true;
            label36.Location = new Point(142, 22);
            label36.Name = "label36";
            label36.Size = new Size(15, 15);
            label36.TabIndex = 5;
            label36.Text = ">";
            //
            // panel2
            //
            panel2.Controls.Add(lab_PayType);
            panel2.Controls.Add(lab_CustomerGoal);
            panel2.Controls.Add(txt_Remark);
            panel2.Controls.Add(linkLabel_CustomerTel);
            panel2.Controls.Add(lab_CustomerTel);
            panel2.Controls.Add(label8);
            panel2.Controls.Add(label52);
            panel2.Controls.Add(label5);
            panel2.Location = new Point(8, 609);
            panel2.Name = "panel2";
            panel2.Size = new Size(191, 216);
            panel2.TabIndex = 15;
            panel2.Paint += panel_Paint;
            //
            // lab_PayType
            //
            lab_PayType.AutoSize = true;
            lab_PayType.ForeColor = Color.Black;
            lab_PayType.Location = new Point(80, 100);
            lab_PayType.Margin = new Padding(4, 0, 4, 0);
            lab_PayType.Name = "lab_PayType";
            lab_PayType.Size = new Size(63, 15);
            lab_PayType.TabIndex = 109;
            lab_PayType.Text = "PayType";
            //
            // lab_CustomerGoal
            //
            lab_CustomerGoal.AutoSize = true;
            lab_CustomerGoal.ForeColor = Color.Black;
            lab_CustomerGoal.Location = new Point(80, 70);
            lab_CustomerGoal.Margin = new Padding(4, 0, 4, 0);
            lab_CustomerGoal.Name = "lab_CustomerGoal";
            lab_CustomerGoal.Size = new Size(103, 15);
            lab_CustomerGoal.TabIndex = 107;
            lab_CustomerGoal.Text = "CustomerGoal";
            //
            // txt_Remark
            //
            txt_Remark.BackColor = Color.White;
            txt_Remark.BorderStyle = BorderStyle.None;
            txt_Remark.Location = new Point(28, 130);
            txt_Remark.Multiline = true;
            txt_Remark.Name = "txt_Remark";
            txt_Remark.ReadOnly = true;
            txt_Remark.Size = new Size(135, 54);
            txt_Remark.TabIndex = 16;
            txt_Remark.Text = "备注";
            //
            // panel_Main
            //
            panel_Main.BackColor = Color.White;
            panel_Main.Controls.Add(panel2);
            panel_Main.Controls.Add(panel5);
            panel_Main.Controls.Add(panel4);
            panel_Main.Controls.Add(panel3);
            panel_Main.Controls.Add(panel1);
            panel_Main.Dock = DockStyle.Fill;
            panel_Main.Location = new Point(0, 0);
            panel_Main.Name = "panel_Main";
            panel_Main.Size = new Size(1164, 907);
            panel_Main.TabIndex = 5;
            //
            // panel5
            //
            panel5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel5.Controls.Add(panel_body);
            panel5.Location = new Point(224, 126);
            panel5.Name = "panel5";
            panel5.Size = new Size(928, 769);
            panel5.TabIndex = 14;
            panel5.Paint += panel_Paint;
            //
            // InfoTForm
            //
            AutoScaleDimensions = new SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1164, 907);
            Controls.Add(panel_Main);
            Name = "InfoTForm";
            Text = "InfoMainForm";

            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panel_CustomerStage_Clinch.ResumeLayout(false);
            panel_CustomerStage_Clinch.PerformLayout();
            panel_CustomerStage_New.ResumeLayout(false);
            panel_CustomerStage_New.PerformLayout();
            panel_CustomerStage_Bargain.ResumeLayout(false);
            panel_CustomerStage_Bargain.PerformLayout();
            panel_CustomerStage_TakeLook.ResumeLayout(false);
            panel_CustomerStage_TakeLook.PerformLayout();
            panel_CustomerStage_Reserve.ResumeLayout(false);
            panel_CustomerStage_Reserve.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel_Main.ResumeLayout(false);
            panel5.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private Panel panel_body;
        private Label label26;
        private Panel panel1;
        private LinkLabel linkLabel_CustomerTel;
        private Label lab_CustomerTel;
        private Label label41;
        private Label label40;
        private Label label8;
        private Label label5;
        private Label lab_SpiderType;
        private Label lab_CustomerLevel;
        private Label lab_CustomerName;
        private Label label28;
        private Label label30;
        private Panel panel3;
        private Label label22;
        private Label label24;
        private Label label18;
        private Label label20;
        private Label label13;
        private Label label16;
        private Label label11;
        private Label label14;
        private Label lab_CustomerStage_New;
        private Label label52;
        private Panel panel4;
        private Label label39;
        private Label label38;
        private Label label37;
        private Label label36;
        private Label lab_CustomerStage_Clinch;
        private Label lab_CustomerStage_Bargain;
        private Label lab_CustomerStage_TakeLook;
        private Label lab_CustomerStage_Reserve;
        private Panel panel2;
        private Panel panel_Main;
        private Label label43;
        private Label label50;
        private Label label51;
        private Label lab_CustomerStatus;
        private Label label45;
        private Label lab_TakeLookCount;
        private Label lab_FollowUpCount;
        private Label lab_UnFollowUpDays_1;
        private Label lab_ToPublicDays_1;
        private LinkLabel linkLab_TakeLookHouseCount;
        private TextBox txt_Remark;
        private Label lab_UnFollowUpDays;
        private Label lab_Id;
        private Label lab_ToPublicDays;
        private Label lab__PubPriv;
        private Label lab_AddTime;
        private Label lab_User;
        private Label lab_Source;
        private Label lab_CustomerCode;
        private Label lab_PayType;
        private Label lab_CustomerGoal;
        private Label lab_HouseYear;
        private Label lab_HouseOri;
        private Label lab_Fitment;
        private Label lab_Floor;
        private Label lab_Room;
        private Label lab_Aare;
        private Label lab_Price;
        private Label lab_AreaName;
        private Label lab_Wymc;
        private Label lab_SubType;
        private Panel panel5;
        private Label lab_Sex;
        private Panel panel_CustomerStage_New;
        private Panel panel_CustomerStage_Clinch;
        private Panel panel_CustomerStage_Bargain;
        private Panel panel_CustomerStage_TakeLook;
        private Panel panel_CustomerStage_Reserve;
    }
}
