/*
 * Shows a phone number that is looked up in the background. The constructor puts the window into a
 * waiting state. ShowTel runs the lookup on a pooled thread and then passes the outcome to the UI
 * thread through the control given at construction, which must already have a handle for Invoke to
 * work.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HouseClient.WebInfoExtracter.Website;

namespace HouseClient.WebInfoExtracter.UI.ObleTix
{
    public partial class ShowTC58PrivatePhoneForm : Form
    {
        private readonly Control _invokeControl;

        public ShowTC58PrivatePhoneForm(Control invokeControl)
        {
            InitializeComponent();
            Text = "获取电话 请稍等...";
            Icon = ResourceManager.Icon;
            label_PrivateTel.Text = "";
            label_Msg.Text = "请稍等...";
            // Every later update of the labels goes through this control's Invoke, so it must
            // outlive the lookup.
            _invokeControl = invokeControl;
        }

        /// <summary>
        /// 无论是否能拿到 都要显示
        /// </summary>
        public void ShowTel()
        {
            string privatePhone = string.Empty;

            PostThreadManager.Instace.GetUseThread(() =>
            {
                // The lookup runs on the pooled thread; only the results are shown through Invoke
                // on the thread that owns _invokeControl.
                bool found = false;
                string message = null;
                Exception error = null;
                try
                {
                    // PageUrl and Tel are read here on the worker thread, so they must be set
                    // before ShowTel is called.
                    if (TC58PrivatePhone.IsPrivatePhone(PageUrl))
                    {
                        if (TC58PrivatePhone.GetPrivatePhone(PageUrl, Tel, out privatePhone))
                        {
                            found = true;
                            message = string.Format("该电话为专属号码，只能使用 {0} 拨打!", Tel);
                        }
                        else
                        {
                            message = "获取电话失败，我们会尽快修复，请暂时从房源网页手动获取.";
                        }
                    }
                    else
                    {
                        // Both failure paths give the same text, and the phone label stays empty
                        // in each.
                        message = "获取电话失败，我们会尽快修复，请暂时从房源网页手动获取.";
                    }
                }
                catch (Exception ee)
                {
                    // The exception is kept rather than shown here, because message boxes and
                    // labels must be touched only on the UI thread.
                    error = ee;
                }

                _invokeControl.Invoke(new MethodInvoker(() =>
                {
                    if (error != null)
                    {
                        MessageBox.Show(string.Format("获取电话失败.({0})", error.Message));
                    }
                    else
                    {
                        if (found)
                        {
                            label_PrivateTel.Text = privatePhone;
                        }
                        label_Msg.Text = message;
                    }

                    // The title drops its waiting note whatever the outcome, error included.
                    Text = "获取电话";
                }));
            }, null);
        }

        #region Event

        private void ShowTC58PrivatePhoneForm_Load(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
