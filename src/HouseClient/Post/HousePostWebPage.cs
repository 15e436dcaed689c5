using System;
using System.Collections.Generic;
using Openlab.Utils.Html;

namespace HouseClient
{
    /// <summary>
    /// 发布用的表单：从网页的 form 读出全部字段（input、select、textarea），按名称或元素改值、
    /// 选下拉项、勾单选和复选框，再交给 HousePostData.PostForm 提交。也可以不从网页建，只用 AddField/SetValue 自己拼字段。
    /// 按文字选择时先找与文字相同的项，再找包含它（或被它包含）的项；都找不到时选第 defaultIndex 项（从 0 数），
    /// defaultIndex 小于 0 时不改动。
    /// </summary>
    public class HousePostWebPage
    {
        private readonly List<TextField> _fields = new List<TextField>();
        private Dictionary<HtmlNode, HtmlElement> _parents;

        public HousePostWebPage()
        {
        }

        /// <summary>
        /// 以 form 元素建表单，读出其中的全部字段。
        /// </summary>
        public HousePostWebPage(HtmlElement form)
        {
            Form = form;
            if (form != null)
            {
                CollectFields(form);
            }
        }

        /// <summary>表单元素；页面没有 form 时是包着整个页面的一个 form。</summary>
        public HtmlElement Form { get; private set; }

        public List<TextField> Fields
        {
            get { return _fields; }
        }

        /// <summary>
        /// 用页面中的第一个 form 建表单；页面没有 form 时，页面中的全部字段都算在内。
        /// </summary>
        public static HousePostWebPage Create(string html)
        {
            string formHtml = GetFormHtmlByIndex(html, 1);
            if (string.IsNullOrEmpty(formHtml))
            {
                formHtml = "<form>" + html + "</form>";
            }
            HtmlDocument doc = HtmlDocument.Create(formHtml);
            return new HousePostWebPage(doc.GetElementsByTagName("form")[0]);
        }

        /// <summary>
        /// 取页面中第 index 个（从 1 数）form 的 HTML（从 &lt;form 到 &lt;/form&gt;，没有结束标记时到页面末尾），没有时返回空串。
        /// </summary>
        public static string GetFormHtmlByIndex(string html, int index)
        {
            if (string.IsNullOrEmpty(html) || index < 1)
            {
                return string.Empty;
            }
            int start = -1;
            int from = 0;
            for (int i = 0; i < index; i++)
            {
                start = FindFormStart(html, from);
                if (start < 0)
                {
                    return string.Empty;
                }
                from = start + 5;
            }
            int end = html.IndexOf("</form", from, StringComparison.OrdinalIgnoreCase);
            if (end < 0)
            {
                return html.Substring(start);
            }
            int close = html.IndexOf('>', end);
            end = close < 0 ? html.Length : close + 1;
            return html.Substring(start, end - start);
        }

        private static int FindFormStart(string html, int from)
        {
            while (true)
            {
                int pos = html.IndexOf("<form", from, StringComparison.OrdinalIgnoreCase);
                if (pos < 0 || pos + 5 >= html.Length)
                {
                    return -1;
                }
                char next = html[pos + 5];
                if (next == '>' || char.IsWhiteSpace(next))
                {
                    return pos;
                }
                from = pos + 5;
            }
        }

        private void CollectFields(HtmlNode node)
        {
            HtmlElement element = node as HtmlElement;
            if (element != null && node != Form)
            {
                string tag = element.Name;
                if ((tag == "input" || tag == "select" || tag == "textarea")
                    && !string.IsNullOrEmpty(element.GetAttributeString("name", string.Empty)))
                {
                    string type = element.GetAttributeString("type", string.Empty).ToLowerInvariant();
                    if (type != "button" && type != "reset" && type != "file" && type != "image")
                    {
                        _fields.Add(TextField.Create(element));
                    }
                }
                if (tag == "select" || tag == "textarea")
                {
                    return;
                }
            }
            if (element != null)
            {
                for (HtmlNode child = element.FirstChild; child != null; child = child.Next)
                {
                    CollectFields(child);
                }
            }
        }

        #region 找字段

        public TextField GetFieldByName(string name)
        {
            return _fields.Find(f => f.FieldName == name);
        }

