/*
 * Delegate signatures for a try-style TabPage lookup by id, for adding or replacing a tab page
 * from an ErpTabPageTag and main Control, and for mapping an md5 string to a local full name.
 */
using System.Windows.Forms;
using Evsaria.House.Erp.Common.Entity;
using Evsaria.House.Erp.ErpControl;
using PridaRel.Common.WinForm.Controls;

namespace Evsaria.House.Erp.Common
{
    public delegate bool TryGetTabPageDelegate(string id, out TabPage outTabPage);

    public delegate void AddTabPageDelegate(ErpTabPageTag args, Control mainControl);

    public delegate void ReplaceTabPageDelegate(ErpTabPageTag args, Control mainControl);
}

namespace Evsaria.House.Erp
{
    public delegate string GetImageLocalFullNameHandler(string md5);
}
