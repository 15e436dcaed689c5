using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using HouseCommon;

namespace HouseClient
{
    /// <summary>
    /// 描述模板管理：用户的模板存在 template.txt（用户数据目录，模板之间以一行 "-----" 分隔）。
    /// 选中一个模板点确定，TemplateContent 为它的内容；模板中的 [小区]、[城市]、[电话]、[联系人]、[年代]、[门店]、[价格] 由录入窗口替换。
    /// </summary>
    public class TemplateManager : ListEditForm
    {
        private const string Separator = "-----";

        public string TemplateContent;

        public TemplateManager()
        {
            this.Text = "描述模板";
            lbNote.Text = "可用：[小区] [城市] [电话] [联系人] [年代] [门店] [价格]";
            foreach (string t in Load())
            {
                lbItems.Items.Add(t);
            }
        }

        private static string FilePath
        {
            get { return Path.Combine(CityManager.UserPath, "template.txt"); }
        }

        private static List<string> Load()
        {
            List<string> list = new List<string>();
            if (File.Exists(FilePath))
            {
                foreach (string t in File.ReadAllText(FilePath, Encoding.UTF8).Split(new string[] { "\r\n" + Separator + "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    list.Add(t);
                }
            }
            return list;
        }

        protected override void SaveList()
        {
            List<string> list = new List<string>();
            foreach (object item in lbItems.Items)
            {
                list.Add(item.ToString());
            }
            File.WriteAllText(FilePath, string.Join("\r\n" + Separator + "\r\n", list.ToArray()), Encoding.UTF8);
        }

        protected override void btnOk_Click(object sender, EventArgs e)
        {
            if (lbItems.SelectedIndex > -1)
            {
                TemplateContent = lbItems.SelectedItem.ToString();
            }
            this.Close();
        }
    }
}
