using System.Collections.Generic;
using Openlab.Utils.Html;
using Xunit;

namespace HouseClient.Tests.Post
{
    /// <summary>
    /// The posting form model (HousePostWebPage) on a made-up publishing page, worked the way the
    /// posters work it: rows found by their label, then fields set through the row's elements.
    /// </summary>
    public class FormModelTests
    {
        private const string Page =
            "<html><body><form action=\"/search\"><input name=\"q\" value=\"搜索\"></form>"
            + "<form name=\"add\" method=\"post\" action=\"/house/add.php\"><input type=\"hidden\" name=\"token\" value=\"t1\">"
            + "<table><tr><td>房源标题：</td><td><input type=\"text\" name=\"title\"></td></tr>"
            + "<tr><td>户型：</td><td><select name=\"room\"><option value=\"1\">1室</option><option value=\"2\" selected>2室</option><option value=\"3\">3室</option><option value=\"11\">11室</option></select></td></tr>"
            + "<tr><td>朝向：</td><td><select name=\"toward\"><option value=\"e\">东</option><option value=\"s\">南</option><option value=\"sn\">南北</option></select></td></tr>"
            + "<tr><td>装修：</td><td><input type=\"radio\" name=\"fit\" value=\"1\" checked>毛坯 <input type=\"radio\" name=\"fit\" value=\"2\">简装修 <input type=\"radio\" name=\"fit\" value=\"3\">精装修</td></tr>"
            + "<tr><td>租赁方式：</td><td><label><input type=\"radio\" name=\"rent\" value=\"a\" checked> 整租</label><label><input type=\"radio\" name=\"rent\" value=\"b\"> 合租</label></td></tr>"
            + "<tr><td>配套：</td><td><input type=\"checkbox\" name=\"have[]\" value=\"1\">宽带 <input type=\"checkbox\" name=\"have[]\" value=\"2\">电梯 <input type=\"checkbox\" name=\"have[]\" value=\"3\">车位</td></tr>"
            + "<tr><td>描述：</td><td><textarea name=\"content\">旧描述</textarea></td></tr></table>"
            + "<input type=\"submit\" name=\"Submit\" value=\"发布\"><input type=\"submit\" name=\"Submit2\" value=\"草稿\"><input type=\"button\" name=\"preview\" value=\"预览\"></form></body></html>";

        private static HousePostWebPage Create(out Dictionary<string, HtmlElement> rows)
        {
            HousePostWebPage page = HousePostWebPage.Create(HousePostWebPage.GetFormHtmlByIndex(Page, 2));
            rows = new Dictionary<string, HtmlElement>();
            foreach (HtmlElement tr in page.Form.GetElementsByTagName("tr"))
            {
                rows[tr.GetElementsByTagName("td")[0].Text.TrimEnd('：')] = tr;
            }
            return page;
        }

        private static List<string> Checked(HousePostWebPage page, string name)
        {
            List<string> values = new List<string>();
            foreach (TextField field in page.GetFieldsByName(name))
            {
                if (field.Checked)
                {
                    values.Add(field.FieldValue);
                }
            }
            return values;
        }

        [Fact]
        public void ReadsTheChosenFormWithItsFieldsAndDefaults()
        {
            Dictionary<string, HtmlElement> rows;
            HousePostWebPage page = Create(out rows);

            Assert.Equal("/house/add.php", page.Form.GetAttributeString("action", string.Empty));
            Assert.Null(page.GetFieldByName("q"));
            Assert.Null(page.GetFieldByName("preview"));
            Assert.Equal("t1", page.GetFieldByName("token").FieldValue);
            Assert.Equal("2", page.GetFieldByName("room").FieldValue);
            Assert.Equal("e", page.GetFieldByName("toward").FieldValue);
            Assert.Equal("旧描述", page.GetFieldByName("content").FieldValue);
            Assert.Equal(new List<string> { "1" }, Checked(page, "fit"));
            Assert.Empty(Checked(page, "have[]"));
            Assert.Equal(3, page.GetFieldsByName("have[]").Count);
            Assert.Equal(string.Empty, HousePostWebPage.GetFormHtmlByIndex(Page, 3));
        }

