using System.Collections.Generic;

namespace HouseClient
{
    /// <summary>
    /// 学区管理：小学或中学的学校名单。
    /// </summary>
    public class SchoolManager : ListEditForm
    {
        private int _type;

        /// <summary>
        /// isPrimary 为 true 时管理小学，否则管理中学。
        /// </summary>
        public void Initial(bool isPrimary)
        {
            _type = isPrimary ? 0 : 1;
            lbNote.Text = isPrimary ? "小学名称" : "中学名称";
            lbItems.Items.Clear();
            foreach (SchoolInfo school in SchoolManagerHelper.GetSchoolList(_type))
            {
                lbItems.Items.Add(school.Name);
            }
        }

        protected override void SaveList()
        {
            List<SchoolInfo> list = new List<SchoolInfo>();
            foreach (object item in lbItems.Items)
            {
                SchoolInfo school = new SchoolInfo();
                school.Name = item.ToString();
                school.Type = _type;
                list.Add(school);
            }
            SchoolManagerHelper.SaveSchoolList(_type, list);
        }
    }
}
