namespace HouseClient
{
    public partial class HouseEdit : BaseForm
    {
		private void InitializeComponentPart4()
		{
			this.txtHouseNo.Size = new System.Drawing.Size(92, 21);
			this.txtHouseNo.TabIndex = 272;
			// 
			// txtUnit
			// 
			this.txtUnit.Location = new System.Drawing.Point(267, 65);
			this.txtUnit.Name = "txtUnit";
			this.txtUnit.Size = new System.Drawing.Size(92, 21);
			this.txtUnit.TabIndex = 271;
			// 
			// txtBuildingNo
			// 
			this.txtBuildingNo.Location = new System.Drawing.Point(82, 65);
			this.txtBuildingNo.Name = "txtBuildingNo";
			this.txtBuildingNo.Size = new System.Drawing.Size(108, 21);
			this.txtBuildingNo.TabIndex = 270;
			// 
			// label103
			// 
			this.label103.AutoSize = true;
			this.label103.Location = new System.Drawing.Point(444, 69);
			this.label103.Name = "label103";
			this.label103.Size = new System.Drawing.Size(41, 12);
			this.label103.TabIndex = 269;
			this.label103.Text = "房号：";
			// 
			// label102
			// 
			this.label102.AutoSize = true;
			this.label102.Location = new System.Drawing.Point(226, 69);
			this.label102.Name = "label102";
			this.label102.Size = new System.Drawing.Size(41, 12);
			this.label102.TabIndex = 268;
			this.label102.Text = "单元：";
			// 
			// label101
			// 
			this.label101.AutoSize = true;
			this.label101.Location = new System.Drawing.Point(39, 69);
			this.label101.Name = "label101";
			this.label101.Size = new System.Drawing.Size(41, 12);
			this.label101.TabIndex = 267;
			this.label101.Text = "楼号：";
			// 
			// picBox_FromPageTelUrl
			// 
			this.picBox_FromPageTelUrl.Location = new System.Drawing.Point(594, 3);
			this.picBox_FromPageTelUrl.Name = "picBox_FromPageTelUrl";
			this.picBox_FromPageTelUrl.Size = new System.Drawing.Size(145, 39);
			this.picBox_FromPageTelUrl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picBox_FromPageTelUrl.TabIndex = 266;
			this.picBox_FromPageTelUrl.TabStop = false;
			// 
			// linkLabel_FromPageUrl
			// 
			this.linkLabel_FromPageUrl.AutoSize = true;
			this.linkLabel_FromPageUrl.Location = new System.Drawing.Point(755, 14);
			this.linkLabel_FromPageUrl.Name = "linkLabel_FromPageUrl";
			this.linkLabel_FromPageUrl.Size = new System.Drawing.Size(89, 12);
			this.linkLabel_FromPageUrl.TabIndex = 265;
			this.linkLabel_FromPageUrl.TabStop = true;
			this.linkLabel_FromPageUrl.Text = "查看房源原页面";
			this.linkLabel_FromPageUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_FromPageUrl_LinkClicked);
			// 
			// txtHouseAddress
			// 
			this.txtHouseAddress.Location = new System.Drawing.Point(268, 38);
			this.txtHouseAddress.Name = "txtHouseAddress";
			this.txtHouseAddress.Size = new System.Drawing.Size(311, 21);
			this.txtHouseAddress.TabIndex = 264;
			// 
			// txtCustomerTel
			// 
			this.txtCustomerTel.Location = new System.Drawing.Point(268, 11);
			this.txtCustomerTel.Name = "txtCustomerTel";
			this.txtCustomerTel.Size = new System.Drawing.Size(311, 21);
			this.txtCustomerTel.TabIndex = 264;
			this.txtCustomerTel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCustomerTel_KeyUp);
			// 
			// txtRemark
			// 
			this.txtRemark.Location = new System.Drawing.Point(82, 92);
			this.txtRemark.Multiline = true;
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.Size = new System.Drawing.Size(497, 91);
			this.txtRemark.TabIndex = 264;
			// 
			// txtKey
			// 
			this.txtKey.Location = new System.Drawing.Point(82, 38);
			this.txtKey.Name = "txtKey";
			this.txtKey.Size = new System.Drawing.Size(108, 21);
			this.txtKey.TabIndex = 264;
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Location = new System.Drawing.Point(226, 43);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(41, 12);
			this.label36.TabIndex = 263;
			this.label36.Text = "地址：";
			// 
			// txtCustomer
			// 
			this.txtCustomer.Location = new System.Drawing.Point(82, 11);
			this.txtCustomer.Name = "txtCustomer";
			this.txtCustomer.Size = new System.Drawing.Size(108, 21);
			this.txtCustomer.TabIndex = 264;
			this.txtCustomer.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCustomerTel_KeyUp);
			// 
			// label51
			// 
			this.label51.AutoSize = true;
			this.label51.Location = new System.Drawing.Point(15, 94);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(65, 12);
			this.label51.TabIndex = 263;
			this.label51.Text = "备注信息：";
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(15, 43);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(65, 12);
			this.label32.TabIndex = 263;
			this.label32.Text = "钥匙编号：";
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(226, 16);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(41, 12);
			this.label31.TabIndex = 263;
			this.label31.Text = "电话：";
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(27, 16);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(53, 12);
			this.label30.TabIndex = 263;
			this.label30.Text = "联系人：";
			// 
			// btnAddHouseDb
			// 
			this.btnAddHouseDb.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnAddHouseDb.Location = new System.Drawing.Point(599, 141);
			this.btnAddHouseDb.Name = "btnAddHouseDb";
			this.btnAddHouseDb.Size = new System.Drawing.Size(141, 41);
			this.btnAddHouseDb.TabIndex = 205;
			this.btnAddHouseDb.Text = "添加到客源库";
			this.btnAddHouseDb.UseVisualStyleBackColor = true;
			this.btnAddHouseDb.Click += new System.EventHandler(this.btnAddHouseDb_Click);
			// 
			// tabPage7
			// 
			this.tabPage7.Controls.Add(this.tabSpec);
			this.tabPage7.Controls.Add(this.label92);
			this.tabPage7.Controls.Add(this.label91);
			this.tabPage7.Controls.Add(this.label78);
			this.tabPage7.Controls.Add(this.txtAreaTs1);
			this.tabPage7.Controls.Add(this.txtTs1);
			this.tabPage7.Controls.Add(this.txtAreaTs2);
			this.tabPage7.Controls.Add(this.txtTs2);
			this.tabPage7.Controls.Add(this.txtAreaTs3);
			this.tabPage7.Controls.Add(this.txtTs3);
			this.tabPage7.Controls.Add(this.txtTs4);
			this.tabPage7.Location = new System.Drawing.Point(4, 22);
			this.tabPage7.Name = "tabPage7";
			this.tabPage7.Size = new System.Drawing.Size(941, 188);
			this.tabPage7.TabIndex = 6;
			this.tabPage7.Text = "特色";
			this.tabPage7.UseVisualStyleBackColor = true;
			// 
			// tabSpec
			// 
			this.tabSpec.Location = new System.Drawing.Point(12, 39);
			this.tabSpec.Margin = new System.Windows.Forms.Padding(0);
			this.tabSpec.Name = "tabSpec";
			this.tabSpec.SelectedIndex = 0;
			this.tabSpec.Size = new System.Drawing.Size(918, 112);
			this.tabSpec.TabIndex = 4;
			// 
			// label92
			// 
			this.label92.AutoSize = true;
			this.label92.Location = new System.Drawing.Point(414, 161);
			this.label92.Name = "label92";
			this.label92.Size = new System.Drawing.Size(449, 12);
			this.label92.TabIndex = 3;
			this.label92.Text = "推荐填写：对口学校、附近交通、附近地标、小区风格或小区特色等方面的标签内容";
			// 
			// label91
			// 
			this.label91.AutoSize = true;
			this.label91.Location = new System.Drawing.Point(10, 161);
			this.label91.Name = "label91";
			this.label91.Size = new System.Drawing.Size(65, 12);
			this.label91.TabIndex = 2;
			this.label91.Text = "小区标签：";
			// 
			// label78
			// 
			this.label78.AutoSize = true;
			this.label78.Location = new System.Drawing.Point(11, 16);
			this.label78.Name = "label78";
			this.label78.Size = new System.Drawing.Size(65, 12);
			this.label78.TabIndex = 2;
			this.label78.Text = "房源标签：";
			// 
			// txtAreaTs1
			// 
			this.txtAreaTs1.Location = new System.Drawing.Point(75, 157);
			this.txtAreaTs1.MaxLength = 5;
			this.txtAreaTs1.Name = "txtAreaTs1";
			this.txtAreaTs1.Size = new System.Drawing.Size(100, 21);
			this.txtAreaTs1.TabIndex = 0;
			// 
			// txtTs1
			// 
			this.txtTs1.Location = new System.Drawing.Point(76, 12);
			this.txtTs1.MaxLength = 5;
			this.txtTs1.Name = "txtTs1";
			this.txtTs1.Size = new System.Drawing.Size(100, 21);
			this.txtTs1.TabIndex = 0;
			// 
			// txtAreaTs2
			// 
			this.txtAreaTs2.Location = new System.Drawing.Point(194, 157);
			this.txtAreaTs2.MaxLength = 5;
			this.txtAreaTs2.Name = "txtAreaTs2";
			this.txtAreaTs2.Size = new System.Drawing.Size(100, 21);
			this.txtAreaTs2.TabIndex = 0;
			// 
			// txtTs2
			// 
			this.txtTs2.Location = new System.Drawing.Point(195, 12);
			this.txtTs2.MaxLength = 5;
			this.txtTs2.Name = "txtTs2";
			this.txtTs2.Size = new System.Drawing.Size(100, 21);
			this.txtTs2.TabIndex = 0;
			// 
			// txtAreaTs3
			// 
			this.txtAreaTs3.Location = new System.Drawing.Point(306, 157);
			this.txtAreaTs3.MaxLength = 5;
			this.txtAreaTs3.Name = "txtAreaTs3";
			this.txtAreaTs3.Size = new System.Drawing.Size(100, 21);
			this.txtAreaTs3.TabIndex = 0;
			// 
			// txtTs3
			// 
			this.txtTs3.Location = new System.Drawing.Point(307, 12);
			this.txtTs3.MaxLength = 5;
			this.txtTs3.Name = "txtTs3";
			this.txtTs3.Size = new System.Drawing.Size(100, 21);
			this.txtTs3.TabIndex = 0;
			// 
			// txtTs4
			// 
			this.txtTs4.Location = new System.Drawing.Point(419, 12);
			this.txtTs4.MaxLength = 5;
			this.txtTs4.Name = "txtTs4";
			this.txtTs4.Size = new System.Drawing.Size(100, 21);
			this.txtTs4.TabIndex = 0;
			// 
			// tabPage8
			// 
			this.tabPage8.Location = new System.Drawing.Point(4, 22);
			this.tabPage8.Name = "tabPage8";
			this.tabPage8.Size = new System.Drawing.Size(941, 188);
			this.tabPage8.TabIndex = 7;
			this.tabPage8.Text = "地图";
			this.tabPage8.UseVisualStyleBackColor = true;
			// 
			// tabPage_HouseFollowUp
			// 
			this.tabPage_HouseFollowUp.Location = new System.Drawing.Point(4, 22);
			this.tabPage_HouseFollowUp.Name = "tabPage_HouseFollowUp";
			this.tabPage_HouseFollowUp.Size = new System.Drawing.Size(941, 188);
			this.tabPage_HouseFollowUp.TabIndex = 8;
			this.tabPage_HouseFollowUp.Text = "跟进";
			this.tabPage_HouseFollowUp.UseVisualStyleBackColor = true;
			// 
			// tabPage10
			// 
			this.tabPage10.Controls.Add(this.btnUseYezhu);
			this.tabPage10.Controls.Add(this.btnSetYezhu);
			this.tabPage10.Controls.Add(this.txtTaxInfo);
			this.tabPage10.Controls.Add(this.label136);
			this.tabPage10.Controls.Add(this.txtFuwujieshao);
			this.tabPage10.Controls.Add(this.label106);
			this.tabPage10.Controls.Add(this.txtXiaoqupeitao);
			this.tabPage10.Controls.Add(this.label105);
			this.tabPage10.Controls.Add(this.txtYezhuxintai);
			this.tabPage10.Controls.Add(this.label104);
			this.tabPage10.Location = new System.Drawing.Point(4, 22);
			this.tabPage10.Name = "tabPage10";
			this.tabPage10.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage10.Size = new System.Drawing.Size(941, 188);
			this.tabPage10.TabIndex = 9;
			this.tabPage10.Text = "业主心态";
			this.tabPage10.UseVisualStyleBackColor = true;
			// 
			// btnUseYezhu
			// 
			this.btnUseYezhu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUseYezhu.Location = new System.Drawing.Point(855, 9);
			this.btnUseYezhu.Name = "btnUseYezhu";
			this.btnUseYezhu.Size = new System.Drawing.Size(75, 44);
			this.btnUseYezhu.TabIndex = 5;
			this.btnUseYezhu.Text = "使用默认";
			this.btnUseYezhu.UseVisualStyleBackColor = true;
			this.btnUseYezhu.Click += new System.EventHandler(this.btnUseYezhu_Click);
			// 
			// btnSetYezhu
			// 
			this.btnSetYezhu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSetYezhu.Location = new System.Drawing.Point(855, 61);
			this.btnSetYezhu.Name = "btnSetYezhu";
			this.btnSetYezhu.Size = new System.Drawing.Size(75, 23);
			this.btnSetYezhu.TabIndex = 6;
			this.btnSetYezhu.Text = "设置为默认";
			this.btnSetYezhu.UseVisualStyleBackColor = true;
			this.btnSetYezhu.Click += new System.EventHandler(this.btnSetYezhu_Click);
			// 
			// txtTaxInfo
			// 
			this.txtTaxInfo.Location = new System.Drawing.Point(487, 99);
			this.txtTaxInfo.Multiline = true;
			this.txtTaxInfo.Name = "txtTaxInfo";
			this.txtTaxInfo.Size = new System.Drawing.Size(353, 81);
			this.txtTaxInfo.TabIndex = 4;
			// 
			// label136
			// 
			this.label136.AutoSize = true;
			this.label136.Location = new System.Drawing.Point(424, 99);
			this.label136.Name = "label136";
			this.label136.Size = new System.Drawing.Size(65, 12);
			this.label136.TabIndex = 0;
			this.label136.Text = "税费信息：";
			// 
			// txtFuwujieshao
			// 
			this.txtFuwujieshao.Location = new System.Drawing.Point(71, 96);
			this.txtFuwujieshao.Multiline = true;
			this.txtFuwujieshao.Name = "txtFuwujieshao";
			this.txtFuwujieshao.Size = new System.Drawing.Size(345, 81);
			this.txtFuwujieshao.TabIndex = 3;
			this.txtFuwujieshao.Text = "本人从事房地产多年，公司有大量好房源，欢迎进入我的店铺查看，欢迎随时电话咨询，相信我的专业，为您置业安家保驾护航。";
			// 
			// label106
			// 
			this.label106.AutoSize = true;
			this.label106.Location = new System.Drawing.Point(8, 99);
			this.label106.Name = "label106";
			this.label106.Size = new System.Drawing.Size(65, 12);
			this.label106.TabIndex = 0;
			this.label106.Text = "服务介绍：";
			// 
			// txtXiaoqupeitao
			// 
			this.txtXiaoqupeitao.Location = new System.Drawing.Point(487, 6);
			this.txtXiaoqupeitao.Multiline = true;
			this.txtXiaoqupeitao.Name = "txtXiaoqupeitao";
			this.txtXiaoqupeitao.Size = new System.Drawing.Size(353, 82);
			this.txtXiaoqupeitao.TabIndex = 2;
			this.txtXiaoqupeitao.Text = "位置：小区地理位置极佳，绿化率高，居民素质高\r\n配套：有健身器材，小型篮球场，可供小区居民使用\r\n车位：停车位充足，建有地上停车场和地下车库\r\n保安：小区内24小时保安巡逻";
			// 
			// label105
			// 
			this.label105.AutoSize = true;
			this.label105.Location = new System.Drawing.Point(424, 9);
			this.label105.Name = "label105";
			this.label105.Size = new System.Drawing.Size(65, 12);
			this.label105.TabIndex = 0;
			this.label105.Text = "小区配套：";
			// 
			// txtYezhuxintai
			// 
			this.txtYezhuxintai.Location = new System.Drawing.Point(71, 6);
			this.txtYezhuxintai.Multiline = true;
			this.txtYezhuxintai.Name = "txtYezhuxintai";
			this.txtYezhuxintai.Size = new System.Drawing.Size(345, 82);
			this.txtYezhuxintai.TabIndex = 1;
			this.txtYezhuxintai.Text = "房东置换，诚心出售，价格可以再谈，欢迎看房，随时恭候。";
			// 
			// label104
			// 
			this.label104.AutoSize = true;
			this.label104.Location = new System.Drawing.Point(8, 9);
			this.label104.Name = "label104";
			this.label104.Size = new System.Drawing.Size(65, 12);
			this.label104.TabIndex = 0;
			this.label104.Text = "业主心态：";
			// 
			// tabPage11
			// 
			this.tabPage11.BackColor = System.Drawing.Color.White;
			this.tabPage11.Controls.Add(this.btnSelectMusic);
			this.tabPage11.Controls.Add(this.btnViewMusic);
			this.tabPage11.Controls.Add(this.cbMusicList);
			this.tabPage11.Controls.Add(this.btnCreateVideo);
			this.tabPage11.Controls.Add(this.label150);
			this.tabPage11.Controls.Add(this.lbVideoSize);
			this.tabPage11.Controls.Add(this.btnBigVideo);
			this.tabPage11.Controls.Add(this.button_OpenVideo);
			this.tabPage11.Controls.Add(this.label115);
			this.tabPage11.Controls.Add(this.label117);
			this.tabPage11.Controls.Add(this.label116);
			this.tabPage11.Controls.Add(this.label109);
			this.tabPage11.Controls.Add(this.btnCheckVideo);
			this.tabPage11.Controls.Add(this.btnClearVideo);
			this.tabPage11.Controls.Add(this.btnOpenVideoDialog);
			this.tabPage11.Controls.Add(this.btnUploadVideo);
			this.tabPage11.Controls.Add(this.lbVideoMsg);
			this.tabPage11.Location = new System.Drawing.Point(4, 22);
			this.tabPage11.Name = "tabPage11";
			this.tabPage11.Size = new System.Drawing.Size(941, 188);
			this.tabPage11.TabIndex = 10;
			this.tabPage11.Text = "视频";
			// 
			// btnSelectMusic
			// 
			this.btnSelectMusic.Location = new System.Drawing.Point(845, 47);
			this.btnSelectMusic.Name = "btnSelectMusic";
			this.btnSelectMusic.Size = new System.Drawing.Size(75, 23);
			this.btnSelectMusic.TabIndex = 18;
			this.btnSelectMusic.Text = "自选音乐";
			this.btnSelectMusic.UseVisualStyleBackColor = true;
			this.btnSelectMusic.Click += new System.EventHandler(this.btnSelectMusic_Click);
			// 
			// btnViewMusic
			// 
			this.btnViewMusic.Location = new System.Drawing.Point(845, 12);
			this.btnViewMusic.Name = "btnViewMusic";
			this.btnViewMusic.Size = new System.Drawing.Size(75, 23);
			this.btnViewMusic.TabIndex = 13;
			this.btnViewMusic.Text = "试听";
			this.btnViewMusic.UseVisualStyleBackColor = true;
			this.btnViewMusic.Click += new System.EventHandler(this.btnViewMusic_Click);
			// 
			// cbMusicList
			// 
			this.cbMusicList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMusicList.FormattingEnabled = true;
			this.cbMusicList.Location = new System.Drawing.Point(720, 13);
			this.cbMusicList.Name = "cbMusicList";
			this.cbMusicList.Size = new System.Drawing.Size(117, 20);
			this.cbMusicList.TabIndex = 12;
			// 
			// btnCreateVideo
			// 
			this.btnCreateVideo.Location = new System.Drawing.Point(720, 47);
			this.btnCreateVideo.Name = "btnCreateVideo";
			this.btnCreateVideo.Size = new System.Drawing.Size(117, 23);
			this.btnCreateVideo.TabIndex = 17;
			this.btnCreateVideo.Text = "图片生成视频";
			this.btnCreateVideo.UseVisualStyleBackColor = true;
			this.btnCreateVideo.Click += new System.EventHandler(this.btnCreateVideo_Click);
			// 
			// label150
			// 
			this.label150.AutoSize = true;
			this.label150.Location = new System.Drawing.Point(577, 88);
			this.label150.Name = "label150";
			this.label150.Size = new System.Drawing.Size(329, 84);
			this.label150.TabIndex = 10;
			this.label150.Text = "如何审核视频？\r\n\r\n1.点击【预览】按钮，[临感水印]基本不可见，可审核视频。\r\n\r\n2.如果【预览】不能浏览视频，可以点击【打开视频目录】，\r\n\r\n将视频文件拖拽到360浏览器或搜狗浏览器中浏览。";
			// 
			// lbVideoSize
			// 
			this.lbVideoSize.AutoSize = true;
			this.lbVideoSize.Location = new System.Drawing.Point(12, 50);
			this.lbVideoSize.Name = "lbVideoSize";
			this.lbVideoSize.Size = new System.Drawing.Size(0, 12);
			this.lbVideoSize.TabIndex = 9;
			// 
			// btnBigVideo
			// 
			this.btnBigVideo.Location = new System.Drawing.Point(264, 45);
			this.btnBigVideo.Name = "btnBigVideo";
			this.btnBigVideo.Size = new System.Drawing.Size(155, 23);
			this.btnBigVideo.TabIndex = 8;
			this.btnBigVideo.Text = "视频放大(960x720)";
			this.btnBigVideo.UseVisualStyleBackColor = true;
			this.btnBigVideo.Click += new System.EventHandler(this.btnBigVideo_Click);
			// 
			// button_OpenVideo
			// 
			this.button_OpenVideo.Location = new System.Drawing.Point(264, 10);
			this.button_OpenVideo.Name = "button_OpenVideo";
			this.button_OpenVideo.Size = new System.Drawing.Size(43, 23);
			this.button_OpenVideo.TabIndex = 4;
			this.button_OpenVideo.Text = "预览";
			this.button_OpenVideo.UseVisualStyleBackColor = true;
			this.button_OpenVideo.Click += new System.EventHandler(this.button_OpenVideo_Click);
			// 
			// label115
			// 
			this.label115.AutoSize = true;
			this.label115.ForeColor = System.Drawing.Color.Red;
			this.label115.Location = new System.Drawing.Point(431, 15);
			this.label115.Name = "label115";
			this.label115.Size = new System.Drawing.Size(173, 36);
			this.label115.TabIndex = 3;
			this.label115.Text = "视频文件不能超过30M\r\n\r\n请勿上传色情，反动等违法视频";
			// 
			// label117
			// 
			this.label117.AutoSize = true;
			this.label117.Location = new System.Drawing.Point(261, 137);
			this.label117.Name = "label117";
			this.label117.Size = new System.Drawing.Size(185, 36);
			this.label117.TabIndex = 3;
			this.label117.Text = "视频无法漫游？\r\n\r\n需要开启视频云存储服务才能漫游";
			// 
			// label116
			// 
			this.label116.AutoSize = true;
			this.label116.Location = new System.Drawing.Point(261, 88);
			this.label116.Name = "label116";
			this.label116.Size = new System.Drawing.Size(293, 36);
			this.label116.TabIndex = 3;
			this.label116.Text = "视频文件太大，无法上传？\r\n\r\n可以把视频文件发到微信中，使用微信压缩后另存下来";
			// 
			// label109
			// 
			this.label109.AutoSize = true;
			this.label109.Location = new System.Drawing.Point(12, 88);
			this.label109.Name = "label109";
			this.label109.Size = new System.Drawing.Size(233, 84);
			this.label109.TabIndex = 3;
			this.label109.Text = "如何将手机上的视频传输到电脑上？\r\n\r\n1.登录【电脑版微信】\r\n\r\n2.向【文件传输助手】发送视频文件\r\n\r\n3.将接收到的视频文件点击右键，另存为。";
			// 
			// btnCheckVideo
			// 
			this.btnCheckVideo.Location = new System.Drawing.Point(191, 45);
			this.btnCheckVideo.Name = "btnCheckVideo";
			this.btnCheckVideo.Size = new System.Drawing.Size(66, 23);
			this.btnCheckVideo.TabIndex = 2;
			this.btnCheckVideo.Text = "审核视频";
			this.btnCheckVideo.UseVisualStyleBackColor = true;
			this.btnCheckVideo.Click += new System.EventHandler(this.btnClearVideo_Click);
			// 
			// btnClearVideo
			// 
			this.btnClearVideo.Location = new System.Drawing.Point(191, 10);
			this.btnClearVideo.Name = "btnClearVideo";
			this.btnClearVideo.Size = new System.Drawing.Size(66, 23);
			this.btnClearVideo.TabIndex = 2;
			this.btnClearVideo.Text = "清除视频";
			this.btnClearVideo.UseVisualStyleBackColor = true;
			this.btnClearVideo.Click += new System.EventHandler(this.btnClearVideo_Click);
			// 
			// btnOpenVideoDialog
			// 
			this.btnOpenVideoDialog.Location = new System.Drawing.Point(317, 10);
			this.btnOpenVideoDialog.Name = "btnOpenVideoDialog";
			this.btnOpenVideoDialog.Size = new System.Drawing.Size(101, 23);
			this.btnOpenVideoDialog.TabIndex = 2;
			this.btnOpenVideoDialog.Text = "打开视频目录";
			this.btnOpenVideoDialog.UseVisualStyleBackColor = true;
			this.btnOpenVideoDialog.Click += new System.EventHandler(this.lbOpenPicFolder_LinkClicked);
			// 
			// btnUploadVideo
			// 
			this.btnUploadVideo.Location = new System.Drawing.Point(133, 10);
			this.btnUploadVideo.Name = "btnUploadVideo";
			this.btnUploadVideo.Size = new System.Drawing.Size(51, 23);
			this.btnUploadVideo.TabIndex = 2;
			this.btnUploadVideo.Text = "选择";
			this.btnUploadVideo.UseVisualStyleBackColor = true;
			this.btnUploadVideo.Click += new System.EventHandler(this.btnUploadVideo_Click);
			// 
			// lbVideoMsg
			// 
			this.lbVideoMsg.AutoSize = true;
			this.lbVideoMsg.Location = new System.Drawing.Point(12, 16);
			this.lbVideoMsg.Name = "lbVideoMsg";
			this.lbVideoMsg.Size = new System.Drawing.Size(101, 12);
			this.lbVideoMsg.TabIndex = 1;
			this.lbVideoMsg.Text = "视频状态：未上传";
			// 
			// tabPage12
			// 
			this.tabPage12.Controls.Add(this.txtFloorHeight);
			this.tabPage12.Controls.Add(this.txtTransferP);
			this.tabPage12.Controls.Add(this.label138);
			this.tabPage12.Controls.Add(this.lbFloorNum);
			this.tabPage12.Controls.Add(this.lbFloorType);
			this.tabPage12.Controls.Add(this.label137);
			this.tabPage12.Controls.Add(this.lbGround);
			this.tabPage12.Controls.Add(this.lbFactoryType);
			this.tabPage12.Controls.Add(this.lbStoreStuct);
			this.tabPage12.Controls.Add(this.lbFactoryNew);
			this.tabPage12.Controls.Add(this.lbStoreType);
			this.tabPage12.Controls.Add(this.lbFactory);
			this.tabPage12.Controls.Add(this.label119);
			this.tabPage12.Controls.Add(this.lbCar);
			this.tabPage12.Controls.Add(this.cbFloorType);
			this.tabPage12.Controls.Add(this.cbGroundPov);
			this.tabPage12.Controls.Add(this.cbGroundUseing);
			this.tabPage12.Controls.Add(this.cbFactoryType);
			this.tabPage12.Controls.Add(this.cbStoreStuct);
			this.tabPage12.Controls.Add(this.cbStoreType);
			this.tabPage12.Controls.Add(this.cbFactoryNew);
			this.tabPage12.Controls.Add(this.cbFactory);
			this.tabPage12.Controls.Add(this.cbCarType);
			this.tabPage12.Location = new System.Drawing.Point(4, 22);
			this.tabPage12.Name = "tabPage12";
			this.tabPage12.Size = new System.Drawing.Size(941, 188);
			this.tabPage12.TabIndex = 11;
			this.tabPage12.Text = "厂房新旧";
			this.tabPage12.UseVisualStyleBackColor = true;
			// 
			// txtFloorHeight
			// 
			this.txtFloorHeight.Location = new System.Drawing.Point(85, 116);
			this.txtFloorHeight.Name = "txtFloorHeight";
			this.txtFloorHeight.Size = new System.Drawing.Size(127, 21);
			this.txtFloorHeight.TabIndex = 4;
			// 
			// txtTransferP
			// 
			this.txtTransferP.Location = new System.Drawing.Point(85, 13);
			this.txtTransferP.Name = "txtTransferP";
			this.txtTransferP.Size = new System.Drawing.Size(127, 21);
			this.txtTransferP.TabIndex = 1;
			// 
			// label138
			// 
			this.label138.AutoSize = true;
			this.label138.Location = new System.Drawing.Point(20, 18);
			this.label138.Name = "label138";
			this.label138.Size = new System.Drawing.Size(65, 12);
			this.label138.TabIndex = 1;
			this.label138.Text = "转 让 费：";
			// 
			// lbFloorNum
			// 
			this.lbFloorNum.AutoSize = true;
			this.lbFloorNum.Location = new System.Drawing.Point(18, 120);
			this.lbFloorNum.Name = "lbFloorNum";
			this.lbFloorNum.Size = new System.Drawing.Size(65, 12);
			this.lbFloorNum.TabIndex = 1;
			this.lbFloorNum.Text = "首层层高：";
			// 
			// lbFloorType
			// 
			this.lbFloorType.AutoSize = true;
			this.lbFloorType.Location = new System.Drawing.Point(20, 86);
			this.lbFloorType.Name = "lbFloorType";
			this.lbFloorType.Size = new System.Drawing.Size(59, 12);
			this.lbFloorType.TabIndex = 1;
			this.lbFloorType.Text = "单/多层：";
			// 
			// label137
			// 
			this.label137.AutoSize = true;
			this.label137.Location = new System.Drawing.Point(219, 16);
			this.label137.Name = "label137";
			this.label137.Size = new System.Drawing.Size(17, 12);
			this.label137.TabIndex = 7;
			this.label137.Text = "万";
			// 
			// lbGround
			// 
			this.lbGround.AutoSize = true;
			this.lbGround.Location = new System.Drawing.Point(311, 13);
			this.lbGround.Name = "lbGround";
			this.lbGround.Size = new System.Drawing.Size(65, 12);
			this.lbGround.TabIndex = 1;
			this.lbGround.Text = "土地概况：";
			// 
			// lbFactoryType
			// 
			this.lbFactoryType.AutoSize = true;
			this.lbFactoryType.Location = new System.Drawing.Point(582, 52);
			this.lbFactoryType.Name = "lbFactoryType";
			this.lbFactoryType.Size = new System.Drawing.Size(65, 12);
			this.lbFactoryType.TabIndex = 1;
			this.lbFactoryType.Text = "厂房结构：";
			// 
			// lbStoreStuct
			// 
			this.lbStoreStuct.AutoSize = true;
			this.lbStoreStuct.Location = new System.Drawing.Point(310, 51);
			this.lbStoreStuct.Name = "lbStoreStuct";
			this.lbStoreStuct.Size = new System.Drawing.Size(65, 12);
			this.lbStoreStuct.TabIndex = 1;
			this.lbStoreStuct.Text = "仓库结构：";
			// 
			// lbFactoryNew
			// 
			this.lbFactoryNew.AutoSize = true;
			this.lbFactoryNew.Location = new System.Drawing.Point(310, 51);
			this.lbFactoryNew.Name = "lbFactoryNew";
			this.lbFactoryNew.Size = new System.Drawing.Size(65, 12);
			this.lbFactoryNew.TabIndex = 1;
			this.lbFactoryNew.Text = "厂房新旧：";
			// 
			// lbStoreType
			// 
			this.lbStoreType.AutoSize = true;
			this.lbStoreType.Location = new System.Drawing.Point(18, 51);
			this.lbStoreType.Name = "lbStoreType";
			this.lbStoreType.Size = new System.Drawing.Size(65, 12);
			this.lbStoreType.TabIndex = 1;
			this.lbStoreType.Text = "仓库类型：";
			// 
			// lbFactory
			// 
			this.lbFactory.AutoSize = true;
			this.lbFactory.Location = new System.Drawing.Point(18, 51);
			this.lbFactory.Name = "lbFactory";
			this.lbFactory.Size = new System.Drawing.Size(65, 12);
			this.lbFactory.TabIndex = 1;
			this.lbFactory.Text = "厂房类型：";
			// 
			// label119
			// 
			this.label119.AutoSize = true;
			this.label119.Location = new System.Drawing.Point(18, 50);
			this.label119.Name = "label119";
			this.label119.Size = new System.Drawing.Size(65, 12);
			this.label119.TabIndex = 1;
			this.label119.Text = "车位类型：";
			// 
			// lbCar
			// 
			this.lbCar.AutoSize = true;
			this.lbCar.Location = new System.Drawing.Point(18, 50);
			this.lbCar.Name = "lbCar";
			this.lbCar.Size = new System.Drawing.Size(65, 12);
			this.lbCar.TabIndex = 1;
			this.lbCar.Text = "车位类型：";
			// 
			// cbFloorType
			// 
			this.cbFloorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFloorType.FormattingEnabled = true;
			this.cbFloorType.Items.AddRange(new object[] {
            "单层",
            "多层"});
			this.cbFloorType.Location = new System.Drawing.Point(85, 82);
			this.cbFloorType.Name = "cbFloorType";
			this.cbFloorType.Size = new System.Drawing.Size(127, 20);
			this.cbFloorType.TabIndex = 3;
			// 
			// cbGroundPov
			// 
			this.cbGroundPov.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbGroundPov.FormattingEnabled = true;
			this.cbGroundPov.Items.AddRange(new object[] {
            "集体土地",
            "国有土地"});
			this.cbGroundPov.Location = new System.Drawing.Point(521, 10);
			this.cbGroundPov.Name = "cbGroundPov";
			this.cbGroundPov.Size = new System.Drawing.Size(137, 20);
			this.cbGroundPov.TabIndex = 5;
			// 
			// cbGroundUseing
			// 
			this.cbGroundUseing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbGroundUseing.FormattingEnabled = true;
			this.cbGroundUseing.Items.AddRange(new object[] {
            "农业用地",
            "住宅用地",
            "商业用地",
            "工业用地",
            "其他土地"});
			this.cbGroundUseing.Location = new System.Drawing.Point(378, 10);
			this.cbGroundUseing.Name = "cbGroundUseing";
			this.cbGroundUseing.Size = new System.Drawing.Size(127, 20);
			this.cbGroundUseing.TabIndex = 4;
			// 
			// cbFactoryType
			// 
			this.cbFactoryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFactoryType.FormattingEnabled = true;
			this.cbFactoryType.Items.AddRange(new object[] {
            "钢结构",
            "框架结构",
            "砖混结构",
            "钢混结构",
            "水泥结构",
            "其他"});
			this.cbFactoryType.Location = new System.Drawing.Point(649, 48);
			this.cbFactoryType.Name = "cbFactoryType";
			this.cbFactoryType.Size = new System.Drawing.Size(127, 20);
			this.cbFactoryType.TabIndex = 2;
			// 
			// cbStoreStuct
			// 
			this.cbStoreStuct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStoreStuct.FormattingEnabled = true;
			this.cbStoreStuct.Items.AddRange(new object[] {
            "钢架结构",
            "砖混结构",
            "钢混结构",
            "其他"});
			this.cbStoreStuct.Location = new System.Drawing.Point(377, 47);
			this.cbStoreStuct.Name = "cbStoreStuct";
			this.cbStoreStuct.Size = new System.Drawing.Size(127, 20);
			this.cbStoreStuct.TabIndex = 2;
			// 
			// cbStoreType
			// 
			this.cbStoreType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStoreType.FormattingEnabled = true;
			this.cbStoreType.Items.AddRange(new object[] {
            "立体库",
            "坡道库",
            "楼库",
            "高台库",
            "地下库",
            "平库",
            "气体库",
            "其他"});
			this.cbStoreType.Location = new System.Drawing.Point(85, 47);
			this.cbStoreType.Name = "cbStoreType";
			this.cbStoreType.Size = new System.Drawing.Size(127, 20);
			this.cbStoreType.TabIndex = 2;
			// 
			// cbFactoryNew
			// 
			this.cbFactoryNew.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFactoryNew.FormattingEnabled = true;
			this.cbFactoryNew.Items.AddRange(new object[] {
            "全新",
            "九成新",
            "八成新",
            "旧厂"});
			this.cbFactoryNew.Location = new System.Drawing.Point(377, 47);
			this.cbFactoryNew.Name = "cbFactoryNew";
			this.cbFactoryNew.Size = new System.Drawing.Size(127, 20);
			this.cbFactoryNew.TabIndex = 2;
			// 
			// cbFactory
			// 
			this.cbFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFactory.FormattingEnabled = true;
			this.cbFactory.Items.AddRange(new object[] {
            "标准厂房",
            "轻钢厂房",
            "独院厂房",
            "园区厂房",
            "特种厂房",
            "其他"});
			this.cbFactory.Location = new System.Drawing.Point(85, 47);
			this.cbFactory.Name = "cbFactory";
			this.cbFactory.Size = new System.Drawing.Size(127, 20);
			this.cbFactory.TabIndex = 2;
			// 
			// cbCarType
			// 
			this.cbCarType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCarType.FormattingEnabled = true;
			this.cbCarType.Items.AddRange(new object[] {
            "地上露天车位",
            "地上车库",
            "地下车库"});
			this.cbCarType.Location = new System.Drawing.Point(85, 47);
			this.cbCarType.Name = "cbCarType";
			this.cbCarType.Size = new System.Drawing.Size(127, 20);
			this.cbCarType.TabIndex = 2;
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(648, 338);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(53, 12);
			this.linkLabel1.TabIndex = 282;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "图片剪裁";
			// 
			// cbHouseType
			// 
			this.cbHouseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbHouseType.FormattingEnabled = true;
			this.cbHouseType.Items.AddRange(new object[] {
            "普通住宅",
            "别墅",
            "商铺",
            "写字楼",
            "厂房",
            "仓库",
            "土地",
            "车位",
            "求购"});
			this.cbHouseType.Location = new System.Drawing.Point(279, 10);
			this.cbHouseType.MaxDropDownItems = 9;
			this.cbHouseType.Name = "cbHouseType";
			this.cbHouseType.Size = new System.Drawing.Size(119, 20);
			this.cbHouseType.TabIndex = 270;
			this.cbHouseType.SelectedIndexChanged += new System.EventHandler(this.cbHouseType_SelectedIndexChanged);
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label28.Location = new System.Drawing.Point(217, 14);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(65, 12);
			this.label28.TabIndex = 0;
			this.label28.Text = "房源分类：";
			// 
			// But_TitleHelper
			// 
			this.But_TitleHelper.Checked = false;
			this.But_TitleHelper.EnableChecked = true;
			this.But_TitleHelper.FlatAppearance.BorderSize = 0;
			this.But_TitleHelper.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.But_TitleHelper.ImageColor = System.Drawing.Color.Empty;
			this.But_TitleHelper.IsGray = true;
			this.But_TitleHelper.Location = new System.Drawing.Point(378, 92);
			this.But_TitleHelper.Name = "But_TitleHelper";
			this.But_TitleHelper.Size = new System.Drawing.Size(20, 20);
			this.But_TitleHelper.TabIndex = 261;
			this.But_TitleHelper.Text = "帮我写标题";
			this.But_TitleHelper.UseVisualStyleBackColor = true;
			this.But_TitleHelper.Click += new System.EventHandler(this.But_TitleHelper_Click);
			// 
			// lbSetHousePic
			// 
			this.lbSetHousePic.AutoSize = true;
			this.lbSetHousePic.LinkColor = System.Drawing.Color.Red;
			this.lbSetHousePic.Location = new System.Drawing.Point(850, 338);
			this.lbSetHousePic.Name = "lbSetHousePic";
			this.lbSetHousePic.Size = new System.Drawing.Size(101, 12);
			this.lbSetHousePic.TabIndex = 283;
			this.lbSetHousePic.TabStop = true;
			this.lbSetHousePic.Text = "设置房源默认图片";
			this.lbSetHousePic.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbSetHousePic_LinkClicked);
			this.lbSetHousePic.MouseHover += new System.EventHandler(this.lbSetHousePic_MouseHover);
			// 
			// txtUserDefine
			// 
			this.txtUserDefine.Location = new System.Drawing.Point(93, 562);
			this.txtUserDefine.Name = "txtUserDefine";
			this.txtUserDefine.Size = new System.Drawing.Size(76, 21);
			this.txtUserDefine.TabIndex = 285;
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label35.Location = new System.Drawing.Point(19, 566);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(77, 12);
			this.label35.TabIndex = 284;
			this.label35.Text = "自定义编号：";
			this.label35.Click += new System.EventHandler(this.label35_Click);
			// 
			// txtCommonName
			// 
			this.txtCommonName.FormattingEnabled = true;
			this.txtCommonName.Location = new System.Drawing.Point(279, 37);
			this.txtCommonName.Name = "txtCommonName";
			this.txtCommonName.Size = new System.Drawing.Size(119, 20);
			this.txtCommonName.TabIndex = 3;
			// 
			// lbWaterSetting
			// 
			this.lbWaterSetting.AutoSize = true;
			this.lbWaterSetting.LinkColor = System.Drawing.Color.Red;
			this.lbWaterSetting.Location = new System.Drawing.Point(712, 338);
			this.lbWaterSetting.Name = "lbWaterSetting";
			this.lbWaterSetting.Size = new System.Drawing.Size(53, 12);
			this.lbWaterSetting.TabIndex = 286;
			this.lbWaterSetting.TabStop = true;
			this.lbWaterSetting.Text = "水印设置";
			this.lbWaterSetting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbWaterSetting_LinkClicked);
			// 
			// cbOtherAgent
			// 
			this.cbOtherAgent.AutoSize = true;
			this.cbOtherAgent.Location = new System.Drawing.Point(508, 9);
			this.cbOtherAgent.Name = "cbOtherAgent";
			this.cbOtherAgent.Size = new System.Drawing.Size(48, 16);
			this.cbOtherAgent.TabIndex = 4;
			this.cbOtherAgent.Text = "电梯";
			this.cbOtherAgent.UseVisualStyleBackColor = true;
			// 
			// gbSellFee
			// 
			this.gbSellFee.Controls.Add(this.btnHideSellFee);
			this.gbSellFee.Controls.Add(this.txtLandCess);
			this.gbSellFee.Controls.Add(this.txtBargainRate2);
			this.gbSellFee.Controls.Add(this.lbLandCess);
			this.gbSellFee.Controls.Add(this.txtBargainRate1);
			this.gbSellFee.Controls.Add(this.txtLandCessUnit);
			this.gbSellFee.Controls.Add(this.label87);
			this.gbSellFee.Controls.Add(this.label85);
			this.gbSellFee.Controls.Add(this.txtUserCess);
			this.gbSellFee.Controls.Add(this.txtDifPrice);
			this.gbSellFee.Controls.Add(this.txtSellCess);
			this.gbSellFee.Controls.Add(this.cbIsFull);
			this.gbSellFee.Controls.Add(this.cbIsPrivate);
			this.gbSellFee.Controls.Add(this.txtFeeInfo);
			this.gbSellFee.Controls.Add(this.label88);
			this.gbSellFee.Controls.Add(this.label84);
			this.gbSellFee.Controls.Add(this.label86);
			this.gbSellFee.Controls.Add(this.txtSellCessUnit);
			this.gbSellFee.Controls.Add(this.lbDifPrice);
			this.gbSellFee.Controls.Add(this.label83);
			this.gbSellFee.Controls.Add(this.label81);
			this.gbSellFee.Controls.Add(this.lbSellCess);
			this.gbSellFee.Controls.Add(this.label82);
			this.gbSellFee.Location = new System.Drawing.Point(10, 254);
			this.gbSellFee.Name = "gbSellFee";
			this.gbSellFee.Size = new System.Drawing.Size(948, 77);
			this.gbSellFee.TabIndex = 288;
			this.gbSellFee.TabStop = false;
			this.gbSellFee.Text = "二手房税率";
			this.gbSellFee.Visible = false;
			// 
			// btnHideSellFee
			// 
			this.btnHideSellFee.Checked = false;
			this.btnHideSellFee.EnableChecked = true;
			this.btnHideSellFee.FlatAppearance.BorderSize = 0;
			this.btnHideSellFee.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnHideSellFee.ImageColor = System.Drawing.Color.Empty;
			this.btnHideSellFee.IsGray = true;
			this.btnHideSellFee.Location = new System.Drawing.Point(866, 15);
			this.btnHideSellFee.Name = "btnHideSellFee";
			this.btnHideSellFee.Size = new System.Drawing.Size(20, 20);
			this.btnHideSellFee.TabIndex = 262;
			this.btnHideSellFee.Text = "隐藏二手房税率";
			this.btnHideSellFee.UseVisualStyleBackColor = true;
			this.btnHideSellFee.Click += new System.EventHandler(this.btnHideSellFee_Click);
			// 
			// txtLandCess
			// 
			this.txtLandCess.FloatCount = 2;
			this.txtLandCess.Location = new System.Drawing.Point(479, 48);
			this.txtLandCess.MaxLength = 11;
			this.txtLandCess.Name = "txtLandCess";
			this.txtLandCess.Size = new System.Drawing.Size(28, 21);
			this.txtLandCess.TabIndex = 13;
			this.txtLandCess.Text = "1";
			this.txtLandCess.TextChanged += new System.EventHandler(this.txtprice_TextChanged);
			// 
			// txtBargainRate2
			// 
			this.txtBargainRate2.FloatCount = 2;
			this.txtBargainRate2.Location = new System.Drawing.Point(197, 46);
			this.txtBargainRate2.MaxLength = 11;
			this.txtBargainRate2.Name = "txtBargainRate2";
			this.txtBargainRate2.Size = new System.Drawing.Size(28, 21);
			this.txtBargainRate2.TabIndex = 13;
			this.txtBargainRate2.Text = "3";
			this.txtBargainRate2.TextChanged += new System.EventHandler(this.txtprice_TextChanged);
			// 
			// lbLandCess
			// 
			this.lbLandCess.AutoSize = true;
			this.lbLandCess.Location = new System.Drawing.Point(401, 52);
			this.lbLandCess.Name = "lbLandCess";
			this.lbLandCess.Size = new System.Drawing.Size(77, 12);
			this.lbLandCess.TabIndex = 14;
			this.lbLandCess.Text = "土地出让金：";
			// 
			// txtBargainRate1
			// 
			this.txtBargainRate1.FloatCount = 2;
			this.txtBargainRate1.Location = new System.Drawing.Point(198, 17);
			this.txtBargainRate1.MaxLength = 11;
			this.txtBargainRate1.Name = "txtBargainRate1";
			this.txtBargainRate1.Size = new System.Drawing.Size(27, 21);
			this.txtBargainRate1.TabIndex = 13;
			this.txtBargainRate1.Text = "1.5";
			this.txtBargainRate1.TextChanged += new System.EventHandler(this.txtprice_TextChanged);
			// 
			// txtLandCessUnit
			// 
			this.txtLandCessUnit.AutoSize = true;
			this.txtLandCessUnit.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.txtLandCessUnit.Location = new System.Drawing.Point(510, 53);
			this.txtLandCessUnit.Name = "txtLandCessUnit";
			this.txtLandCessUnit.Size = new System.Drawing.Size(11, 12);
			this.txtLandCessUnit.TabIndex = 0;
			this.txtLandCessUnit.Text = "%";
			// 
			// label87
			// 
			this.label87.AutoSize = true;
			this.label87.Location = new System.Drawing.Point(136, 50);
			this.label87.Name = "label87";
			this.label87.Size = new System.Drawing.Size(65, 12);
			this.label87.TabIndex = 15;
			this.label87.Text = "二套契税：";
			// 
			// label85
			// 
			this.label85.AutoSize = true;
			this.label85.Location = new System.Drawing.Point(136, 21);
			this.label85.Name = "label85";
			this.label85.Size = new System.Drawing.Size(65, 12);
			this.label85.TabIndex = 15;
			this.label85.Text = "首套契税：";
			// 
			// txtUserCess
			// 
			this.txtUserCess.FloatCount = 2;
			this.txtUserCess.Location = new System.Drawing.Point(478, 17);
			this.txtUserCess.MaxLength = 11;
			this.txtUserCess.Name = "txtUserCess";
			this.txtUserCess.Size = new System.Drawing.Size(28, 21);
			this.txtUserCess.TabIndex = 13;
			this.txtUserCess.Text = "3";
			this.txtUserCess.TextChanged += new System.EventHandler(this.txtprice_TextChanged);
			// 
			// txtDifPrice
			// 
			this.txtDifPrice.FloatCount = 2;
			this.txtDifPrice.Location = new System.Drawing.Point(354, 16);
			this.txtDifPrice.MaxLength = 11;
			this.txtDifPrice.Name = "txtDifPrice";
			this.txtDifPrice.Size = new System.Drawing.Size(30, 21);
			this.txtDifPrice.TabIndex = 13;
			this.txtDifPrice.TextChanged += new System.EventHandler(this.txtprice_TextChanged);
			// 
			// txtSellCess
			// 
			this.txtSellCess.FloatCount = 2;
			this.txtSellCess.Location = new System.Drawing.Point(299, 45);
			this.txtSellCess.MaxLength = 11;
			this.txtSellCess.Name = "txtSellCess";
			this.txtSellCess.Size = new System.Drawing.Size(50, 21);
			this.txtSellCess.TabIndex = 13;
			this.txtSellCess.Text = "5.6";
			this.txtSellCess.TextChanged += new System.EventHandler(this.txtprice_TextChanged);
			// 
			// cbIsFull
			// 
			this.cbIsFull.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbIsFull.FormattingEnabled = true;
			this.cbIsFull.Items.AddRange(new object[] {
            "全额",
            "差额"});
			this.cbIsFull.Location = new System.Drawing.Point(299, 17);
			this.cbIsFull.Name = "cbIsFull";
			this.cbIsFull.Size = new System.Drawing.Size(50, 20);
			this.cbIsFull.TabIndex = 0;
			this.cbIsFull.SelectedIndexChanged += new System.EventHandler(this.cbIsPrivate_SelectedIndexChanged);
			// 
			// cbIsPrivate
			// 
			this.cbIsPrivate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbIsPrivate.FormattingEnabled = true;
			this.cbIsPrivate.Items.AddRange(new object[] {
            "是",
            "否"});
			this.cbIsPrivate.Location = new System.Drawing.Point(82, 17);
			this.cbIsPrivate.Name = "cbIsPrivate";
			this.cbIsPrivate.Size = new System.Drawing.Size(48, 20);
			this.cbIsPrivate.TabIndex = 0;
			this.cbIsPrivate.SelectedIndexChanged += new System.EventHandler(this.cbIsPrivate_SelectedIndexChanged);
			// 
			// txtFeeInfo
			// 
			this.txtFeeInfo.Location = new System.Drawing.Point(526, 13);
			this.txtFeeInfo.Multiline = true;
			this.txtFeeInfo.Name = "txtFeeInfo";
			this.txtFeeInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtFeeInfo.Size = new System.Drawing.Size(333, 57);
			this.txtFeeInfo.TabIndex = 3;
			// 
			// label88
			// 
			this.label88.AutoSize = true;
			this.label88.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label88.Location = new System.Drawing.Point(228, 50);
			this.label88.Name = "label88";
			this.label88.Size = new System.Drawing.Size(11, 12);
			this.label88.TabIndex = 0;
			this.label88.Text = "%";
			// 
			// label84
			// 
			this.label84.AutoSize = true;
			this.label84.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label84.Location = new System.Drawing.Point(509, 21);
			this.label84.Name = "label84";
			this.label84.Size = new System.Drawing.Size(11, 12);
			this.label84.TabIndex = 0;
			this.label84.Text = "%";
			// 
			// label86
			// 
			this.label86.AutoSize = true;
			this.label86.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label86.Location = new System.Drawing.Point(228, 21);
			this.label86.Name = "label86";
			this.label86.Size = new System.Drawing.Size(11, 12);
			this.label86.TabIndex = 0;
			this.label86.Text = "%";
			// 
			// txtSellCessUnit
			// 
			this.txtSellCessUnit.AutoSize = true;
			this.txtSellCessUnit.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.txtSellCessUnit.Location = new System.Drawing.Point(352, 51);
			this.txtSellCessUnit.Name = "txtSellCessUnit";
			this.txtSellCessUnit.Size = new System.Drawing.Size(11, 12);
			this.txtSellCessUnit.TabIndex = 0;
			this.txtSellCessUnit.Text = "%";
			// 
			// lbDifPrice
			// 
			this.lbDifPrice.AutoSize = true;
			this.lbDifPrice.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lbDifPrice.Location = new System.Drawing.Point(386, 21);
			this.lbDifPrice.Name = "lbDifPrice";
			this.lbDifPrice.Size = new System.Drawing.Size(17, 12);
			this.lbDifPrice.TabIndex = 0;
			this.lbDifPrice.Text = "万";
			// 
			// label83
			// 
			this.label83.AutoSize = true;
			this.label83.Location = new System.Drawing.Point(412, 21);
			this.label83.Name = "label83";
			this.label83.Size = new System.Drawing.Size(65, 12);
			this.label83.TabIndex = 1;
			this.label83.Text = "个税比例：";
			// 
			// label81
			// 
			this.label81.AutoSize = true;
			this.label81.Location = new System.Drawing.Point(259, 21);
			this.label81.Name = "label81";
			this.label81.Size = new System.Drawing.Size(41, 12);
			this.label81.TabIndex = 1;
			this.label81.Text = "个税：";
			// 
			// lbSellCess
			// 
			this.lbSellCess.AutoSize = true;
			this.lbSellCess.Location = new System.Drawing.Point(247, 49);
			this.lbSellCess.Name = "lbSellCess";
			this.lbSellCess.Size = new System.Drawing.Size(53, 12);
			this.lbSellCess.TabIndex = 1;
			this.lbSellCess.Text = "营业税：";
			// 
			// label82
			// 
			this.label82.AutoSize = true;
			this.label82.Location = new System.Drawing.Point(7, 22);
			this.label82.Name = "label82";
			this.label82.Size = new System.Drawing.Size(77, 12);
			this.label82.TabIndex = 1;
			this.label82.Text = "是否私产房：";
			// 
			// lbTransWater
			// 
			this.lbTransWater.AutoSize = true;
			this.lbTransWater.LinkColor = System.Drawing.Color.Red;
			this.lbTransWater.Location = new System.Drawing.Point(772, 338);
			this.lbTransWater.Name = "lbTransWater";
			this.lbTransWater.Size = new System.Drawing.Size(77, 12);
			this.lbTransWater.TabIndex = 289;
			this.lbTransWater.TabStop = true;
		}
    }
}
