/*
 * Holds, in public fields, what identifies a tab page and its content: id, title, url, hosted form
 * or control, a menu control, and whether it can close.
 */
using System;
using System.Windows.Forms;

namespace PridaRel.Common.WinForm.Controls
{
    public class ErpTabPageTag
    {
        public String Id;
        public String Title;
        public String Url;
        public Form Form;
        public Control MainControl;
        /// <summary>
        /// Tabs can be closed unless a caller sets this to false.
        /// </summary>
        public Boolean AllowClose = true;
        public Evsaria.House.Erp.ErpControl.LeftMenu.MenuG2Control MenuG2;
    }
}