        [Fact]
        public void SetsFieldsByNameAndByElement()
        {
            Dictionary<string, HtmlElement> rows;
            HousePostWebPage page = Create(out rows);

            page.SetFieldValue(rows["房源标题"].GetElementsByTagName("input")[0], "南北通透两房");
            page.SetValue("content", "新描述");
            page.SetValue("linker", "张三");
            page.Remove("Submit2");

            Assert.Equal("南北通透两房", page.GetFieldByName("title").FieldValue);
            Assert.Equal("新描述", page.GetFieldByName("content").FieldValue);
            Assert.Equal("张三", page.GetFieldByName("linker").FieldValue);
            Assert.Null(page.GetFieldByName("Submit2"));
            Assert.NotNull(page.GetFieldByName("Submit"));
            Assert.Same(page.GetFieldByName("title"), page.GetFieldByHtmlElement(rows["房源标题"].GetElementsByTagName("input")[0]));
        }

        [Theory]
        [InlineData("2", -1, "2")]
        [InlineData("3室", -1, "3")]
        [InlineData("5", -1, "2")]
        [InlineData("5", 0, "1")]
        [InlineData("5", 9, "2")]
        public void SelectsAnOptionByTextOrFallsBackToTheGivenIndex(string text, int defaultIndex, string expected)
        {
            Dictionary<string, HtmlElement> rows;
            HousePostWebPage page = Create(out rows);

            page.SetSelectByText(rows["户型"].GetElementsByTagName("select")[0], text, defaultIndex);

            Assert.Equal(expected, page.GetFieldByName("room").FieldValue);
        }

        [Fact]
        public void PrefersTheExactOptionOverOneThatContainsTheText()
        {
            Dictionary<string, HtmlElement> rows;
            HousePostWebPage page = Create(out rows);
            HtmlElement toward = rows["朝向"].GetElementsByTagName("select")[0];

            page.SetSelectByText(toward, "南北");
            Assert.Equal("sn", page.GetFieldByName("toward").FieldValue);
            page.SetSelectByValue(toward, "s");
            Assert.Equal("s", page.GetFieldByName("toward").FieldValue);
        }

        [Fact]
        public void ChecksRadiosAndCheckboxesByTheTextBesideThem()
        {
            Dictionary<string, HtmlElement> rows;
            HousePostWebPage page = Create(out rows);

            page.SelectRadioByNextText(rows["装修"].GetElementsByTagName("input")[0], "精", 0);
            page.SelectedRadioByParentText(rows["租赁方式"].GetElementsByTagName("input")[0], "合租", 0);
            page.SelectedCheckboxByNextText(rows["配套"].GetElementsByTagName("input")[0], new List<string> { "电梯", "车位", "花园" }, false);

            Assert.Equal(new List<string> { "3" }, Checked(page, "fit"));
            Assert.Equal(new List<string> { "b" }, Checked(page, "rent"));
            Assert.Equal(new List<string> { "2", "3" }, Checked(page, "have[]"));
        }

        [Fact]
        public void TicksTheFirstCheckboxOnlyWhenAskedAndNothingMatched()
        {
            Dictionary<string, HtmlElement> rows;
            HousePostWebPage page = Create(out rows);
            HtmlElement first = rows["配套"].GetElementsByTagName("input")[0];

            page.SelectedCheckboxByNextText(first, new List<string> { "花园" }, false);
            Assert.Empty(Checked(page, "have[]"));
            page.SelectedCheckboxByNextText(first, new List<string> { "花园" }, true);
            Assert.Equal(new List<string> { "1" }, Checked(page, "have[]"));
        }

        [Fact]
        public void BuildsAPageOfItsOwnFieldsWhenTheHtmlHasNoForm()
        {
            HousePostWebPage page = HousePostWebPage.Create("<div><input name=\"a\" value=\"1\"><select name=\"b\"><option>x</option></select></div>");
            page.AddField(new TextField("aa", "{\"k\":1}", TextFieldType.TextArea));

            Assert.Equal("1", page.GetFieldByName("a").FieldValue);
            Assert.Equal("x", page.GetFieldByName("b").FieldValue);
            Assert.Equal(3, page.Fields.Count);
        }
    }
}
