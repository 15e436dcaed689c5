using System;
using System.Windows.Forms;

namespace Evsaria.House.Erp.Ui.Todo
{
    public partial class TodoForm : DialogBaseForm
    {
        public TodoCountCollection CountCollection = new TodoCountCollection();
        public TodoForm()
        {
            InitializeComponent();
            CancelBaseCloseEnent = true;
        }
        /// <summary>
        /// Call this after filling CountCollection; until then the count labels keep the designer
        /// text "0". Only the three counts are shown, and the review entries are never updated.
        /// </summary>
        public void SetData()
        {
            this.label_task_todoCount.Text = this.CountCollection.Task_TodoCount.ToString();
            this.label_task_endCount.Text = this.CountCollection.Task_EndCount.ToString();

            this.label_remindCount.Text = this.CountCollection.RemindCount.ToString();
        }
        private void linkLabel_goTask_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The screen is opened before the dialog hides.
            CompanyClientGlobal.Root.MenuClick("Business", "button_TaskManage");
            // Closing a form shown with ShowDialog only hides it, so this instance can be shown
            // again after another SetData call; under Mono, Hide leaves the other windows disabled.
            this.Close();
        }

        private void linkLabel_goRemind_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CompanyClientGlobal.Root.MenuClick("Business", "button_RemindManage");
            this.Close();
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }


    }
}