        public List<TextField> GetFieldsByName(string name)
        {
            return _fields.FindAll(f => f.FieldName == name);
        }

        public TextField GetFieldById(string id)
        {
            return _fields.Find(f => f.Ele != null && f.Ele.Id == id);
        }

        /// <summary>
        /// 元素对应的字段；元素不是从本表单取的时，按名称（单选、复选框再按值）找。
        /// </summary>
        public TextField GetFieldByHtmlElement(HtmlElement ele)
        {
            if (ele == null)
            {
                return null;
            }
            TextField field = _fields.Find(f => f.Ele == ele);
            if (field == null)
            {
                string name = ele.GetAttributeString("name", string.Empty);
                string value = ele.GetAttributeString("value", null);
                List<TextField> named = GetFieldsByName(name);
                field = named.Find(f => f.IsCheckable && f.Ele.GetAttributeString("value", null) == value);
                if (field == null && named.Count > 0 && !named[0].IsCheckable)
                {
                    field = named[0];
                }
            }
            return field;
        }

        public void AddField(TextField field)
        {
            _fields.Add(field);
        }

        /// <summary>
        /// 去掉该名称的全部字段（如不该随表单提交的按钮）。
        /// </summary>
        public void Remove(string name)
        {
            _fields.RemoveAll(f => f.FieldName == name);
        }

        #endregion

        #region 设值

        /// <summary>
        /// 设置该名称字段的值，没有该字段时加一个。单选、复选框则选中值相同的那个（单选同时取消其它），
        /// 没有值相同的时把第一个改成该值并选中。
        /// </summary>
        public void SetValue(string name, string value)
        {
            List<TextField> named = GetFieldsByName(name);
            if (named.Count == 0)
            {
                AddField(new TextField(name, value));
                return;
            }
            if (!named[0].IsCheckable)
            {
                named[0].FieldValue = value;
                return;
            }
            TextField match = named.Find(f => f.FieldValue == value);
            if (match == null)
            {
                match = named[0];
                match.FieldValue = value;
            }
            Check(match);
        }

        /// <summary>
        /// 设置元素对应字段的值（单选、复选框同时选中）；元素有名称而不在表单中时加入表单。
        /// </summary>
        public void SetFieldValue(HtmlElement ele, string value)
        {
            TextField field = FieldOf(ele);
            if (field == null)
            {
                return;
            }
            field.FieldValue = value;
            if (field.IsCheckable)
            {
                Check(field);
            }
        }

        public void SetSelectByText(HtmlElement select, string text)
        {
            SetSelectByText(select, text, -1);
        }

        /// <summary>
        /// 按选项文字选下拉项。
        /// </summary>
        public void SetSelectByText(HtmlElement select, string text, int defaultIndex)
        {
            SelectOption(select, text, defaultIndex, o => o.Text.Trim());
        }

        public void SetSelectByValue(HtmlElement select, string value)
        {
            SetSelectByValue(select, value, -1);
        }

        /// <summary>
        /// 按选项的值选下拉项。
        /// </summary>
        public void SetSelectByValue(HtmlElement select, string value, int defaultIndex)
        {
            SelectOption(select, value, defaultIndex, TextField.OptionValue);
        }

        private void SelectOption(HtmlElement select, string text, int defaultIndex, Func<HtmlElement, string> key)
        {
            TextField field = FieldOf(select);
            if (field == null)
            {
                return;
            }
            List<HtmlElement> options = select.GetElementsByTagName("option");
            int index = FindIndex(options.ConvertAll(o => key(o)), text, defaultIndex);
            if (index >= 0)
            {
                field.FieldValue = TextField.OptionValue(options[index]);
            }
        }

        /// <summary>
        /// 在 texts 中找 text：先找相同的，再找包含它的，再找被它包含的；都没有时为 defaultIndex（超出范围时为 -1）。
        /// </summary>
        private static int FindIndex(List<string> texts, string text, int defaultIndex)
        {
            if (!string.IsNullOrEmpty(text))
            {
                string wanted = text.Trim();
                int index = texts.FindIndex(t => t == wanted);
                if (index < 0)
                {
                    index = texts.FindIndex(t => t.Length > 0 && wanted.Length > 0 && t.Contains(wanted));
                }
                if (index < 0)
                {
                    index = texts.FindIndex(t => t.Length > 0 && wanted.Contains(t));
                }
                if (index >= 0)
                {
                    return index;
                }
            }
            return defaultIndex < texts.Count ? defaultIndex : -1;
        }

