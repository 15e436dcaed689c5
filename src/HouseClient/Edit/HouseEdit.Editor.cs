/*
 * Part of the HouseEdit form: it opens a help page from a link, downloads a site definition and
 * saves it as Site.xml, and reveals a hidden download button after repeated label clicks when
 * KeIsShow allows it. It also disposes the form's components and rebuilds the editor in groupBox1.
 * ReloadHtmlEditor removes any existing editor and adds either a plain multiline TextBox or an
 * HtmlEditor, depending on PostEnableSiteManage.Instance.EditModel.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using HouseCommon;
using System.Web;
using Gipmis.Client.Controls;
using System.Collections.Concurrent;
using System.Media;
namespace HouseClient
{
    public partial class HouseEdit : BaseForm
    {
        private void lbQr_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HouseGlobal.OpenUrl("http://www.ralvimex.com/help/checkcode.aspx");
        }

        private void btnke_Click(object sender, EventArgs e)
        {
            HousePostData hpd =new  HousePostData(new HttpClient());
            hpd.IsSleep = false;
            var sitx = hpd.DownloadString("https://www.ralvimex.com/fktoo/Site.txt");
            // Text before the first '<' is dropped, so "abc<Site>" saves as "<Site>"; with no '<'
            // the method returns and Site.xml is left untouched.
            var len = sitx.IndexOf("<");
            if (len < 0)
            {
                return;
            }
            var path = Path.Combine(CityManager.CurrentPath, "Site.xml");
            // WriteAllText replaces any existing Site.xml in CityManager.CurrentPath.
            File.WriteAllText(path,sitx.Substring(len),Encoding.UTF8);
            ShowErrorEx("下载完成，请您重启单多多软件", btnke);
        }

        private void label35_Click(object sender, EventArgs e)
        {
            // kecount is never reset here, so once it passes 2 every later click shows the button,
            // but only while KeIsShow is true.
            kecount++;
            if (kecount > 2&&KeIsShow)
            {
                this.btnke.Visible = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        public void ReloadHtmlEditor()
        {

            // Both old editors are removed and disposed, and their fields nulled, so groupBox1
            // holds one editor and a repeat call never disposes the same control twice.
            if (htmlEditor1 != null)
            {
                this.groupBox1.Controls.Remove(htmlEditor1);
                htmlEditor1.Dispose();
                htmlEditor1 = null;
            }
            if (textEditor != null)
            {
                this.groupBox1.Controls.Remove(textEditor);
                textEditor.Dispose();
                textEditor = null;
            }

            Control con = null;
           if(PostEnableSiteManage.Instance.EditModel) {
                this.textEditor = new System.Windows.Forms.TextBox();
                this.textEditor.Multiline = true;
                this.textEditor.Name = "textEditor";
                con = textEditor;
            } else
            {
                this.htmlEditor1 = new HouseClient.UI.Controls.HtmlEditor();
                htmlEditor1.Name = "htmlEditor1";
                con = htmlEditor1;
            }
            // Anchoring all four sides lets the editor grow with groupBox1; e.g. a 500x300 box
            // gives a 462x270 editor.
            con.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            con.Location = new System.Drawing.Point(8, 20);
            if (btnFullSureen.Text == "返回")
            {
                con.Size = new System.Drawing.Size(groupBox1.Width- 38, groupBox1.Height-30);
            }
            else
            {
                con.Size = new System.Drawing.Size(groupBox1.Width - 38, groupBox1.Height - 30);
            }
            con.TabIndex = 0;
            this.groupBox1.Controls.Add(con);
        }
    }
}
