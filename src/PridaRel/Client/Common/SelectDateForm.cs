/*
 * Shows a month calendar in a dialog and exposes the picked day in the public SelectDate field,
 * which the caller reads afterwards. Submit closes the dialog and keeps the current pick; the
 * close button resets SelectDate to ConvertUtils.MinDateTime.
 */
using System;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using PridaRel.Common.WinForm.Controls;
using PridaRel.Client.Remoting;
using PridaRel.Entity.House;

namespace PridaRel.Client.Common
{
    public partial class SelectDateForm : DialogBaseForm
    {
        public DateTime SelectDate = Partner.Common.ConvertUtils.MinDateTime;

        public SelectDateForm()
        {
            InitializeComponent();

            // InitializeComponent has to run first because it creates monthCalendar1. Reading
            // SelectionStart here means a submit with no day clicked still returns the calendar's
            // initial selection.
            this.SelectDate = this.monthCalendar1.SelectionStart;
        }

        private void button_submit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            this.SelectDate = this.monthCalendar1.SelectionStart;
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            this.SelectDate = Partner.Common.ConvertUtils.MinDateTime;
        }
    }
}