        #endregion

        #region 单选、复选框

        /// <summary>按单选框后面的文字选中同组的一个。</summary>
        public void SelectRadioByNextText(HtmlElement radio, string text)
        {
            SelectRadioByNextText(radio, text, -1);
        }

        public void SelectRadioByNextText(HtmlElement radio, string text, int defaultIndex)
        {
            SelectRadio(radio, text, defaultIndex, NextText);
        }

        /// <summary>按单选框的值选中同组的一个。</summary>
        public void SelectedRadioByValue(HtmlElement radio, string value)
        {
            SelectedRadioByValue(radio, value, -1);
        }

        public void SelectedRadioByValue(HtmlElement radio, string value, int defaultIndex)
        {
            SelectRadio(radio, value, defaultIndex, f => f.FieldValue);
        }

        /// <summary>按包着单选框的元素（如 label）的文字选中同组的一个。</summary>
        public void SelectedRadioByParentText(HtmlElement radio, string text)
        {
            SelectedRadioByParentText(radio, text, -1);
        }

        public void SelectedRadioByParentText(HtmlElement radio, string text, int defaultIndex)
        {
            SelectRadio(radio, text, defaultIndex, ParentText);
        }

        /// <summary>按包着单选框的元素后面的文字选中同组的一个。</summary>
        public void SelectedRadioByParentNextText(HtmlElement radio, string text)
        {
            SelectedRadioByParentNextText(radio, text, -1);
        }

        public void SelectedRadioByParentNextText(HtmlElement radio, string text, int defaultIndex)
        {
            SelectRadio(radio, text, defaultIndex, ParentNextText);
        }

        private void SelectRadio(HtmlElement radio, string text, int defaultIndex, Func<TextField, string> key)
        {
            List<TextField> group = Group(radio);
            int index = FindIndex(group.ConvertAll(f => key(f)), text, defaultIndex);
            if (index >= 0)
            {
                Check(group[index]);
            }
        }

        public void SelectedCheckboxByNextText(HtmlElement checkbox, string text)
        {
            SelectedCheckboxByNextText(checkbox, new List<string> { text }, false);
        }

        public void SelectedCheckboxByNextText(HtmlElement checkbox, string text, bool isSelectFirst)
        {
            SelectedCheckboxByNextText(checkbox, new List<string> { text }, isSelectFirst);
        }

        public void SelectedCheckboxByNextText(HtmlElement checkbox, List<string> texts)
        {
            SelectedCheckboxByNextText(checkbox, texts, false);
        }

        /// <summary>
        /// 勾选同组中后面的文字与 texts 中任一项相符的复选框；一个也没勾上而 isSelectFirst 为 true 时勾第一个。
        /// </summary>
        public void SelectedCheckboxByNextText(HtmlElement checkbox, List<string> texts, bool isSelectFirst)
        {
            SelectCheckboxes(Group(checkbox), texts, isSelectFirst, NextText);
        }

        public void SelectedCheckboxByNextText(List<TextField> checkboxes, List<string> texts, bool isSelectFirst)
        {
            SelectCheckboxes(checkboxes, texts, isSelectFirst, NextText);
        }

        public void SelectedCheckboxByParentText(HtmlElement checkbox, string text)
        {
            SelectedCheckboxByParentText(checkbox, new List<string> { text }, false);
        }

        public void SelectedCheckboxByParentText(HtmlElement checkbox, string text, bool isSelectFirst)
        {
            SelectedCheckboxByParentText(checkbox, new List<string> { text }, isSelectFirst);
        }

        public void SelectedCheckboxByParentText(HtmlElement checkbox, List<string> texts)
        {
            SelectedCheckboxByParentText(checkbox, texts, false);
        }

