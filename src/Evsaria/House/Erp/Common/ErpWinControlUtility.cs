using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Evsaria.House.Erp.Common.Entity.Customer;
using HouseClient;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 下拉框等控件的绑定与取值。每一项带一个值,"全部"项的值:枚举为-1,门店和员工为0。
    /// </summary>
    public static class ErpWinControlUtility
    {
        private class ComboBoxItem
        {
            public string Text;
            public object Value;
            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// 整数框里输入的值(Mono的NumericUpDown在全选后只输入一个字时,不把文字读进Value)
        /// </summary>
        public static int GetInt(NumericUpDown box)
        {
            int value;
            return int.TryParse(box.Text, out value) ? (int)Math.Min(box.Maximum, Math.Max(box.Minimum, value)) : (int)box.Value;
        }

        private static void Bind(ComboBox comboBox, List<ComboBoxItem> items)
        {
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Items.Clear();
            foreach (ComboBoxItem item in items)
            {
                comboBox.Items.Add(item);
            }
            if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        private static void AddAll<T>(List<ComboBoxItem> items, bool hasAll)
        {
            if (hasAll)
            {
                items.Add(new ComboBoxItem() { Text = "全部", Value = Enum.ToObject(typeof(T), -1) });
            }
        }

        /// <summary>
        /// 枚举的各个值(同值的别名只取第一个,负值不取)及其说明文字
        /// </summary>
        private static List<ComboBoxItem> EnumItems<T>()
        {
            List<ComboBoxItem> items = new List<ComboBoxItem>();
            List<long> seen = new List<long>();
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                object value = field.GetValue(null);
                long number = Convert.ToInt64(value);
                if (number < 0 || seen.Contains(number))
                {
                    continue;
                }
                seen.Add(number);
                object[] attrs = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                string text = attrs.Length > 0 ? ((DescriptionAttribute)attrs[0]).Description : field.Name;
                items.Add(new ComboBoxItem() { Text = text, Value = value });
            }
            return items;
        }

        public static void BindComboBoxByEnum<T>(ComboBox comboBox, bool hasAll, int selectedIndex = 0)
        {
            List<ComboBoxItem> items = new List<ComboBoxItem>();
            AddAll<T>(items, hasAll);
            items.AddRange(EnumItems<T>());
            Bind(comboBox, items);
            if (selectedIndex >= 0 && selectedIndex < comboBox.Items.Count)
            {
                comboBox.SelectedIndex = selectedIndex;
            }
        }

        /// <summary>
        /// 选中的项的值;未选中时为默认值
        /// </summary>
        public static T GetComboBoxValue<T>(this ComboBox comboBox)
        {
            ComboBoxItem item = comboBox.SelectedItem as ComboBoxItem;
            if (item == null || item.Value == null)
            {
                return default(T);
            }
            return (T)item.Value;
        }

        /// <summary>
        /// 选中值(转为字符串)等于value的项
        /// </summary>
        public static void SetComboBoxByValue(ComboBox comboBox, string value)
        {
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                ComboBoxItem item = comboBox.Items[i] as ComboBoxItem;
                if (item != null && item.Value != null && item.Value.ToString() == value)
                {
                    comboBox.SelectedIndex = i;
                    return;
                }
            }
        }

        public static void BindStore(ComboBox comboBox, List<StoreInfo> storeList)
        {
            BindStore(comboBox, storeList, null);
        }

        /// <summary>
        /// allText不为空时,第一项为allText,值为0
        /// </summary>
        public static void BindStore(ComboBox comboBox, List<StoreInfo> storeList, string allText)
        {
            List<ComboBoxItem> items = new List<ComboBoxItem>();
            if (!string.IsNullOrEmpty(allText))
            {
                items.Add(new ComboBoxItem() { Text = allText, Value = 0 });
            }
            if (storeList != null)
            {
                foreach (StoreInfo store in storeList)
                {
                    items.Add(new ComboBoxItem() { Text = store.StoreName, Value = store.StoreId });
                }
            }
            Bind(comboBox, items);
        }

        public static int GetStore(ComboBox comboBox)
        {
            return GetComboBoxValue<int>(comboBox);
        }

        /// <summary>
        /// 第一项为firstText,值为0
        /// </summary>
        public static void BindCompanyUser(ComboBox comboBox, List<CompanyUserInfo> userList, string firstText)
        {
            List<ComboBoxItem> items = new List<ComboBoxItem>();
            items.Add(new ComboBoxItem() { Text = firstText, Value = 0 });
            if (userList != null)
            {
                foreach (CompanyUserInfo user in userList)
                {
                    if (user == null || user.UserInfo == null)
                    {
                        continue;
                    }
                    items.Add(new ComboBoxItem() { Text = user.UserInfo.DisplayName, Value = user.UserInfo.UserId });
                }
            }
            Bind(comboBox, items);
        }

        public static int GetCompanyUser(ComboBox comboBox)
        {
            return GetComboBoxValue<int>(comboBox);
        }

        public static void BindHouseLevel(ComboBox comboBox, bool hasAll)
        {
            List<ComboBoxItem> items = new List<ComboBoxItem>();
            AddAll<HouseLevelEnum>(items, hasAll);
            items.Add(new ComboBoxItem() { Text = "普通", Value = HouseLevelEnum.Ordinary });
            items.Add(new ComboBoxItem() { Text = "优质", Value = HouseLevelEnum.HighGrade });
            items.Add(new ComboBoxItem() { Text = "急", Value = HouseLevelEnum.Hurry });
            Bind(comboBox, items);
        }

        public static HouseLevelEnum GetHouseLevel(ComboBox comboBox)
        {
            return GetComboBoxValue<HouseLevelEnum>(comboBox);
        }

        public static void BindHouseStatus(ComboBox comboBox, HouseDataType houseDataType, bool hasAll)
        {
            List<ComboBoxItem> items = new List<ComboBoxItem>();
            AddAll<HouseStatusEnum>(items, hasAll);
            items.AddRange(EnumItems<HouseStatusEnum>());
            Bind(comboBox, items);
        }

        public static HouseStatusEnum GetHouseStatus(ComboBox comboBox)
        {
            return GetComboBoxValue<HouseStatusEnum>(comboBox);
        }

        /// <summary>
        /// 公/私 + suffix(如"盘"、"客")
        /// </summary>
        public static void BindPubPrivStatus(ComboBox comboBox, string suffix, bool hasAll)
        {
            List<ComboBoxItem> items = new List<ComboBoxItem>();
            AddAll<PubPrivStatusEnum>(items, hasAll);
            items.Add(new ComboBoxItem() { Text = "公" + suffix, Value = PubPrivStatusEnum.Public });
            items.Add(new ComboBoxItem() { Text = "私" + suffix, Value = PubPrivStatusEnum.Private });
            Bind(comboBox, items);
        }

        public static PubPrivStatusEnum GetPubPrivStatus(ComboBox comboBox)
        {
            return GetComboBoxValue<PubPrivStatusEnum>(comboBox);
        }

        /// <summary>
        /// 微店状态:1 在微店显示,0 不显示;"全部"为-1
        /// </summary>
        public static void BindWeidianStatus(ComboBox comboBox, bool hasAll)
        {
            List<ComboBoxItem> items = new List<ComboBoxItem>();
            if (hasAll)
            {
                items.Add(new ComboBoxItem() { Text = "全部", Value = -1 });
            }
            items.Add(new ComboBoxItem() { Text = "加入微店", Value = 1 });
            items.Add(new ComboBoxItem() { Text = "移出微店", Value = 0 });
            Bind(comboBox, items);
        }

        public static int GetWeidianStatus(ComboBox comboBox)
        {
            return GetComboBoxValue<int>(comboBox);
        }

        public static void BindCustomerStatus(ComboBox comboBox, bool hasAll)
        {
            List<ComboBoxItem> items = new List<ComboBoxItem>();
            AddAll<CustomerStatusEnum>(items, hasAll);
            items.AddRange(EnumItems<CustomerStatusEnum>());
            Bind(comboBox, items);
        }

        public static CustomerStatusEnum GetCustomerStatus(ComboBox comboBox)
        {
            return GetComboBoxValue<CustomerStatusEnum>(comboBox);
        }

        public static void BindHouseDataType(ComboBox comboBox, bool hasAll)
        {
            List<ComboBoxItem> items = new List<ComboBoxItem>();
            AddAll<HouseDataType>(items, hasAll);
            items.Add(new ComboBoxItem() { Text = HouseDataTypeEnumText.GetText(HouseDataType.Rent), Value = HouseDataType.Rent });
            items.Add(new ComboBoxItem() { Text = HouseDataTypeEnumText.GetText(HouseDataType.Sale), Value = HouseDataType.Sale });
            Bind(comboBox, items);
        }

        /// <summary>
        /// 控件在所在窗体中的位置及窗体的可用区域:x、y 为窗体客户区的宽和高,right、bottom 为控件左上角在窗体中的坐标
        /// </summary>
        public static void GetFormArea(Control control, out int x, out int y, out int right, out int bottom)
        {
            Form form = control.FindForm();
            Point p = form.PointToClient(control.PointToScreen(new Point(0, 0)));
            x = form.ClientSize.Width;
            y = form.ClientSize.Height;
            right = p.X;
            bottom = p.Y;
        }
    }
}
