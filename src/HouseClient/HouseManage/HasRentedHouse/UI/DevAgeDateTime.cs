using System;
using System.Windows.Forms;

namespace HouseClient.HouseManage.HasRentedHouse.UI
{
    /// <summary>
    /// A date box that may be left empty: Value is the date while its box is ticked, else null.
    /// ValueChangedHandler runs on every change, ticking included.
    /// </summary>
    public class DevAgeDateTime : UserControl
    {
        private DateTimePicker _picker;

        public EventHandler ValueChangedHandler;

        public DevAgeDateTime()
        {
            _picker = new DateTimePicker();
            _picker.Format = DateTimePickerFormat.Custom;
            _picker.CustomFormat = "yyyy-MM-dd";
            _picker.ShowCheckBox = true;
            _picker.Checked = false;
            _picker.Dock = DockStyle.Fill;
            _picker.ValueChanged += (sender, e) => { if (ValueChangedHandler != null) ValueChangedHandler(this, e); };
            Height = _picker.Height;
            Controls.Add(_picker);
        }

        public object Value
        {
            get { return _picker.Checked ? (object)_picker.Value.Date : null; }
        }
    }
}