        /// <summary>
        /// 勾选同组中外层元素文字与 texts 中任一项相符的复选框。
        /// </summary>
        public void SelectedCheckboxByParentText(HtmlElement checkbox, List<string> texts, bool isSelectFirst)
        {
            SelectCheckboxes(Group(checkbox), texts, isSelectFirst, ParentText);
        }

        /// <summary>
        /// 勾选同组中值与 values 中任一项相符的复选框。
        /// </summary>
        public void SelectedCheckboxByValues(HtmlElement checkbox, List<string> values, bool isSelectFirst)
        {
            SelectCheckboxes(Group(checkbox), values, isSelectFirst, f => f.FieldValue);
        }

        private static void SelectCheckboxes(List<TextField> group, List<string> texts, bool isSelectFirst, Func<TextField, string> key)
        {
            bool any = false;
            if (texts != null)
            {
                foreach (TextField field in group)
                {
                    string own = key(field);
                    foreach (string text in texts)
                    {
                        if (FindIndex(new List<string> { own }, text, -1) == 0)
                        {
                            field.Checked = true;
                            any = true;
                            break;
                        }
                    }
                }
            }
            if (!any && isSelectFirst && group.Count > 0)
            {
                group[0].Checked = true;
            }
        }

        /// <summary>元素所在的一组字段（同名的单选或复选框）。</summary>
        private List<TextField> Group(HtmlElement ele)
        {
            TextField field = FieldOf(ele);
            return field == null ? new List<TextField>() : GetFieldsByName(field.FieldName);
        }

        /// <summary>选中字段；单选框同时取消同组其它的。</summary>
        private void Check(TextField field)
        {
            if (field.InputType == "radio")
            {
                foreach (TextField other in GetFieldsByName(field.FieldName))
                {
                    other.Checked = false;
                }
            }
            field.Checked = true;
        }

        private TextField FieldOf(HtmlElement ele)
        {
            TextField field = GetFieldByHtmlElement(ele);
            if (field == null && ele != null && !string.IsNullOrEmpty(ele.GetAttributeString("name", string.Empty)))
            {
                field = TextField.Create(ele);
                AddField(field);
            }
            return field;
        }

        #endregion

        #region 旁边的文字

        /// <summary>元素后面、下一个字段之前的文字。</summary>
        private static string NextText(TextField field)
        {
            return field.Ele == null ? string.Empty : TextAfter(field.Ele);
        }

        private string ParentText(TextField field)
        {
            HtmlElement parent = Parent(field.Ele);
            return parent == null ? string.Empty : parent.Text.Trim();
        }

        private string ParentNextText(TextField field)
        {
            HtmlElement parent = Parent(field.Ele);
            return parent == null ? string.Empty : TextAfter(parent);
        }

        private static string TextAfter(HtmlNode node)
        {
            string text = string.Empty;
            for (HtmlNode next = node.Next; next != null; next = next.Next)
            {
                HtmlElement element = next as HtmlElement;
                if (element == null)
                {
                    text += System.Net.WebUtility.HtmlDecode(next.HTML);
                }
                else if (element.Name == "input" || element.Name == "select" || element.Name == "textarea"
                    || element.GetElementsByTagName("input").Count > 0)
                {
                    break;
                }
                else if (element.Name != "br")
                {
                    text += element.Text;
                }
                if (text.Trim().Length > 0 && element != null && element.Name == "br")
                {
                    break;
                }
            }
            return text.Trim();
        }

        /// <summary>
        /// 元素的父元素：从 Form 往下走一遍记下每个节点的父元素。
        /// </summary>
        private HtmlElement Parent(HtmlElement ele)
        {
            if (ele == null || Form == null)
            {
                return null;
            }
            if (_parents == null)
            {
                _parents = new Dictionary<HtmlNode, HtmlElement>();
                MapParents(Form);
            }
            HtmlElement parent;
            return _parents.TryGetValue(ele, out parent) ? parent : null;
        }

        private void MapParents(HtmlElement element)
        {
            for (HtmlNode child = element.FirstChild; child != null; child = child.Next)
            {
                _parents[child] = element;
                HtmlElement childElement = child as HtmlElement;
                if (childElement != null)
                {
                    MapParents(childElement);
                }
            }
        }

        #endregion
    }
}
