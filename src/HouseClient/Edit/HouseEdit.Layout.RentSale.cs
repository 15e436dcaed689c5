/*
 * Positions the rent, sale and tab-page controls, presets some default values and attaches change
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace HouseClient
{
    public partial class HouseEdit : BaseForm
    {
        /// <summary>
        /// The paired parking and garden radio buttons each share one handler, so it runs twice per
        /// switch.
        /// </summary>
        private void InitializeComponentPart2()
        {
            this.cbRentSelAll.CheckedChanged += new System.EventHandler(this.cbHaveAll_CheckedChanged);
            // 
            // rbRentModeSingle
            // 
            this.rbRentModeSingle.AutoSize = true;
            this.rbRentModeSingle.Location = new System.Drawing.Point(299, 52);
            this.rbRentModeSingle.Name = "rbRentModeSingle";
            this.rbRentModeSingle.Size = new System.Drawing.Size(47, 16);
            this.rbRentModeSingle.TabIndex = 8;
            this.rbRentModeSingle.TabStop = true;
            this.rbRentModeSingle.Text = "合租";
            this.rbRentModeSingle.UseVisualStyleBackColor = true;
            // 
            // rbRentModeAll
            // 
            this.rbRentModeAll.AutoSize = true;
            this.rbRentModeAll.Checked = true;
            this.rbRentModeAll.Location = new System.Drawing.Point(249, 52);
            this.rbRentModeAll.Name = "rbRentModeAll";
            this.rbRentModeAll.Size = new System.Drawing.Size(47, 16);
            this.rbRentModeAll.TabIndex = 7;
            this.rbRentModeAll.TabStop = true;
            this.rbRentModeAll.Text = "整租";
            this.rbRentModeAll.UseVisualStyleBackColor = true;
            // 
            // cbShareLimit
            // 
            this.cbShareLimit.FormattingEnabled = true;
            this.cbShareLimit.Items.AddRange(new object[] {
                "不限",
                "仅限女生",
                "仅限男生"});
            this.cbShareLimit.Location = new System.Drawing.Point(418, 50);
            this.cbShareLimit.Name = "cbShareLimit";
            this.cbShareLimit.Size = new System.Drawing.Size(73, 20);
            this.cbShareLimit.TabIndex = 6;
            // 
            // cbShareType
            // 
            this.cbShareType.FormattingEnabled = true;
            this.cbShareType.Items.AddRange(new object[] {
                "主卧",
                "次卧",
                "隔断间",
                "床位"});
            this.cbShareType.Location = new System.Drawing.Point(557, 50);
            this.cbShareType.Name = "cbShareType";
            this.cbShareType.Size = new System.Drawing.Size(58, 20);
            this.cbShareType.TabIndex = 6;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(496, 54);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(65, 12);
            this.label44.TabIndex = 5;
            this.label44.Text = "合租情况：";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(125, 55);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(17, 12);
            this.label43.TabIndex = 4;
            this.label43.Text = "付";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(71, 55);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(17, 12);
            this.label42.TabIndex = 4;
            this.label42.Text = "押";
            // 
            // txtPayNum
            // 
            this.txtPayNum.FloatCount = 0;
            this.txtPayNum.Location = new System.Drawing.Point(145, 50);
            this.txtPayNum.MaxLength = 11;
            this.txtPayNum.Name = "txtPayNum";
            this.txtPayNum.Size = new System.Drawing.Size(32, 21);
            this.txtPayNum.TabIndex = 3;
            this.txtPayNum.Text = "6";
            // 
            // txtDepositNum
            // 
            this.txtDepositNum.FloatCount = 0;
            this.txtDepositNum.Location = new System.Drawing.Point(94, 50);
            this.txtDepositNum.MaxLength = 11;
            this.txtDepositNum.Name = "txtDepositNum";
            this.txtDepositNum.Size = new System.Drawing.Size(28, 21);
            this.txtDepositNum.TabIndex = 3;
            this.txtDepositNum.Text = "1";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(183, 54);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(65, 12);
            this.label45.TabIndex = 2;
            this.label45.Text = "出租方式：";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(8, 54);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(65, 12);
            this.label41.TabIndex = 2;
            this.label41.Text = "付款方式：";
            // 
            // cbHave8
            // 
            this.cbHave8.AutoSize = true;
            this.cbHave8.Location = new System.Drawing.Point(295, 20);
            this.cbHave8.Name = "cbHave8";
            this.cbHave8.Size = new System.Drawing.Size(36, 16);
            this.cbHave8.TabIndex = 1;
            this.cbHave8.Text = "床";
            this.cbHave8.UseVisualStyleBackColor = true;
            // 
            // cbHave10
            // 
            this.cbHave10.AutoSize = true;
            this.cbHave10.Location = new System.Drawing.Point(383, 20);
            this.cbHave10.Name = "cbHave10";
            this.cbHave10.Size = new System.Drawing.Size(48, 16);
            this.cbHave10.TabIndex = 1;
            this.cbHave10.Text = "衣柜";
            this.cbHave10.UseVisualStyleBackColor = true;
            // 
            // cbHave9
            // 
            this.cbHave9.AutoSize = true;
            this.cbHave9.Location = new System.Drawing.Point(333, 20);
            this.cbHave9.Name = "cbHave9";
            this.cbHave9.Size = new System.Drawing.Size(48, 16);
            this.cbHave9.TabIndex = 1;
            this.cbHave9.Text = "暖气";
            this.cbHave9.UseVisualStyleBackColor = true;
            // 
            // cbHave3
            // 
            this.cbHave3.AutoSize = true;
            this.cbHave3.Location = new System.Drawing.Point(171, 20);
            this.cbHave3.Name = "cbHave3";
            this.cbHave3.Size = new System.Drawing.Size(60, 16);
            this.cbHave3.TabIndex = 1;
            this.cbHave3.Text = "洗衣机";
            this.cbHave3.UseVisualStyleBackColor = true;
            // 
            // cbHave6
            // 
            this.cbHave6.AutoSize = true;
            this.cbHave6.Location = new System.Drawing.Point(533, 20);
            this.cbHave6.Name = "cbHave6";
            this.cbHave6.Size = new System.Drawing.Size(48, 16);
            this.cbHave6.TabIndex = 1;
            this.cbHave6.Text = "宽带";
            this.cbHave6.UseVisualStyleBackColor = true;
            // 
            // cbHave5
            // 
            this.cbHave5.AutoSize = true;
            this.cbHave5.Location = new System.Drawing.Point(483, 20);
            this.cbHave5.Name = "cbHave5";
            this.cbHave5.Size = new System.Drawing.Size(48, 16);
            this.cbHave5.TabIndex = 1;
            this.cbHave5.Text = "空调";
            this.cbHave5.UseVisualStyleBackColor = true;
            // 
            // cbHave2
            // 
            this.cbHave2.AutoSize = true;
            this.cbHave2.Location = new System.Drawing.Point(121, 20);
            this.cbHave2.Name = "cbHave2";
            this.cbHave2.Size = new System.Drawing.Size(48, 16);
            this.cbHave2.TabIndex = 1;
            this.cbHave2.Text = "电视";
            this.cbHave2.UseVisualStyleBackColor = true;
            // 
            // cbHave16
            // 
            this.cbHave16.AutoSize = true;
            this.cbHave16.Location = new System.Drawing.Point(835, 20);
            this.cbHave16.Name = "cbHave16";
            this.cbHave16.Size = new System.Drawing.Size(60, 16);
            this.cbHave16.TabIndex = 1;
            this.cbHave16.Text = "微波炉";
            this.cbHave16.UseVisualStyleBackColor = true;
            // 
            // checkBox37
            // 
            this.checkBox37.AutoSize = true;
            this.checkBox37.Location = new System.Drawing.Point(618, 50);
            this.checkBox37.Name = "checkBox37";
            this.checkBox37.Size = new System.Drawing.Size(84, 16);
            this.checkBox37.TabIndex = 1;
            this.checkBox37.Text = "独立卫生间";
            this.checkBox37.UseVisualStyleBackColor = true;
            // 
            // checkBox38
            // 
            this.checkBox38.AutoSize = true;
            this.checkBox38.Location = new System.Drawing.Point(835, 50);
            this.checkBox38.Name = "checkBox38";
            this.checkBox38.Size = new System.Drawing.Size(60, 16);
            this.checkBox38.TabIndex = 1;
            this.checkBox38.Text = "燃气灶";
            this.checkBox38.UseVisualStyleBackColor = true;
            // 
            // checkBox25
            // 
            this.checkBox25.AutoSize = true;
            this.checkBox25.Location = new System.Drawing.Point(761, 50);
            this.checkBox25.Name = "checkBox25";
            this.checkBox25.Size = new System.Drawing.Size(72, 16);
            this.checkBox25.TabIndex = 1;
            this.checkBox25.Text = "独立阳台";
            this.checkBox25.UseVisualStyleBackColor = true;
            // 
            // cbHave14
            // 
            this.cbHave14.AutoSize = true;
            this.cbHave14.Location = new System.Drawing.Point(898, 20);
            this.cbHave14.Name = "cbHave14";
            this.cbHave14.Size = new System.Drawing.Size(48, 16);
            this.cbHave14.TabIndex = 1;
            this.cbHave14.Text = "电梯";
            this.cbHave14.UseVisualStyleBackColor = true;
            // 
            // cbHave22
            // 
            this.cbHave22.AutoSize = true;
            this.cbHave22.Location = new System.Drawing.Point(703, 50);
            this.cbHave22.Name = "cbHave22";
            this.cbHave22.Size = new System.Drawing.Size(60, 16);
            this.cbHave22.TabIndex = 1;
            this.cbHave22.Text = "电磁炉";
            this.cbHave22.UseVisualStyleBackColor = true;
            // 
            // cbRentzf
            // 
            this.cbRentzf.AutoSize = true;
            this.cbRentzf.Location = new System.Drawing.Point(695, 20);
            this.cbRentzf.Name = "cbRentzf";
            this.cbRentzf.Size = new System.Drawing.Size(60, 16);
            this.cbRentzf.TabIndex = 1;
            this.cbRentzf.Text = "可做饭";
            this.cbRentzf.UseVisualStyleBackColor = true;
            // 
            // cbHave21
            // 
            this.cbHave21.AutoSize = true;
            this.cbHave21.Location = new System.Drawing.Point(633, 20);
            this.cbHave21.Name = "cbHave21";
            this.cbHave21.Size = new System.Drawing.Size(60, 16);
            this.cbHave21.TabIndex = 1;
            this.cbHave21.Text = "抽烟机";
            this.cbHave21.UseVisualStyleBackColor = true;
            // 
            // cbHave7
            // 
            this.cbHave7.AutoSize = true;
            this.cbHave7.Location = new System.Drawing.Point(583, 20);
            this.cbHave7.Name = "cbHave7";
            this.cbHave7.Size = new System.Drawing.Size(48, 16);
            this.cbHave7.TabIndex = 1;
            this.cbHave7.Text = "沙发";
            this.cbHave7.UseVisualStyleBackColor = true;
            // 
            // cbHave4
            // 
            this.cbHave4.AutoSize = true;
            this.cbHave4.Location = new System.Drawing.Point(233, 20);
            this.cbHave4.Name = "cbHave4";
            this.cbHave4.Size = new System.Drawing.Size(60, 16);
            this.cbHave4.TabIndex = 1;
            this.cbHave4.Text = "热水器";
            this.cbHave4.UseVisualStyleBackColor = true;
            // 
            // cbHave12
            // 
            this.cbHave12.AutoSize = true;
            this.cbHave12.Location = new System.Drawing.Point(433, 20);
            this.cbHave12.Name = "cbHave12";
            this.cbHave12.Size = new System.Drawing.Size(48, 16);
            this.cbHave12.TabIndex = 0;
            this.cbHave12.Text = "桌椅";
            this.cbHave12.UseVisualStyleBackColor = true;
            // 
            // cbHave1
            // 
            this.cbHave1.AutoSize = true;
            this.cbHave1.Location = new System.Drawing.Point(71, 20);
            this.cbHave1.Name = "cbHave1";
            this.cbHave1.Size = new System.Drawing.Size(48, 16);
            this.cbHave1.TabIndex = 1;
            this.cbHave1.Text = "冰箱";
            this.cbHave1.UseVisualStyleBackColor = true;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label40.Location = new System.Drawing.Point(33, 21);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(41, 12);
            this.label40.TabIndex = 0;
            this.label40.Text = "配置：";
            // 
            // checkBox36
            // 
            this.checkBox36.AutoSize = true;
            this.checkBox36.Location = new System.Drawing.Point(763, 20);
            this.checkBox36.Name = "checkBox36";
            this.checkBox36.Size = new System.Drawing.Size(72, 16);
            this.checkBox36.TabIndex = 1;
            this.checkBox36.Text = "智能门锁";
            this.checkBox36.UseVisualStyleBackColor = true;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(354, 54);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(65, 12);
            this.label47.TabIndex = 9;
            this.label47.Text = "出租限制：";
            // 
            // gbFee
            // 
            this.gbFee.Controls.Add(this.cbYearFive);
            this.gbFee.Controls.Add(this.cbYearTwo);
            this.gbFee.Controls.Add(this.llFeeCount);
            this.gbFee.Controls.Add(this.cbSellSelectAll);
            this.gbFee.Controls.Add(this.pnlSell);
            this.gbFee.Controls.Add(this.cbIsOnlyHouse);
            this.gbFee.Controls.Add(this.txtCommission);
            this.gbFee.Controls.Add(this.label113);
            this.gbFee.Controls.Add(this.label112);
            this.gbFee.Controls.Add(this.label56);
            this.gbFee.Controls.Add(this.label59);
            this.gbFee.Controls.Add(this.label114);
            this.gbFee.Location = new System.Drawing.Point(9, 254);
            this.gbFee.Name = "gbFee";
            this.gbFee.Size = new System.Drawing.Size(949, 77);
            this.gbFee.TabIndex = 271;
            this.gbFee.TabStop = false;
            this.gbFee.Text = "二手房";
            // 
            // cbYearFive
            // 
            this.cbYearFive.AutoSize = true;
            this.cbYearFive.Location = new System.Drawing.Point(141, 52);
            this.cbYearFive.Name = "cbYearFive";
            this.cbYearFive.Size = new System.Drawing.Size(60, 16);
            this.cbYearFive.TabIndex = 15;
            this.cbYearFive.Text = "满五年";
            this.cbYearFive.UseVisualStyleBackColor = true;
            // 
            // cbYearTwo
            // 
            this.cbYearTwo.AutoSize = true;
            this.cbYearTwo.Location = new System.Drawing.Point(83, 52);
            this.cbYearTwo.Name = "cbYearTwo";
            this.cbYearTwo.Size = new System.Drawing.Size(48, 16);
            this.cbYearTwo.TabIndex = 14;
            this.cbYearTwo.Text = "满二";
            this.cbYearTwo.UseVisualStyleBackColor = true;
            // 
            // llFeeCount
            // 
            this.llFeeCount.AutoSize = true;
            this.llFeeCount.Location = new System.Drawing.Point(820, 59);
            this.llFeeCount.Name = "llFeeCount";
            this.llFeeCount.Size = new System.Drawing.Size(65, 12);
            this.llFeeCount.TabIndex = 6;
            this.llFeeCount.TabStop = true;
            this.llFeeCount.Text = "税费计算器";
            this.llFeeCount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llFeeCount_LinkClicked);
            // 
            // cbSellSelectAll
            // 
            this.cbSellSelectAll.AutoSize = true;
            this.cbSellSelectAll.Location = new System.Drawing.Point(838, 22);
            this.cbSellSelectAll.Name = "cbSellSelectAll";
            this.cbSellSelectAll.Size = new System.Drawing.Size(48, 16);
            this.cbSellSelectAll.TabIndex = 0;
            this.cbSellSelectAll.Text = "全选";
            this.cbSellSelectAll.UseVisualStyleBackColor = true;
            this.cbSellSelectAll.CheckedChanged += new System.EventHandler(this.cbSellSelectAll_CheckedChanged);
            // 
            // pnlSell
            // 
            this.pnlSell.Controls.Add(this.checkBox12);
            this.pnlSell.Controls.Add(this.checkBox9);
            this.pnlSell.Controls.Add(this.checkBox8);
            this.pnlSell.Controls.Add(this.checkBox7);
            this.pnlSell.Controls.Add(this.checkBox6);
            this.pnlSell.Controls.Add(this.checkBox5);
            this.pnlSell.Controls.Add(this.checkBox11);
            this.pnlSell.Controls.Add(this.checkBox4);
            this.pnlSell.Controls.Add(this.checkBox10);
            this.pnlSell.Controls.Add(this.checkBox3);
            this.pnlSell.Controls.Add(this.checkBox2);
            this.pnlSell.Controls.Add(this.checkBox1);
            this.pnlSell.Location = new System.Drawing.Point(81, 17);
            this.pnlSell.Name = "pnlSell";
            this.pnlSell.Size = new System.Drawing.Size(744, 24);
            this.pnlSell.TabIndex = 5;
            // 
            // checkBox12
            // 
            this.checkBox12.AutoSize = true;
            this.checkBox12.Location = new System.Drawing.Point(677, 5);
            this.checkBox12.Name = "checkBox12";
            this.checkBox12.Size = new System.Drawing.Size(48, 16);
            this.checkBox12.TabIndex = 0;
            this.checkBox12.Text = "阁楼";
            this.checkBox12.UseVisualStyleBackColor = true;
            // 
            // checkBox9
            // 
            this.checkBox9.AutoSize = true;
            this.checkBox9.Location = new System.Drawing.Point(619, 5);
            this.checkBox9.Name = "checkBox9";
            this.checkBox9.Size = new System.Drawing.Size(48, 16);
            this.checkBox9.TabIndex = 0;
            this.checkBox9.Text = "露台";
            this.checkBox9.UseVisualStyleBackColor = true;
            // 
            // checkBox8
            // 
            this.checkBox8.AutoSize = true;
            this.checkBox8.Location = new System.Drawing.Point(561, 5);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Size = new System.Drawing.Size(48, 16);
            this.checkBox8.TabIndex = 0;
            this.checkBox8.Text = "小院";
            this.checkBox8.UseVisualStyleBackColor = true;
            // 
            // checkBox7
            // 
            this.checkBox7.AutoSize = true;
            this.checkBox7.Location = new System.Drawing.Point(503, 5);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(48, 16);
            this.checkBox7.TabIndex = 0;
            this.checkBox7.Text = "花园";
            this.checkBox7.UseVisualStyleBackColor = true;
            // 
            // checkBox6
            // 
            this.checkBox6.AutoSize = true;
            this.checkBox6.Location = new System.Drawing.Point(433, 5);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(60, 16);
            this.checkBox6.TabIndex = 0;
            this.checkBox6.Text = "地下室";
            this.checkBox6.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Location = new System.Drawing.Point(363, 5);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(60, 16);
            this.checkBox5.TabIndex = 0;
            this.checkBox5.Text = "储藏室";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // checkBox11
            // 
            this.checkBox11.AutoSize = true;
            this.checkBox11.Location = new System.Drawing.Point(305, 5);
            this.checkBox11.Name = "checkBox11";
            this.checkBox11.Size = new System.Drawing.Size(48, 16);
            this.checkBox11.TabIndex = 0;
            this.checkBox11.Text = "车库";
            this.checkBox11.UseVisualStyleBackColor = true;
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(247, 5);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(48, 16);
            this.checkBox4.TabIndex = 0;
            this.checkBox4.Text = "车位";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox10
            // 
            this.checkBox10.AutoSize = true;
            this.checkBox10.Location = new System.Drawing.Point(189, 5);
            this.checkBox10.Name = "checkBox10";
            this.checkBox10.Size = new System.Drawing.Size(48, 16);
            this.checkBox10.TabIndex = 0;
            this.checkBox10.Text = "电梯";
            this.checkBox10.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(131, 5);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(48, 16);
            this.checkBox3.TabIndex = 0;
            this.checkBox3.Text = "暖气";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(61, 5);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(60, 16);
            this.checkBox2.TabIndex = 0;
            this.checkBox2.Text = "天然气";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(3, 5);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(48, 16);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "煤气";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // cbIsOnlyHouse
            // 
            this.cbIsOnlyHouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIsOnlyHouse.FormattingEnabled = true;
            this.cbIsOnlyHouse.Items.AddRange(new object[] {
                "否",
                "是"});
            this.cbIsOnlyHouse.Location = new System.Drawing.Point(269, 49);
            this.cbIsOnlyHouse.Name = "cbIsOnlyHouse";
            this.cbIsOnlyHouse.Size = new System.Drawing.Size(48, 20);
            this.cbIsOnlyHouse.TabIndex = 0;
            this.cbIsOnlyHouse.SelectedIndexChanged += new System.EventHandler(this.cbIsPrivate_SelectedIndexChanged);
            // 
            // txtCommission
            // 
            this.txtCommission.FloatCount = 2;
            this.txtCommission.Location = new System.Drawing.Point(391, 49);
            this.txtCommission.MaxLength = 11;
            this.txtCommission.Name = "txtCommission";
            this.txtCommission.Size = new System.Drawing.Size(27, 21);
            this.txtCommission.TabIndex = 13;
            this.txtCommission.Text = "1.5";
            this.txtCommission.TextChanged += new System.EventHandler(this.txtprice_TextChanged);
            // 
            // label113
            // 
            this.label113.AutoSize = true;
            this.label113.Location = new System.Drawing.Point(334, 53);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(65, 12);
            this.label113.TabIndex = 2;
            this.label113.Text = "佣金比例：";
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(206, 53);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(65, 12);
            this.label112.TabIndex = 2;
            this.label112.Text = "唯一住房：";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(43, 24);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(41, 12);
            this.label56.TabIndex = 2;
            this.label56.Text = "设施：";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(7, 53);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(77, 12);
            this.label59.TabIndex = 2;
            this.label59.Text = "是否满二年：";
            // 
            // label114
            // 
            this.label114.AutoSize = true;
            this.label114.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label114.Location = new System.Drawing.Point(421, 53);
            this.label114.Name = "label114";
            this.label114.Size = new System.Drawing.Size(11, 12);
            this.label114.TabIndex = 0;
            this.label114.Text = "%";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(5, 13);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(65, 12);
            this.label46.TabIndex = 209;
            this.label46.Text = "数据类型：";
            // 
            // rbDataTypeSell
            // 
            this.rbDataTypeSell.AutoSize = true;
            this.rbDataTypeSell.Checked = true;
            this.rbDataTypeSell.Location = new System.Drawing.Point(73, 11);
            this.rbDataTypeSell.Name = "rbDataTypeSell";
            this.rbDataTypeSell.Size = new System.Drawing.Size(59, 16);
            this.rbDataTypeSell.TabIndex = 210;
            this.rbDataTypeSell.TabStop = true;
            this.rbDataTypeSell.Text = "二手房";
            this.rbDataTypeSell.UseVisualStyleBackColor = true;
            this.rbDataTypeSell.CheckedChanged += new System.EventHandler(this.rbDataTypeSell_CheckedChanged);
            // 
            // rbDataTypeRent
            // 
            this.rbDataTypeRent.AutoSize = true;
            this.rbDataTypeRent.Location = new System.Drawing.Point(136, 11);
            this.rbDataTypeRent.Name = "rbDataTypeRent";
            this.rbDataTypeRent.Size = new System.Drawing.Size(59, 16);
            this.rbDataTypeRent.TabIndex = 211;
            this.rbDataTypeRent.Text = "出租房";
            this.rbDataTypeRent.UseVisualStyleBackColor = true;
            this.rbDataTypeRent.CheckedChanged += new System.EventHandler(this.rbDataTypeRent_CheckedChanged);
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label50.Location = new System.Drawing.Point(241, 42);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(41, 12);
            this.label50.TabIndex = 0;
            this.label50.Text = "地段：";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label29.Location = new System.Drawing.Point(216, 70);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(65, 12);
            this.label29.TabIndex = 0;
            this.label29.Text = "房源编号：";
            // 
            // txtHouseCode
            // 
            this.txtHouseCode.Location = new System.Drawing.Point(278, 65);
            this.txtHouseCode.MaxLength = 20;
            this.txtHouseCode.Name = "txtHouseCode";
            this.txtHouseCode.Size = new System.Drawing.Size(119, 21);
            this.txtHouseCode.TabIndex = 5;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(5, 125);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "地    址：";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(73, 121);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(324, 21);
            this.txtAddress.TabIndex = 7;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Controls.Add(this.tabPage_HouseFollowUp);
            this.tabControl1.Controls.Add(this.tabPage10);
            this.tabControl1.Controls.Add(this.tabPage11);
            this.tabControl1.Controls.Add(this.tabPage12);
            this.tabControl1.Location = new System.Drawing.Point(7, 337);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(949, 214);
            this.tabControl1.TabIndex = 269;
            // 
            // tabPage6
            // 
            this.tabPage6.BackColor = System.Drawing.Color.White;
            this.tabPage6.Controls.Add(this.lbQr);
            this.tabPage6.Controls.Add(this.label120);
            this.tabPage6.Controls.Add(this.btnQrCode);
            this.tabPage6.Controls.Add(this.pbQrCode);
            this.tabPage6.Controls.Add(this.cbAutoHushihao);
            this.tabPage6.Controls.Add(this.cbRentCommission);
            this.tabPage6.Controls.Add(this.txtRentCommission);
            this.tabPage6.Controls.Add(this.cbHeating);
            this.tabPage6.Controls.Add(this.txtPropFee);
            this.tabPage6.Controls.Add(this.txtCheckCode);
            this.tabPage6.Controls.Add(this.txtYjhTitle);
            this.tabPage6.Controls.Add(this.label131);
            this.tabPage6.Controls.Add(this.txtPropCompany);
            this.tabPage6.Controls.Add(this.label129);
            this.tabPage6.Controls.Add(this.label121);
            this.tabPage6.Controls.Add(this.label122);
            this.tabPage6.Controls.Add(this.label123);
            this.tabPage6.Controls.Add(this.housenumber);
            this.tabPage6.Controls.Add(this.unit);
            this.tabPage6.Controls.Add(this.buildingvalue);
            this.tabPage6.Controls.Add(this.linkLabel3);
            this.tabPage6.Controls.Add(this.linkLabel2);
            this.tabPage6.Controls.Add(this.label27);
            this.tabPage6.Controls.Add(this.label26);
            this.tabPage6.Controls.Add(this.cbMiddleSchool);
            this.tabPage6.Controls.Add(this.cbSchoolList);
            this.tabPage6.Controls.Add(this.label90);
            this.tabPage6.Controls.Add(this.cbIsDipost);
            this.tabPage6.Controls.Add(this.cbResidence);
            this.tabPage6.Controls.Add(this.cboIsRent);
            this.tabPage6.Controls.Add(this.cboPrivilegeYear);
            this.tabPage6.Controls.Add(this.cboPrivilege);
            this.tabPage6.Controls.Add(this.cbofitmentType);
            this.tabPage6.Controls.Add(this.cboBuildType);
            this.tabPage6.Controls.Add(this.label17);
            this.tabPage6.Controls.Add(this.label18);
            this.tabPage6.Controls.Add(this.label25);
            this.tabPage6.Controls.Add(this.label16);
            this.tabPage6.Controls.Add(this.label111);
            this.tabPage6.Controls.Add(this.label80);
            this.tabPage6.Controls.Add(this.label110);
            this.tabPage6.Controls.Add(this.label60);
            this.tabPage6.Controls.Add(this.label130);
            this.tabPage6.Controls.Add(this.label39);
            this.tabPage6.Controls.Add(this.unittype);
            this.tabPage6.Controls.Add(this.buildingtype);
            this.tabPage6.Controls.Add(this.cbBuildType);
            this.tabPage6.Controls.Add(this.cbJzjg);
            this.tabPage6.Controls.Add(this.cboJZWX);
            this.tabPage6.Controls.Add(this.cboJyxz);
            this.tabPage6.Controls.Add(this.label21);
            this.tabPage6.Controls.Add(this.lbCommission);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(941, 188);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "普通住宅";
            // 
            // lbQr
            // 
            this.lbQr.AutoSize = true;
            this.lbQr.Location = new System.Drawing.Point(194, 161);
            this.lbQr.Name = "lbQr";
            this.lbQr.Size = new System.Drawing.Size(53, 12);
            this.lbQr.TabIndex = 287;
            this.lbQr.TabStop = true;
            this.lbQr.Text = "获取编号";
            this.lbQr.Visible = false;
            this.lbQr.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbQr_LinkClicked);
            // 
            // label120
            // 
            this.label120.AutoSize = true;
            this.label120.Location = new System.Drawing.Point(422, 160);
            this.label120.Name = "label120";
            this.label120.Size = new System.Drawing.Size(185, 12);
            this.label120.TabIndex = 287;
            this.label120.Text = "输入核验编号，二维码可自动生成";
            // 
            // btnQrCode
            // 
            this.btnQrCode.Location = new System.Drawing.Point(334, 154);
            this.btnQrCode.Name = "btnQrCode";
            this.btnQrCode.Size = new System.Drawing.Size(53, 23);
            this.btnQrCode.TabIndex = 286;
            this.btnQrCode.Text = "上传";
            this.btnQrCode.UseVisualStyleBackColor = true;
            this.btnQrCode.Click += new System.EventHandler(this.btnQrCode_Click);
            // 
            // pbQrCode
            // 
            this.pbQrCode.Location = new System.Drawing.Point(391, 153);
            this.pbQrCode.Name = "pbQrCode";
            this.pbQrCode.Size = new System.Drawing.Size(26, 26);
            this.pbQrCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbQrCode.TabIndex = 285;
            this.pbQrCode.TabStop = false;
            // 
            // cbAutoHushihao
            // 
            this.cbAutoHushihao.AutoSize = true;
            this.cbAutoHushihao.Checked = true;
            this.cbAutoHushihao.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAutoHushihao.Location = new System.Drawing.Point(413, 129);
            this.cbAutoHushihao.Name = "cbAutoHushihao";
            this.cbAutoHushihao.Size = new System.Drawing.Size(132, 16);
            this.cbAutoHushihao.TabIndex = 284;
            this.cbAutoHushihao.Text = "租房自动填写户室号";
            this.cbAutoHushihao.UseVisualStyleBackColor = true;
            // 
            // cbRentCommission
            // 
            this.cbRentCommission.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRentCommission.FormattingEnabled = true;
            this.cbRentCommission.Items.AddRange(new object[] {
            "个月租金",
            "元"});
            this.cbRentCommission.Location = new System.Drawing.Point(728, 126);
            this.cbRentCommission.Name = "cbRentCommission";
            this.cbRentCommission.Size = new System.Drawing.Size(81, 20);
            this.cbRentCommission.TabIndex = 283;
            // 
            // txtRentCommission
            // 
            this.txtRentCommission.FloatCount = 2;
            this.txtRentCommission.Location = new System.Drawing.Point(671, 126);
            this.txtRentCommission.MaxLength = 11;
            this.txtRentCommission.Name = "txtRentCommission";
            this.txtRentCommission.Size = new System.Drawing.Size(50, 21);
            this.txtRentCommission.TabIndex = 282;
            // 
            // cbHeating
            // 
            this.cbHeating.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHeating.FormattingEnabled = true;
            this.cbHeating.Items.AddRange(new object[] {
            "不供暖",
            "集体供暖",
            "自供暖"});
            this.cbHeating.Location = new System.Drawing.Point(784, 97);
            this.cbHeating.Name = "cbHeating";
            this.cbHeating.Size = new System.Drawing.Size(121, 20);
            this.cbHeating.TabIndex = 63;
            this.cbHeating.SelectedIndexChanged += new System.EventHandler(this.cbHeating_SelectedIndexChanged);
            // 
            // txtPropFee
            // 
            this.txtPropFee.FloatCount = 2;
            this.txtPropFee.Location = new System.Drawing.Point(82, 97);
            this.txtPropFee.Margin = new System.Windows.Forms.Padding(2);
            this.txtPropFee.MaxLength = 11;
            this.txtPropFee.Name = "txtPropFee";
            this.txtPropFee.Size = new System.Drawing.Size(63, 21);
            this.txtPropFee.TabIndex = 60;
            this.txtPropFee.Text = "0.4";
            // 
            // txtCheckCode
            // 
            this.txtCheckCode.Location = new System.Drawing.Point(79, 156);
            this.txtCheckCode.Margin = new System.Windows.Forms.Padding(2);
            this.txtCheckCode.Name = "txtCheckCode";
            this.txtCheckCode.Size = new System.Drawing.Size(111, 21);
            this.txtCheckCode.TabIndex = 77;
            // 
            // txtYjhTitle
            // 
            this.txtYjhTitle.Location = new System.Drawing.Point(728, 154);
            this.txtYjhTitle.Margin = new System.Windows.Forms.Padding(2);
            this.txtYjhTitle.Name = "txtYjhTitle";
            this.txtYjhTitle.Size = new System.Drawing.Size(138, 21);
            this.txtYjhTitle.TabIndex = 79;
            // 
            // label131
            // 
            this.label131.AutoSize = true;
            this.label131.Location = new System.Drawing.Point(663, 159);
            this.label131.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label131.Name = "label131";
            this.label131.Size = new System.Drawing.Size(65, 12);
            this.label131.TabIndex = 280;
            this.label131.Text = "委托编号：";
            // 
            // txtPropCompany
            // 
            this.txtPropCompany.Location = new System.Drawing.Point(334, 97);
            this.txtPropCompany.Margin = new System.Windows.Forms.Padding(2);
            this.txtPropCompany.Name = "txtPropCompany";
            this.txtPropCompany.Size = new System.Drawing.Size(204, 21);
            this.txtPropCompany.TabIndex = 61;
            // 
            // label129
            // 
            this.label129.AutoSize = true;
            this.label129.Location = new System.Drawing.Point(266, 160);
            this.label129.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label129.Name = "label129";
            this.label129.Size = new System.Drawing.Size(65, 12);
            this.label129.TabIndex = 280;
            this.label129.Text = "二 维 码：";
            // 
            // label121
            // 
            this.label121.AutoSize = true;
            this.label121.Location = new System.Drawing.Point(266, 101);
            this.label121.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label121.Name = "label121";
            this.label121.Size = new System.Drawing.Size(65, 12);
            this.label121.TabIndex = 280;
            this.label121.Text = "物业公司：";
            // 
            // label122
            // 
            this.label122.AutoSize = true;
            this.label122.Location = new System.Drawing.Point(148, 101);
            this.label122.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(71, 12);
            this.label122.TabIndex = 279;
            this.label122.Text = "元/平米·月";
            // 
            // label123
            // 
            this.label123.AutoSize = true;
            this.label123.Location = new System.Drawing.Point(15, 101);
            this.label123.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(65, 12);
            this.label123.TabIndex = 278;
            this.label123.Text = "物 业 费：";
            // 
            // housenumber
            // 
            this.housenumber.Location = new System.Drawing.Point(336, 126);
            this.housenumber.MaxLength = 11;
            this.housenumber.Name = "housenumber";
            this.housenumber.Size = new System.Drawing.Size(51, 21);
            this.housenumber.TabIndex = 74;
            this.housenumber.Text = "1";
            // 
            // unit
            // 
            this.unit.Location = new System.Drawing.Point(208, 126);
            this.unit.Margin = new System.Windows.Forms.Padding(2);
            this.unit.MaxLength = 11;
            this.unit.Name = "unit";
            this.unit.Size = new System.Drawing.Size(61, 21);
            this.unit.TabIndex = 72;
            this.unit.Text = "2";
            // 
            // buildingvalue
            // 
            this.buildingvalue.Location = new System.Drawing.Point(80, 126);
            this.buildingvalue.Margin = new System.Windows.Forms.Padding(2);
            this.buildingvalue.MaxLength = 11;
            this.buildingvalue.Name = "buildingvalue";
            this.buildingvalue.Size = new System.Drawing.Size(64, 21);
            this.buildingvalue.TabIndex = 70;
            this.buildingvalue.Text = "2";
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new System.Drawing.Point(818, 47);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(53, 12);
            this.linkLabel3.TabIndex = 62;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "管理学区";
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(818, 19);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(53, 12);
            this.linkLabel2.TabIndex = 62;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "管理学区";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(628, 47);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(41, 12);
            this.label27.TabIndex = 61;
            this.label27.Text = "初中：";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(628, 19);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(41, 12);
            this.label26.TabIndex = 61;
            this.label26.Text = "小学：";
            // 
            // cbMiddleSchool
            // 
            this.cbMiddleSchool.FormattingEnabled = true;
            this.cbMiddleSchool.Location = new System.Drawing.Point(671, 43);
            this.cbMiddleSchool.Name = "cbMiddleSchool";
            this.cbMiddleSchool.Size = new System.Drawing.Size(141, 20);
            this.cbMiddleSchool.TabIndex = 60;
            // 
            // cbSchoolList
            // 
            this.cbSchoolList.FormattingEnabled = true;
            this.cbSchoolList.Location = new System.Drawing.Point(671, 15);
            this.cbSchoolList.Name = "cbSchoolList";
            this.cbSchoolList.Size = new System.Drawing.Size(141, 20);
            this.cbSchoolList.TabIndex = 60;
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(541, 20);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(17, 12);
            this.label90.TabIndex = 59;
            this.label90.Text = "年";
            // 
            // cbIsDipost
            // 
            this.cbIsDipost.AutoSize = true;
            this.cbIsDipost.Location = new System.Drawing.Point(712, 128);
            this.cbIsDipost.Margin = new System.Windows.Forms.Padding(2);
            this.cbIsDipost.Name = "cbIsDipost";
            this.cbIsDipost.Size = new System.Drawing.Size(72, 16);
            this.cbIsDipost.TabIndex = 76;
            this.cbIsDipost.Text = "不能贷款";
            this.cbIsDipost.UseVisualStyleBackColor = true;
            // 
            // cbResidence
            // 
            this.cbResidence.AutoSize = true;
            this.cbResidence.Location = new System.Drawing.Point(604, 128);
            this.cbResidence.Margin = new System.Windows.Forms.Padding(2);
            this.cbResidence.Name = "cbResidence";
            this.cbResidence.Size = new System.Drawing.Size(84, 16);
            this.cbResidence.TabIndex = 75;
            this.cbResidence.Text = "是否可落户";
            this.cbResidence.UseVisualStyleBackColor = true;
            // 
            // cboIsRent
            // 
            this.cboIsRent.FormattingEnabled = true;
            this.cboIsRent.Items.AddRange(new object[] {
            "是",
            "否"});
            this.cboIsRent.Location = new System.Drawing.Point(82, 70);
            this.cboIsRent.Name = "cboIsRent";
            this.cboIsRent.Size = new System.Drawing.Size(108, 20);
            this.cboIsRent.TabIndex = 57;
            this.cboIsRent.Text = "否";
            // 
            // cboPrivilegeYear
            // 
            this.cboPrivilegeYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrivilegeYear.FormattingEnabled = true;
            this.cboPrivilegeYear.Items.AddRange(new object[] {
            "70",
            "50",
            "40"});
            this.cboPrivilegeYear.Location = new System.Drawing.Point(464, 16);
            this.cboPrivilegeYear.Name = "cboPrivilegeYear";
            this.cboPrivilegeYear.Size = new System.Drawing.Size(76, 20);
            this.cboPrivilegeYear.TabIndex = 54;
            // 
            // cboPrivilege
            // 
            this.cboPrivilege.FormattingEnabled = true;
            this.cboPrivilege.Items.AddRange(new object[] {
            "产权",
            "使用权"});
            this.cboPrivilege.Location = new System.Drawing.Point(334, 15);
            this.cboPrivilege.Name = "cboPrivilege";
            this.cboPrivilege.Size = new System.Drawing.Size(119, 20);
            this.cboPrivilege.TabIndex = 53;
            this.cboPrivilege.Text = "产权";
            // 
            // cbofitmentType
            // 
            this.cbofitmentType.Items.AddRange(new object[] {
            "毛坯",
            "普通装修",
            "中装",
            "精装修",
            "豪华装修",
            "其它"});
            this.cbofitmentType.Location = new System.Drawing.Point(82, 14);
            this.cbofitmentType.Name = "cbofitmentType";
            this.cbofitmentType.Size = new System.Drawing.Size(108, 20);
            this.cbofitmentType.TabIndex = 52;
            this.cbofitmentType.Text = "普通装修";
            // 
            // cboBuildType
            // 
            this.cboBuildType.FormattingEnabled = true;
            this.cboBuildType.Items.AddRange(new object[] {
            "四合院",
            "公寓",
            "普通住宅",
            "酒店式公寓",
            "平房",
            "经济适用房",
            "地下室",
            "自建房",
            "其它"});
            this.cboBuildType.Location = new System.Drawing.Point(671, 69);
            this.cboBuildType.Name = "cboBuildType";
            this.cboBuildType.Size = new System.Drawing.Size(109, 20);
            this.cboBuildType.TabIndex = 59;
            this.cboBuildType.Text = "普通住宅";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.Location = new System.Drawing.Point(15, 19);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 12);
            this.label17.TabIndex = 50;
            this.label17.Text = "装修情况：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label18.Location = new System.Drawing.Point(604, 73);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(65, 12);
            this.label18.TabIndex = 51;
            this.label18.Text = "房屋类型：";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label25.Location = new System.Drawing.Point(266, 19);
            this.label25.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(65, 12);
            this.label25.TabIndex = 46;
            this.label25.Text = "产权说明：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.Location = new System.Drawing.Point(3, 75);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(77, 12);
            this.label16.TabIndex = 49;
            this.label16.Text = "是否带租约：";
            // 
            // label111
            // 
            this.label111.AutoSize = true;
            this.label111.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label111.Location = new System.Drawing.Point(389, 130);
            this.label111.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label111.Name = "label111";
            this.label111.Size = new System.Drawing.Size(17, 12);
            this.label111.TabIndex = 48;
            this.label111.Text = "室";
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label80.Location = new System.Drawing.Point(266, 73);
            this.label80.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(65, 12);
            this.label80.TabIndex = 48;
            this.label80.Text = "建筑结构：";
            // 
            // label110
            // 
            this.label110.AutoSize = true;
            this.label110.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label110.Location = new System.Drawing.Point(25, 129);
            this.label110.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label110.Name = "label110";
            this.label110.Size = new System.Drawing.Size(53, 12);
            this.label110.TabIndex = 48;
            this.label110.Text = "户室号：";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label60.Location = new System.Drawing.Point(604, 101);
            this.label60.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(65, 12);
            this.label60.TabIndex = 48;
            this.label60.Text = "建筑结构：";
            // 
            // label130
            // 
            this.label130.AutoSize = true;
            this.label130.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label130.Location = new System.Drawing.Point(15, 160);
            this.label130.Name = "label130";
            this.label130.Size = new System.Drawing.Size(65, 12);
            this.label130.TabIndex = 48;
            this.label130.Text = "核验编号：";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label39.Location = new System.Drawing.Point(15, 47);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(65, 12);
            this.label39.TabIndex = 48;
            this.label39.Text = "建筑外形：";
            // 
            // unittype
            // 
            this.unittype.FormattingEnabled = true;
            this.unittype.Items.AddRange(new object[] {
            "单元",
            "栋",
            "幢",
            "号",
            "号楼"});
            this.unittype.Location = new System.Drawing.Point(273, 127);
            this.unittype.Margin = new System.Windows.Forms.Padding(2);
            this.unittype.Name = "unittype";
            this.unittype.Size = new System.Drawing.Size(58, 20);
            this.unittype.TabIndex = 73;
            this.unittype.Text = "单元";
            // 
            // buildingtype
            // 
            this.buildingtype.FormattingEnabled = true;
            this.buildingtype.Items.AddRange(new object[] {
            "栋",
            "弄",
            "座",
            "号",
            "号楼",
            "胡同"});
            this.buildingtype.Location = new System.Drawing.Point(148, 127);
            this.buildingtype.Margin = new System.Windows.Forms.Padding(2);
            this.buildingtype.Name = "buildingtype";
            this.buildingtype.Size = new System.Drawing.Size(53, 20);
            this.buildingtype.TabIndex = 71;
            this.buildingtype.Text = "栋";
            // 
            // cbBuildType
            // 
            this.cbBuildType.FormattingEnabled = true;
            this.cbBuildType.Items.AddRange(new object[] {
            "平层",
            "复式",
            "跃层",
            "错层"});
            this.cbBuildType.Location = new System.Drawing.Point(334, 69);
            this.cbBuildType.Name = "cbBuildType";
            this.cbBuildType.Size = new System.Drawing.Size(119, 20);
            this.cbBuildType.TabIndex = 58;
            this.cbBuildType.Text = "平层";
            // 
            // cbJzjg
            // 
            this.cbJzjg.FormattingEnabled = true;
            this.cbJzjg.Items.AddRange(new object[] {
            "混合",
            "砖木",
            "砖混",
            "框架"});
            this.cbJzjg.Location = new System.Drawing.Point(671, 97);
            this.cbJzjg.Margin = new System.Windows.Forms.Padding(2);
            this.cbJzjg.Name = "cbJzjg";
            this.cbJzjg.Size = new System.Drawing.Size(108, 20);
            this.cbJzjg.TabIndex = 62;
            this.cbJzjg.Text = "框架";
            // 
            // cboJZWX
            // 
            this.cboJZWX.FormattingEnabled = true;
            this.cboJZWX.Items.AddRange(new object[] {
            "板楼",
            "塔楼",
            "板塔结合",
            "联排",
            "独栋",
            "叠拼",
            "平房",
            "双拼",
            "四合院",
            "其他"});
            this.cboJZWX.Location = new System.Drawing.Point(82, 43);
            this.cboJZWX.Name = "cboJZWX";
            this.cboJZWX.Size = new System.Drawing.Size(108, 20);
            this.cboJZWX.TabIndex = 55;
            this.cboJZWX.Text = "板楼";
            // 
            // cboJyxz
            // 
            this.cboJyxz.FormattingEnabled = true;
            this.cboJyxz.Items.AddRange(new object[] {
            "商品房",
            "房改房",
            "经济适用房",
            "央产房",
            "限价房",
            "个人产权",
            "单位产权",
            "使用权",
            "军产房",
            "安置房"});
            this.cboJyxz.Location = new System.Drawing.Point(334, 43);
            this.cboJyxz.Name = "cboJyxz";
            this.cboJyxz.Size = new System.Drawing.Size(119, 20);
            this.cboJyxz.TabIndex = 56;
            this.cboJyxz.Text = "商品房";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label21.Location = new System.Drawing.Point(266, 47);
            this.label21.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(65, 12);
            this.label21.TabIndex = 47;
            this.label21.Text = "交易性质：";
            // 
            // lbCommission
            // 
            this.lbCommission.AutoSize = true;
            this.lbCommission.Location = new System.Drawing.Point(628, 130);
            this.lbCommission.Name = "lbCommission";
            this.lbCommission.Size = new System.Drawing.Size(41, 12);
            this.lbCommission.TabIndex = 281;
            this.lbCommission.Text = "佣金：";
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.White;
            this.tabPage3.Controls.Add(this.lbVillaCommission);
            this.tabPage3.Controls.Add(this.cbVillaCommission);
            this.tabPage3.Controls.Add(this.txtVillaCommission);
            this.tabPage3.Controls.Add(this.rbVillaHaveparking_2);
            this.tabPage3.Controls.Add(this.rbVillaHaveparking_1);
            this.tabPage3.Controls.Add(this.rbVilla_baseArea2);
            this.tabPage3.Controls.Add(this.cbVillaGarden_2);
            this.tabPage3.Controls.Add(this.rbVilla_baseArea1);
            this.tabPage3.Controls.Add(this.cbVillaGarden_1);
            this.tabPage3.Controls.Add(this.rbVillaCar_2);
            this.tabPage3.Controls.Add(this.rbVillaCar_1);
            this.tabPage3.Controls.Add(this.txtVillaHouseNo);
            this.tabPage3.Controls.Add(this.txtVillaUnitNo);
            this.tabPage3.Controls.Add(this.txtVillaBuildNo);
            this.tabPage3.Controls.Add(this.label139);
            this.tabPage3.Controls.Add(this.label140);
            this.tabPage3.Controls.Add(this.cbVillaUnitType);
            this.tabPage3.Controls.Add(this.cbVillaBuildType);
            this.tabPage3.Controls.Add(this.txtVillaCheckCode);
            this.tabPage3.Controls.Add(this.txtVillaYjhTitle);
            this.tabPage3.Controls.Add(this.txtVillaCheckCompany);
            this.tabPage3.Controls.Add(this.label132);
            this.tabPage3.Controls.Add(this.label133);
            this.tabPage3.Controls.Add(this.label134);
            this.tabPage3.Controls.Add(this.label79);
            this.tabPage3.Controls.Add(this.cbVillaJzjg);
            this.tabPage3.Controls.Add(this.cbVillaforward);
            this.tabPage3.Controls.Add(this.cbVillaStructure);
            this.tabPage3.Controls.Add(this.cbVillaBuildingType);
            this.tabPage3.Controls.Add(this.txtVillaCarCount);
            this.tabPage3.Controls.Add(this.txtVillaBaseArea);
            this.tabPage3.Controls.Add(this.txtVillaGarden);
            this.tabPage3.Controls.Add(this.txtVillaNumber);
            this.tabPage3.Controls.Add(this.cbVillaFitment);
            this.tabPage3.Controls.Add(this.label13);
            this.tabPage3.Controls.Add(this.lbVillaCar);
            this.tabPage3.Controls.Add(this.lbVillaCarCount);
            this.tabPage3.Controls.Add(this.label108);
            this.tabPage3.Controls.Add(this.lbVillaGarden);
            this.tabPage3.Controls.Add(this.label107);
            this.tabPage3.Controls.Add(this.label58);
            this.tabPage3.Controls.Add(this.label55);
            this.tabPage3.Controls.Add(this.label52);
            this.tabPage3.Controls.Add(this.panel9);
            this.tabPage3.Controls.Add(this.label57);
            this.tabPage3.Controls.Add(this.label54);
            this.tabPage3.Controls.Add(this.label61);
            this.tabPage3.Controls.Add(this.label53);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(941, 188);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "别墅信息";
            // 
            // lbVillaCommission
            // 
            this.lbVillaCommission.AutoSize = true;
            this.lbVillaCommission.Location = new System.Drawing.Point(290, 135);
            this.lbVillaCommission.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbVillaCommission.Name = "lbVillaCommission";
            this.lbVillaCommission.Size = new System.Drawing.Size(41, 12);
            this.lbVillaCommission.TabIndex = 291;
            this.lbVillaCommission.Text = "佣金：";
            // 
            // cbVillaCommission
            // 
            this.cbVillaCommission.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVillaCommission.FormattingEnabled = true;
            this.cbVillaCommission.Items.AddRange(new object[] {
            "个月租金",
            "元"});
            this.cbVillaCommission.Location = new System.Drawing.Point(391, 131);
            this.cbVillaCommission.Name = "cbVillaCommission";
            this.cbVillaCommission.Size = new System.Drawing.Size(81, 20);
            this.cbVillaCommission.TabIndex = 290;
            // 
            // txtVillaCommission
            // 
            this.txtVillaCommission.FloatCount = 2;
            this.txtVillaCommission.Location = new System.Drawing.Point(334, 131);
            this.txtVillaCommission.MaxLength = 11;
            this.txtVillaCommission.Name = "txtVillaCommission";
            this.txtVillaCommission.Size = new System.Drawing.Size(50, 21);
            this.txtVillaCommission.TabIndex = 289;
            // 
            // rbVillaHaveparking_2
            // 
            this.rbVillaHaveparking_2.AutoSize = true;
            this.rbVillaHaveparking_2.Checked = true;
            this.rbVillaHaveparking_2.Location = new System.Drawing.Point(728, 102);
            this.rbVillaHaveparking_2.Name = "rbVillaHaveparking_2";
            this.rbVillaHaveparking_2.Size = new System.Drawing.Size(35, 16);
            this.rbVillaHaveparking_2.TabIndex = 128;
            this.rbVillaHaveparking_2.TabStop = true;
            this.rbVillaHaveparking_2.Text = "无";
            this.rbVillaHaveparking_2.UseVisualStyleBackColor = true;
            this.rbVillaHaveparking_2.CheckedChanged += new System.EventHandler(this.rbVillaHaveparking_1_CheckedChanged);
            // 
            // rbVillaHaveparking_1
            // 
            this.rbVillaHaveparking_1.AutoSize = true;
            this.rbVillaHaveparking_1.Location = new System.Drawing.Point(672, 102);
            this.rbVillaHaveparking_1.Name = "rbVillaHaveparking_1";
            this.rbVillaHaveparking_1.Size = new System.Drawing.Size(35, 16);
            this.rbVillaHaveparking_1.TabIndex = 127;
            this.rbVillaHaveparking_1.Text = "有";
            this.rbVillaHaveparking_1.UseVisualStyleBackColor = true;
            this.rbVillaHaveparking_1.CheckedChanged += new System.EventHandler(this.rbVillaHaveparking_1_CheckedChanged);
            // 
            // rbVilla_baseArea2
            // 
            this.rbVilla_baseArea2.AutoSize = true;
            this.rbVilla_baseArea2.Checked = true;
            this.rbVilla_baseArea2.Location = new System.Drawing.Point(728, 72);
            this.rbVilla_baseArea2.Name = "rbVilla_baseArea2";
            this.rbVilla_baseArea2.Size = new System.Drawing.Size(35, 16);
            this.rbVilla_baseArea2.TabIndex = 116;
            this.rbVilla_baseArea2.TabStop = true;
            this.rbVilla_baseArea2.Text = "无";
            this.rbVilla_baseArea2.UseVisualStyleBackColor = true;
            this.rbVilla_baseArea2.CheckedChanged += new System.EventHandler(this.rbVilla_baseArea2_CheckedChanged);
            // 
            // cbVillaGarden_2
            // 
            this.cbVillaGarden_2.AutoSize = true;
            this.cbVillaGarden_2.Checked = true;
            this.cbVillaGarden_2.Location = new System.Drawing.Point(728, 44);
            this.cbVillaGarden_2.Name = "cbVillaGarden_2";
            this.cbVillaGarden_2.Size = new System.Drawing.Size(35, 16);
            this.cbVillaGarden_2.TabIndex = 108;
            this.cbVillaGarden_2.TabStop = true;
            this.cbVillaGarden_2.Text = "无";
            this.cbVillaGarden_2.UseVisualStyleBackColor = true;
            this.cbVillaGarden_2.CheckedChanged += new System.EventHandler(this.cbVillaGarden_1_CheckedChanged);
            // 
            // rbVilla_baseArea1
            // 
            this.rbVilla_baseArea1.AutoSize = true;
            this.rbVilla_baseArea1.Location = new System.Drawing.Point(672, 72);
            this.rbVilla_baseArea1.Name = "rbVilla_baseArea1";
            this.rbVilla_baseArea1.Size = new System.Drawing.Size(35, 16);
            this.rbVilla_baseArea1.TabIndex = 115;
            this.rbVilla_baseArea1.Text = "有";
            this.rbVilla_baseArea1.UseVisualStyleBackColor = true;
            this.rbVilla_baseArea1.CheckedChanged += new System.EventHandler(this.rbVilla_baseArea1_CheckedChanged);
            // 
            // cbVillaGarden_1
            // 
            this.cbVillaGarden_1.AutoSize = true;
            this.cbVillaGarden_1.Location = new System.Drawing.Point(672, 44);
            this.cbVillaGarden_1.Name = "cbVillaGarden_1";
            this.cbVillaGarden_1.Size = new System.Drawing.Size(35, 16);
            this.cbVillaGarden_1.TabIndex = 107;
            this.cbVillaGarden_1.Text = "有";
            this.cbVillaGarden_1.UseVisualStyleBackColor = true;
            this.cbVillaGarden_1.CheckedChanged += new System.EventHandler(this.cbVillaGarden_1_CheckedChanged);
            // 
            // rbVillaCar_2
            // 
            this.rbVillaCar_2.AutoSize = true;
            this.rbVillaCar_2.Checked = true;
            this.rbVillaCar_2.Location = new System.Drawing.Point(404, 13);
            this.rbVillaCar_2.Name = "rbVillaCar_2";
            this.rbVillaCar_2.Size = new System.Drawing.Size(35, 16);
            this.rbVillaCar_2.TabIndex = 103;
            this.rbVillaCar_2.TabStop = true;
            this.rbVillaCar_2.Text = "无";
            this.rbVillaCar_2.UseVisualStyleBackColor = true;
            // 
            // rbVillaCar_1
            // 
            this.rbVillaCar_1.AutoSize = true;
            this.rbVillaCar_1.Location = new System.Drawing.Point(348, 13);
            this.rbVillaCar_1.Name = "rbVillaCar_1";
            this.rbVillaCar_1.Size = new System.Drawing.Size(35, 16);
            this.rbVillaCar_1.TabIndex = 102;
            this.rbVillaCar_1.Text = "有";
            this.rbVillaCar_1.UseVisualStyleBackColor = true;
            // 
            // txtVillaHouseNo
            // 
            this.txtVillaHouseNo.Location = new System.Drawing.Point(381, 70);
            this.txtVillaHouseNo.MaxLength = 11;
            this.txtVillaHouseNo.Name = "txtVillaHouseNo";
            this.txtVillaHouseNo.Size = new System.Drawing.Size(51, 21);
            this.txtVillaHouseNo.TabIndex = 114;
            this.txtVillaHouseNo.Text = "1";
            // 
            // txtVillaUnitNo
            // 
            this.txtVillaUnitNo.Location = new System.Drawing.Point(227, 70);
            this.txtVillaUnitNo.Margin = new System.Windows.Forms.Padding(2);
            this.txtVillaUnitNo.MaxLength = 11;
            this.txtVillaUnitNo.Name = "txtVillaUnitNo";
            this.txtVillaUnitNo.Size = new System.Drawing.Size(61, 21);
            this.txtVillaUnitNo.TabIndex = 112;
            this.txtVillaUnitNo.Text = "2";
            // 
            // txtVillaBuildNo
            // 
            this.txtVillaBuildNo.Location = new System.Drawing.Point(82, 70);
            this.txtVillaBuildNo.Margin = new System.Windows.Forms.Padding(2);
        }
    }
}
