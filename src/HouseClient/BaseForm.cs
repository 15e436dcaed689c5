using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// Base of the program's windows. A form may be shown as a window or have its main panel moved
    /// into a tab page of the main window (CurrentTab, CurrentPage). Messages are shown as a tip
    /// at the control they are about, or as a message box.
    /// </summary>
    public class BaseForm : Form
    {
        private static readonly Color ErrorBackColor = Color.MistyRose;
        private ToolTip _tip;

        /// <summary>The tab page that shows this form's panel in the main window.</summary>
        public TabPage CurrentPage { get; set; }

        /// <summary>The main window's tab control that holds CurrentPage.</summary>
        public TabControl CurrentTab { get; set; }

        /// <summary>Shows the text as a tip at the control; as a message box when the control can't be seen.</summary>
        public void ShowError(string text, Control control)
        {
            if (control == null || !control.Visible)
            {
                MessageBox.Show(this, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (_tip == null)
            {
                _tip = new ToolTip();
                _tip.IsBalloon = true;
                _tip.ToolTipTitle = "提示";
            }
            _tip.Show(text, control, control.Width / 2, control.Height / 2, 3000);
        }

        /// <summary>Marks the control as the one in error, puts the focus on it and shows the text at it.</summary>
        public void ShowErrorEx(string text, Control control)
        {
            if (control != null)
            {
                control.BackColor = ErrorBackColor;
                control.Focus();
            }
            ShowError(text, control);
        }

        public void ShowInfo(string text)
        {
            MessageBox.Show(this, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowConfirm(string text)
        {
            return MessageBox.Show(text, "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _tip != null)
            {
                _tip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
