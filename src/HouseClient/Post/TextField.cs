using Openlab.Utils.Html;

namespace HouseClient
{
    /// <summary>
    /// 表单中的一个字段：名称、值、是否选中（单选/复选框），以及它来自的网页元素（Ele，自建字段为 null）。
    /// </summary>
    public class TextField
    {
        public TextField(string name, string value)
            : this(name, value, TextFieldType.Value)
        {
        }

        public TextField(string name, string value, TextFieldType fieldType)
        {
            FieldName = name;
            FieldValue = value;
            FieldType = fieldType;
            Checked = true;
        }

        public string FieldName { get; set; }

        public string FieldValue { get; set; }

        public TextFieldType FieldType { get; set; }

        /// <summary>单选、复选框是否选中；其它字段总为 true。未选中的单选、复选框不提交。</summary>
        public bool Checked { get; set; }

        public HtmlElement Ele { get; set; }

        /// <summary>input 的 type（小写），不是 input 时为元素名（select、textarea）。</summary>
        internal string InputType
        {
            get
            {
                if (Ele == null)
                {
                    return string.Empty;
                }
                if (Ele.Name == "input")
                {
                    return Ele.GetAttributeString("type", "text").ToLowerInvariant();
                }
                return Ele.Name;
            }
        }

        /// <summary>是单选或复选框。</summary>
        internal bool IsCheckable
        {
            get
            {
                string type = InputType;
                return type == "radio" || type == "checkbox";
            }
        }

        /// <summary>
        /// 由 input、select、textarea 元素建字段：select 取选中的（没有时取第一个）选项的值，
        /// textarea 取其文本，单选、复选框按 checked 属性定是否选中。
        /// </summary>
        public static TextField Create(HtmlElement ele)
        {
            string name = ele.GetAttributeString("name", string.Empty);
            TextField field;
            switch (ele.Name)
            {
                case "select":
                    field = new TextField(name, SelectedOptionValue(ele));
                    break;
                case "textarea":
                    field = new TextField(name, ele.Text, TextFieldType.TextArea);
                    break;
                default:
                    string type = ele.GetAttributeString("type", "text").ToLowerInvariant();
                    field = new TextField(name, ele.GetAttributeString("value", type == "checkbox" || type == "radio" ? "on" : string.Empty),
                        type == "hidden" ? TextFieldType.Hidden : TextFieldType.Value);
                    break;
            }
            field.Ele = ele;
            if (field.IsCheckable)
            {
                field.Checked = ele.GetAttributeString("checked", null) != null;
            }
            return field;
        }

        /// <summary>
        /// 选项的值：有 value 属性时取它，否则取选项文本。
        /// </summary>
        internal static string OptionValue(HtmlElement option)
        {
            return option.GetAttributeString("value", option.Text.Trim());
        }

        private static string SelectedOptionValue(HtmlElement select)
        {
            HtmlElement first = null;
            foreach (HtmlElement option in select.GetElementsByTagName("option"))
            {
                if (option.GetAttributeString("selected", null) != null)
                {
                    return OptionValue(option);
                }
                if (first == null)
                {
                    first = option;
                }
            }
            return first == null ? string.Empty : OptionValue(first);
        }
    }
}
