/*
 * Holds callbacks that show and dispose company-feature forms as static delegate fields, plus
 * delegate types for adding, replacing and looking up tab pages. Init loads the company facade
 * from a separately named assembly through HandlerFactory and binds each field to the facade
 * method of the given name. Every field stays null until Init runs, so callers must call it before
 * invoking any handler.
 */
namespace PridaRel.Client.Common
{
    public delegate void AddTabPageDelegate(PridaRel.Common.WinForm.Controls.ErpTabPageTag args, System.Windows.Forms.Control mainControl);

    public delegate void ReplaceTabPageDelegate(PridaRel.Common.WinForm.Controls.ErpTabPageTag args, System.Windows.Forms.Control mainControl);

    public delegate bool TryGetTabPageDelegate(string id, out System.Windows.Forms.TabPage outTabPage);

    /// <summary>
    /// 用于公司功能的处理程序
    /// </summary>
    public class CompanyHandler
    {

        public static CallAppDelegate ShowCompanyInfoMainFormHandler = null;
        public static CallAppDelegate DisposeCompanyInfoMainFormHandler = null;

        public static CallAppDelegate ShowUpdateCompanyConfigFormHandler = null;
        public static CallAppDelegate DisposeUpdateCompanyConfigFormHandler = null;

        public static CallAppDelegate ShowCompAuthManagerFormHandler = null;
        public static CallAppDelegate DisposeCompAuthManagerFormHandler = null;

        public static CallAppDelegate CrateCompUnauthFormHandler = null;

        public static void Init()
        {
            // All seven delegates are bound to this one facade object. Calling Init again rebinds
            // every field to whatever a new CreateInstance call returns.
            var facade = HandlerFactory.CreateInstance("Erp.Client.Apps.dll", "PridaRel.Client.Company.CompanyFacade");

            ShowCompanyInfoMainFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(facade, "ShowCompanyInfoMainForm");
            DisposeCompanyInfoMainFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(facade, "DisposeCompanyInfoMainForm");


            ShowUpdateCompanyConfigFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(facade, "ShowUpdateCompanyConfigForm");

            DisposeUpdateCompanyConfigFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(facade, "DisposeUpdateCompanyConfigForm");


            ShowCompAuthManagerFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(facade, "ShowCompAuthManagerForm");

            DisposeCompAuthManagerFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(facade, "DisposeCompAuthManagerForm");


            CrateCompUnauthFormHandler = HandlerFactory.GetMethod<CallAppDelegate>(facade, "CrateCompUnauthForm");
        }
    }
}
