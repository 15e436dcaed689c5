/*
 * WinForms panel that turns its ErpOptionalButton children into a single-choice or multi-choice
 * group. The button list is rebuilt from Controls on every access and ordered by TabIndex, and
 * that order drives layout, value reading and which value counts as first. DD_GroupSelection
 * toggles one button and then applies the multiple and must-select rules. Values are read by
 * converting each selected button's DD_Value and set by matching strings against DD_Value, falling
 * back to the buttons flagged as default.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using Partner.Common;

namespace Evsaria.House.Erp.ErpControl
{
    public class ErpOptionalButtonGroup : Panel
    {
        /// <summary>
        /// When false, DD_GroupSelection clears every button except the clicked one.
        /// </summary>
        public bool _dd_IsMultiple = false;
        [System.ComponentModel.Browsable(true)]
        public bool DD_IsMultiple
        {
            get { return _dd_IsMultiple; }
            set { _dd_IsMultiple = value; }
        }

        /// <summary>
        /// When true, DD_GroupSelection reselects the clicked button if a click would leave nothing
        /// selected.
        /// </summary>
        public bool _dd_IsMustSelect = true;
        [System.ComponentModel.Browsable(true)]
        public bool DD_IsMustSelect
        {
            get { return _dd_IsMustSelect; }
            set { _dd_IsMustSelect = value; }
        }

        public Color _dd_Color = Color.OrangeRed;
        [System.ComponentModel.Browsable(true)]
        public Color DD_Color
        {
            get { return _dd_Color; }
            set { _dd_Color = value; }
        }

        /// <summary>
        /// Pixel gap between buttons. Setting it lays the buttons out again at once, but only
        /// values above 0 move anything.
        /// </summary>
        public int _dd_LayoutInterval = 0;
        [System.ComponentModel.Browsable(true)]
        public int DD_LayoutInterval
        {
            get { return _dd_LayoutInterval; }
            set
            {
                _dd_LayoutInterval = value;
                DD_SetLayoutInterval();
            }
        }

        public ErpOptionalButtonGroup()
            : base()
        {
            this.Height = 30;
            this.Width = 400;
        }

        #region SelectValue

        #region 基础属性

        //按钮List
        private List<ErpOptionalButton> DD_ButtonList
        {
            // Inserts each button before the first entry whose TabIndex is not smaller. TabIndex
            // values 2, 0, 1 therefore come out as 0, 1, 2, and ties end up in reverse Controls
            // order. Controls that are not ErpOptionalButton are skipped.
            get
            {
                List<ErpOptionalButton> list = new List<ErpOptionalButton>();
                foreach (Control c in Controls)
                {
                    if (c is ErpOptionalButton)
                    {
                        ErpOptionalButton but = c as ErpOptionalButton;
                        int index = 0;
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (c.TabIndex > list[i].TabIndex)
                            {
                                index = i + 1;
                            }
                            else
                            {
                                break;
                            }
                        }
                        list.Insert(index, but);
                    }
                }
                return list;
            }
        }

        //已选中的按钮List
        private List<ErpOptionalButton> DD_SelectedButtonList
        {
            get
            {
                // Keeps DD_ButtonList's TabIndex order, so DD_GetValueSingle returns the selected
                // value with the lowest TabIndex.
                List<ErpOptionalButton> list = new List<ErpOptionalButton>();
                foreach (ErpOptionalButton but in DD_ButtonList)
                {
                    if (but.DD_IsSelected)
                    {
                        list.Add(but);
                    }
                }
                return list;
            }
        }

        #endregion

        #region 选择方法

        /// <summary>
        /// 分组
        /// </summary>
        /// <param name="selButton"></param>
        public void DD_GroupSelection(ErpOptionalButton selButton)
        {
            // The button is toggled first, so the rules below see its new state.
            if (selButton.DD_IsSelected)
            {
                selButton.DD_SetUnSelected();
            }
            else
            {
                selButton.DD_SetSelected();
            }

            // In multiple mode, a DD_IsMultiple_OnlyItem button is exclusive: selecting it clears
            // all the others, while deselecting it leaves them alone. Clicking any ordinary
            // button, whether it selects or deselects, clears every exclusive one.
            if (DD_IsMultiple)
            {
                ErpOptionalButton but;
                foreach (ErpOptionalButton but_ in DD_ButtonList)
                {
                    but = but_;

                    if (selButton.DD_IsMultiple_OnlyItem)
                    {
                        if (selButton.DD_IsSelected)
                        {
                            if (object.ReferenceEquals(but, selButton))
                            {

                            }
                            else
                            {
                                but.DD_SetUnSelected();
                            }
                        }
                    }
                    else
                    {
                        if (but.DD_IsMultiple_OnlyItem)
                        {
                            but.DD_SetUnSelected();
                        }
                    }

                }

            }
            else
            {
                // Single mode keeps only the clicked button. Buttons are matched by reference, so
                // every other button is cleared.
                ErpOptionalButton but;
                foreach (ErpOptionalButton but_ in DD_ButtonList)
                {
                    but = but_;
                    if (object.ReferenceEquals(but, selButton))
                    {

                    }
                    else
                    {
                        but.DD_SetUnSelected();
                    }
                }
            }

            // Runs after the mode rules. In single mode, clicking the only selected button toggles
            // it off and this turns it back on, so a click cannot empty the group.
            if (DD_IsMustSelect)
            {
                if (DD_SelectedButtonList.Count == 0)
                {
                    selButton.DD_SetSelected();
                }
            }
        }

        /// <summary>
        /// Places buttons in one row at y 0, each starting at the previous button's x plus its
        /// Width plus the interval. Widths 50, 60 and 40 with an interval of 5 land at x 0, 55 and
        /// 120.
        /// </summary>
        private void DD_SetLayoutInterval()
        {
            try
            {
                if (DD_LayoutInterval > 0)
                {
                    int x = 0;
                    int y = 0;
                    foreach (ErpOptionalButton but in DD_ButtonList)
                    {
                        but.Location = new Point(x, y);
                        x = x + (but.Width + DD_LayoutInterval);
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        #region 读取选中信息

        public bool DD_IsSelect
        {
            get
            {
                return (DD_SelectedButtonList.Count > 0);
            }
        }

        public T DD_GetValueSingle<T>()
        {
            return DD_GetValueSingle<T>(default(T));
        }

        /// <summary>
        /// Returns the first selected value in TabIndex order, or defaultValue when nothing is
        /// selected.
        /// </summary>
        public T DD_GetValueSingle<T>(T defaultValue)
        {
            List<T> list = DD_GetValue<T>();
            if (list.Count == 0)
            {
                return defaultValue;
            }
            return list[0];
        }

        /// <summary>
        /// Converts each selected button's DD_Value with ConvertUtils.To&lt;T&gt;, keeping TabIndex
        /// order.
        /// </summary>
        public List<T> DD_GetValue<T>()
        {
            Type type = typeof(T);
            List<T> inList = new List<T>();
            T inT;
            foreach (ErpOptionalButton but in DD_SelectedButtonList)
            {
                inT = Partner.Common.ConvertUtils.To<T>(but.DD_Value);
                inList.Add(inT);
            }
            return inList;
        }

        /// <summary>
        /// Joins values with commas and no spaces, for example "1,3"; returns an empty string when
        /// nothing is selected.
        /// </summary>
        public string DD_GetValueStr()
        {
            List<string> list = DD_GetValue<string>();
            return string.Join(",", list.ToArray());
        }

        public string DD_GetValueByEnumStr<T>()
        {
            Type type = typeof(T);
            List<T> inList = DD_GetValue<T>();
            List<string> list = new List<string>();
            foreach (T t in inList)
            {
                list.Add(t.ToString());
            }
            return string.Join(",", list.ToArray());
        }

        /// <summary>
        /// Converts each value to T, parses its name back into the enum and writes the underlying
        /// number, so a button valued Hurry read as HouseLevelEnum yields "2". The cast requires T
        /// to be an enum whose underlying type is int.
        /// </summary>
        public string DD_GetValueByEnumInt<T>()
        {
            Type type = typeof(T);
            List<T> inList = DD_GetValue<T>();
            List<string> list = new List<string>();
            foreach (T t in inList)
            {
                int sd = (int)Enum.Parse(type, t.ToString());
                list.Add(sd.ToString());
            }
            return string.Join(",", list.ToArray());
        }

        #endregion


        #region 设置选中信息

        /// <summary>
        /// Splits on commas and drops empty pieces, so "a,,b" selects a and b. Null or empty text
        /// clears the group and falls back to the defaults.
        /// </summary>
        public void DD_SetGroupByStr(string str)
        {
            List<string> list = new List<string>();
            if (!string.IsNullOrEmpty(str))
            {
                list = new List<string>(str.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries));
            }
            DD_SetValueByList(list);
        }

        /// <summary>
        /// Accepts enum numbers or names and matches buttons against the member name, so "2" with
        /// HouseLevelEnum selects a button valued Hurry. Text that is neither a name nor a number
        /// makes Enum.Parse throw.
        /// </summary>
        public void DD_SetValueByEnumIntListStr<T>(string listStr)
        {
            List<string> list = new List<string>();
            if (!string.IsNullOrEmpty(listStr))
            {
                string[] strArray = listStr.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (string str in strArray)
                {
                    T t = (T)Enum.Parse(typeof(T), str);
                    list.Add(t.ToString());
                }
            }
            DD_SetValueByList(list);
        }

        public void DD_SetValueByEnum<T>(T t)
        {
            List<string> list = new List<string>();
            list.Add(t.ToString());
            DD_SetValueByList(list);
        }

        /// <summary>
        /// Clears everything, then selects every button matching any string in the list. If nothing
        /// matches, including when the list is empty, DD_SetDefault applies. DD_IsMultiple and
        /// DD_IsMustSelect are not checked here, so several matches stay selected even in single
        /// mode.
        /// </summary>
        public void DD_SetValueByList(List<string> list)
        {
            DD_SetAllUnSelected();

            bool f = false;
            if (list.Count > 0)
            {
                foreach (string str in list)
                {
                    foreach (ErpOptionalButton but in DD_ButtonList)
                    {
                        if (DD_SetSelected(but, str))
                        {
                            f = true;
                        }
                    }
                }
            }

            if (!f)
            {
                DD_SetDefault();
            }
        }

        /// <summary>
        /// Selects exactly the buttons flagged DD_IsDefault and clears the rest; if none is
        /// flagged, the group ends with nothing selected.
        /// </summary>
        protected void DD_SetDefault()
        {
            foreach (ErpOptionalButton but in DD_ButtonList)
            {
                if (but.DD_IsDefault)
                {
                    but.DD_SetSelected();
                }
                else
                {
                    but.DD_SetUnSelected();
                }
            }
        }

        #endregion

        #region DD_检查、筛选方法

        public void DD_SetAllUnSelected()
        {
            foreach (ErpOptionalButton but in DD_ButtonList)
            {
                but.DD_SetUnSelected();
            }
        }

        /// <summary>
        /// Compares using FFHelper.EqualsString and only ever selects, never deselects, so callers
        /// clear the group first.
        /// </summary>
        protected bool DD_SetSelected(ErpOptionalButton but, string v)
        {
            if (HouseClient.WebInfoExtracter.FFHelper.EqualsString(but.DD_Value, v))
            {
                but.DD_SetSelected();
                return true;
            }
            return false;
        }

        #endregion

        #endregion
    }
}
