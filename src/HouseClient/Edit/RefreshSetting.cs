/*
 * Dialog for picking at most 10 scheduled refresh times. Each hour from 8 to 23 gets a checkbox in
 * gbHour, and each checked hour gets a HouseRefreshControl stacked in gbMinute in hour order.
 * Twelve numeric boxes edit the minute list, and each edit is pushed as new labels to every
 * existing hour control. CheckCount is handed to each control to cap the total of selected
 * minutes. On OK, Result maps each hour to its selected minutes and IsSave becomes true, so a
 * caller reads both after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Gipmis.Client.Controls;
namespace HouseClient
{
    /// <summary>
    /// 预约刷新管理
    /// </summary>
    public class RefreshSetting : BaseForm
    {

        #region 设计器变量
        private ButtonXP btnOk;
        private ButtonXP btnCancel;
        private System.Windows.Forms.GroupBox gbHour;
        private System.Windows.Forms.GroupBox gbMinute;
        private System.Windows.Forms.Label label1;
        protected Gipmis.Client.Controls.NumericTextBox txtprice8;
        protected Gipmis.Client.Controls.NumericTextBox txtprice7;
        protected Gipmis.Client.Controls.NumericTextBox txtprice6;
        protected Gipmis.Client.Controls.NumericTextBox txtprice5;
        protected Gipmis.Client.Controls.NumericTextBox txtprice4;
        protected Gipmis.Client.Controls.NumericTextBox txtprice3;
        protected Gipmis.Client.Controls.NumericTextBox txtprice2;
        protected Gipmis.Client.Controls.NumericTextBox txtprice1;
        protected Gipmis.Client.Controls.NumericTextBox txtprice;
        protected Gipmis.Client.Controls.NumericTextBox txtprice10;
        protected Gipmis.Client.Controls.NumericTextBox txtprice9;
        protected Gipmis.Client.Controls.NumericTextBox txtprice11;
        /// <summary>
        /// Filled only by btnOk_Click, mapping an hour to the minutes selected under it.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>> _result;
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

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new Gipmis.Client.Controls.ButtonXP();
            this.btnCancel = new Gipmis.Client.Controls.ButtonXP();
            this.gbHour = new System.Windows.Forms.GroupBox();
            this.gbMinute = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtprice11 = new Gipmis.Client.Controls.NumericTextBox();
            this.txtprice10 = new Gipmis.Client.Controls.NumericTextBox();
            this.txtprice9 = new Gipmis.Client.Controls.NumericTextBox();
            this.txtprice8 = new Gipmis.Client.Controls.NumericTextBox();
            this.txtprice7 = new Gipmis.Client.Controls.NumericTextBox();
            this.txtprice6 = new Gipmis.Client.Controls.NumericTextBox();
            this.txtprice5 = new Gipmis.Client.Controls.NumericTextBox();
            this.txtprice4 = new Gipmis.Client.Controls.NumericTextBox();
            this.txtprice3 = new Gipmis.Client.Controls.NumericTextBox();
            this.txtprice2 = new Gipmis.Client.Controls.NumericTextBox();
            this.txtprice1 = new Gipmis.Client.Controls.NumericTextBox();
            this.txtprice = new Gipmis.Client.Controls.NumericTextBox();
            this.gbMinute.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnOk.DefaultScheme = true;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.Hint = "";
            this.btnOk.Location = new System.Drawing.Point(606, 399);
            this.btnOk.Name = "btnOk";
            this.btnOk.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Blue;
            this.btnOk.Size = new System.Drawing.Size(69, 26);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确认";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnCancel.DefaultScheme = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Hint = "";
            this.btnCancel.Location = new System.Drawing.Point(681, 399);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Blue;
            this.btnCancel.Size = new System.Drawing.Size(69, 26);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbHour
            // 
            this.gbHour.Location = new System.Drawing.Point(12, 12);
            this.gbHour.Name = "gbHour";
            this.gbHour.Size = new System.Drawing.Size(738, 70);
            this.gbHour.TabIndex = 13;
            this.gbHour.TabStop = false;
            this.gbHour.Text = "选择小时";
            // 
            // gbMinute
            // 
            this.gbMinute.Controls.Add(this.label1);
            this.gbMinute.Controls.Add(this.txtprice11);
            this.gbMinute.Controls.Add(this.txtprice10);
            this.gbMinute.Controls.Add(this.txtprice9);
            this.gbMinute.Controls.Add(this.txtprice8);
            this.gbMinute.Controls.Add(this.txtprice7);
            this.gbMinute.Controls.Add(this.txtprice6);
            this.gbMinute.Controls.Add(this.txtprice5);
            this.gbMinute.Controls.Add(this.txtprice4);
            this.gbMinute.Controls.Add(this.txtprice3);
            this.gbMinute.Controls.Add(this.txtprice2);
            this.gbMinute.Controls.Add(this.txtprice1);
            this.gbMinute.Controls.Add(this.txtprice);
            this.gbMinute.Location = new System.Drawing.Point(13, 88);
            this.gbMinute.Name = "gbMinute";
            this.gbMinute.Size = new System.Drawing.Size(737, 305);
            this.gbMinute.TabIndex = 14;
            this.gbMinute.TabStop = false;
            this.gbMinute.Text = "选择分钟";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 276);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 299;
            this.label1.Text = "自定义";
            // 
            // txtprice11
            // 
            this.txtprice11.FloatCount = 2;
            this.txtprice11.Location = new System.Drawing.Point(679, 273);
            this.txtprice11.MaxLength = 11;
            this.txtprice11.Name = "txtprice11";
            this.txtprice11.Size = new System.Drawing.Size(41, 21);
            this.txtprice11.TabIndex = 298;
            // 
            // txtprice10
            // 
            this.txtprice10.FloatCount = 2;
            this.txtprice10.Location = new System.Drawing.Point(622, 273);
            this.txtprice10.MaxLength = 11;
            this.txtprice10.Name = "txtprice10";
            this.txtprice10.Size = new System.Drawing.Size(41, 21);
            this.txtprice10.TabIndex = 298;
            // 
            // txtprice9
            // 
            this.txtprice9.FloatCount = 2;
            this.txtprice9.Location = new System.Drawing.Point(565, 273);
            this.txtprice9.MaxLength = 11;
            this.txtprice9.Name = "txtprice9";
            this.txtprice9.Size = new System.Drawing.Size(41, 21);
            this.txtprice9.TabIndex = 298;
            // 
            // txtprice8
            // 
            this.txtprice8.FloatCount = 2;
            this.txtprice8.Location = new System.Drawing.Point(508, 273);
            this.txtprice8.MaxLength = 11;
            this.txtprice8.Name = "txtprice8";
            this.txtprice8.Size = new System.Drawing.Size(41, 21);
            this.txtprice8.TabIndex = 298;
            // 
            // txtprice7
            // 
            this.txtprice7.FloatCount = 2;
            this.txtprice7.Location = new System.Drawing.Point(451, 273);
            this.txtprice7.MaxLength = 11;
            this.txtprice7.Name = "txtprice7";
            this.txtprice7.Size = new System.Drawing.Size(41, 21);
            this.txtprice7.TabIndex = 298;
            // 
            // txtprice6
            // 
            this.txtprice6.FloatCount = 2;
            this.txtprice6.Location = new System.Drawing.Point(394, 273);
            this.txtprice6.MaxLength = 11;
            this.txtprice6.Name = "txtprice6";
            this.txtprice6.Size = new System.Drawing.Size(41, 21);
            this.txtprice6.TabIndex = 298;
            // 
            // txtprice5
            // 
            this.txtprice5.FloatCount = 2;
            this.txtprice5.Location = new System.Drawing.Point(337, 273);
            this.txtprice5.MaxLength = 11;
            this.txtprice5.Name = "txtprice5";
            this.txtprice5.Size = new System.Drawing.Size(41, 21);
            this.txtprice5.TabIndex = 298;
            // 
            // txtprice4
            // 
            this.txtprice4.FloatCount = 2;
            this.txtprice4.Location = new System.Drawing.Point(280, 273);
            this.txtprice4.MaxLength = 11;
            this.txtprice4.Name = "txtprice4";
            this.txtprice4.Size = new System.Drawing.Size(41, 21);
            this.txtprice4.TabIndex = 298;
            // 
            // txtprice3
            // 
            this.txtprice3.FloatCount = 2;
            this.txtprice3.Location = new System.Drawing.Point(223, 273);
            this.txtprice3.MaxLength = 11;
            this.txtprice3.Name = "txtprice3";
            this.txtprice3.Size = new System.Drawing.Size(41, 21);
            this.txtprice3.TabIndex = 298;
            // 
            // txtprice2
            // 
            this.txtprice2.FloatCount = 2;
            this.txtprice2.Location = new System.Drawing.Point(166, 273);
            this.txtprice2.MaxLength = 11;
            this.txtprice2.Name = "txtprice2";
            this.txtprice2.Size = new System.Drawing.Size(41, 21);
            this.txtprice2.TabIndex = 298;
            // 
            // txtprice1
            // 
            this.txtprice1.FloatCount = 2;
            this.txtprice1.Location = new System.Drawing.Point(109, 273);
            this.txtprice1.MaxLength = 11;
            this.txtprice1.Name = "txtprice1";
            this.txtprice1.Size = new System.Drawing.Size(41, 21);
            this.txtprice1.TabIndex = 298;
            // 
            // txtprice
            // 
            this.txtprice.FloatCount = 2;
            this.txtprice.Location = new System.Drawing.Point(52, 273);
            this.txtprice.MaxLength = 11;
            this.txtprice.Name = "txtprice";
            this.txtprice.Size = new System.Drawing.Size(41, 21);
            this.txtprice.TabIndex = 298;
            // 
            // RefreshSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(762, 432);
            this.Controls.Add(this.gbMinute);
            this.Controls.Add(this.gbHour);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Name = "RefreshSetting";
            this.Text = "预约刷新管理";
            this.gbMinute.ResumeLayout(false);
            this.gbMinute.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// 必需的设计器变量。 
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #endregion


        /// <summary>
        /// One HouseRefreshControl per checked hour, keyed by the hour (8–23); cb_Click keeps it at
        /// no more than 10 entries.
        /// </summary>
        private Dictionary<int, HouseRefreshControl> _dictList = null;

        /// <summary>
        /// The twelve minute boxes; a box's position in this list is its index into minutes.
        /// </summary>
        List<NumericTextBox> texts = null;

        /// <summary>
        /// 分钟集合
        /// </summary>
        private List<int> minutes = null;

     

        /// <summary>
        /// Shared by both limits: the number of checked hours and the total of selected minutes.
        /// </summary>
        private string errorText = "最多只能设置10个时间点";


        /// <summary>
        /// Set to true only by an OK click that produced at least one entry in Result.
        /// </summary>
        private bool _isSave = false;


        /// <summary>
        /// 构造
        /// </summary>
        public RefreshSetting()
        {
            InitializeComponent();


            // Built after InitializeComponent, because the boxes do not exist before it runs.
            texts = new List<NumericTextBox>(new NumericTextBox[]
            { txtprice,txtprice1,
              txtprice2,txtprice3,
              txtprice4,txtprice5,
              txtprice6,txtprice7,
              txtprice8,txtprice9,
              txtprice10,txtprice11});
            _result=new Dictionary<int,List<int>>();
            _dictList = new Dictionary<int, HouseRefreshControl>(10);
            
            int left = 0;
            int top = 15;
            // The loop below reads indexes 0–11, so this list needs at least 12 entries.
            minutes = PostEnableSiteManage.Instance.RefreshMinutes;

            int index = 0;
            foreach (NumericTextBox t in texts)
            {
                // Text is assigned before the handler is attached, so filling the boxes does not
                // run txt_TextChanged.
                t.Text =minutes[index].ToString();
                // Overrides the designer's MaxLength of 11, so each box takes two digits.
                t.MaxLength = 2;
                t.TextChanged += new EventHandler(txt_TextChanged);
                index++;
            }


            //默认已经选中的
           
            List<Size> times= PostEnableSiteManage.Instance.RefreshTimes;
         
            // Hours 8 through 23 give 16 checkboxes; num counts them from 1 to drive row breaks.
            int HourRange = 8;
             
            int num = 1;

            for (; HourRange < 24; HourRange++, num++)
            {
                CheckBox cb = new CheckBox();
                cb.Text = HourRange.ToString().PadLeft(2, '0') + "点";
                cb.AutoSize = true;
                cb.Padding = new Padding(2);
                cb.Top = top;

                // Each box sits 10 past the running left edge, which then advances 70, so the x
                // values are 10, 90, 170 and so on. After the 8th box the row drops 25 and resets,
                // putting hours 8–15 at top 15 and hours 16–23 at top 40.
                left = left + 10;
                cb.Left = left;
                left = left + 70;


                if (num % 8 == 0)
                {
                    top += 25;
                    left = 0;
                }

                // A preset hour is matched on Size.Width. cb_Click is called directly to create
                // its control, and the full times list is then passed to that control. The break
                // stops a second match for the same hour.
                foreach (var a in times)
                {
                    if (a.Width == HourRange)
                    {
                        cb.Checked = true;
                        cb_Click(cb, null);
                        _dictList[HourRange].SelectTimes(times);
                        break;

                    }
                }

                // Attached only after preselection, so the direct cb_Click call above is the only
                // one made during construction.
                cb.Click += new EventHandler(cb_Click);
                gbHour.Controls.Add(cb);
             

            }
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            NumericTextBox txt = sender as NumericTextBox;


            // The sender's position in texts picks which minute slot changes.
            int index = texts.IndexOf(txt);
            minutes[index] = txt.Value;

            foreach (var v in _dictList)
            {
                // Box index i relabels child 12 - i of every hour control, so box 0 maps to child
                // 12 and box 11 to child 1. For example, "5" becomes "05分".
                v.Value.Controls[12 - index].Text = txt.Text.PadLeft(2, '0') + "分";
                
                v.Value.RefreshTimes();
            }
        }
        /// <summary>
        /// 点击小时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_Click(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            string text = cb.Text;
            // The hour comes from the first two characters, which works because the label is
            // zero-padded: "09点" gives 9.
            var hour = int.Parse(text.Substring(0, 2));

            if (cb.Checked)
            {
                // An 11th hour is refused; its checkbox is unchecked again and the error is shown
                // beside it.
                if (_dictList.Count < 10)
                {
                    cb.BackColor = HouseHelper.GetColor(0xdc5614);

                    cb.ForeColor = Color.White;

                    CreateRefreshControl(hour, minutes);
                }
                else
                {
                    cb.Checked = false;

                    ShowError(errorText, cb);
                }

            }
            else
            {
                cb.BackColor = SystemColors.Control;
                cb.ForeColor = SystemColors.ControlText;

                // Unchecking restores the default colours and drops that hour's control, if it has
                // one.
                DeleteRefreshControl(hour);
            }

        }


        /// <summary>
        /// 删除刷新控件
        /// </summary>
        /// <param name="hour"></param>
        private void DeleteRefreshControl(int hour)
        {

            HouseRefreshControl refresh = null;
            // Does nothing for an hour without a control. Otherwise the control is removed, and
            // the remaining ones are restacked with no gap.
            if (_dictList.TryGetValue(hour, out refresh))
            {

                gbMinute.Controls.Remove(refresh);
                _dictList.Remove(hour);

                RefreshMinute();
            }

        }

        /// <summary>
        /// 分钟集合
        /// </summary>
        public List<int> Minutes
        {
            get {
                // Returns the working list itself, so edits made in the boxes are visible through
                // it.
                return minutes;
            }
        }

        /// <summary>
        /// 创建刷新控件
        /// </summary>
        /// <param name="hour"></param>
        private void CreateRefreshControl(int hour ,List<int> minutes)
        {

            HouseRefreshControl refreshControl = null;
   
            // An hour that already has a control is left unchanged.
            if (!_dictList.TryGetValue(hour, out refreshControl))
            {
                refreshControl = new HouseRefreshControl();

                // Walks the children in Controls order and labels only the CheckBox ones, from
                // minutes[11] down.
                int index = 11;
                foreach (Control v in refreshControl.Controls)
                {
                    if (v is CheckBox)
                    {
                        v.Text = minutes[index].ToString().PadLeft(2, '0') + "分";
                        index--;
                    }
                }

                // Lets the control ask this form whether another minute may be checked.
                refreshControl.RefreshControlCheckCountHandler = new RefreshControlCheckCount(CheckCount);
                refreshControl.CurHour = hour;
                // The control is only registered here; RefreshMinute adds it to gbMinute.
                _dictList[hour] = refreshControl;

                RefreshMinute();
            }
        }

        private bool CheckCount(HouseRefreshControl c)
        {
            int totalCount = 0;

            foreach (var v in _dictList)
            {
                // Sums the selected minutes across all checked hours.
                totalCount += v.Value.SelectMinutes.Count;
            }

            if (totalCount >= 10)//最多选中10次
            {
                ShowError(errorText, c.CurClickControl);

            }
            // With 10 already selected this returns false and shows the error at the control that
            // was clicked.
            return totalCount < 10;
        }

        /// <summary>
        /// 刷新表格
        /// </summary>
        private void RefreshMinute()
        {
         
            List<HouseRefreshControl> list = new List<HouseRefreshControl>(10);
            
            // Scanning 8–23 in order stacks the controls by hour, whatever order the dictionary
            // holds them in.
            for (int i = 8; i <24; i++)
            {
                HouseRefreshControl v =null;
                if (_dictList.TryGetValue( i , out v))
                {
                    list.Add(v);
                }

            }
            int n = 0;
            foreach (var v in list)
            {
                
                HouseRefreshControl c = v;
                // The nth control goes to y = n*25+20, so with hours 9 and 14 checked, 9 sits at
                // 20 and 14 at 45.
                c.Top = n * 25 + 20;
                c.Left = 5;

                if (!gbMinute.Controls.Contains(c))
                {
                    gbMinute.Controls.Add(c);
                }

                n++;
            }
        }


        /// <summary>
        /// 结果
        /// </summary>
        public Dictionary<int, List<int>> Result
        {
            get
            {
                return _result;
            }
        }

        /// <summary>
        /// 判断是否保存
        /// </summary>
        public bool IsSave
        {
            get
            {
                return _isSave;
            }
        }

        /// <summary>
        /// 点击保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Cleared first, so a failed or repeated OK keeps no hours from an earlier click.
            _result.Clear();
            foreach (var v in _dictList)
            {
                // Hours that are checked but have no minutes selected are left out; RefreshTimes
                // runs before their minute list is read.
                if (v.Value.SelectMinutes.Count >0)
                {
                    v.Value.RefreshTimes();

                    _result[v.Key] = v.Value.SelectMinutes;
                }
            }

            // An empty selection keeps the dialog open and leaves IsSave unchanged.
            if (_result.Count >0)
            {
                _isSave = true;

                this.Close();
            }
            else
            {
                ShowError("请至少选择一个更新时间", btnOk);
            }
        }

        /// <summary>
        /// 点击取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching Result or IsSave.
            this.Close();
        }
    }
}
