using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace HouseClient.UI.Controls
{
    /// <summary>
    /// 带自动完成的输入框：输入时提示 AutoCompleteList 中的项，文字成为其中一项时引发 OnSelectTextEventHandler。
    /// </summary>
    public class AutoCompleteTextbox : TextBox
    {
        public delegate void SelectTextDelgate(string text);

        public event SelectTextDelgate OnSelectTextEventHandler;

        private List<string> _list = new List<string>();

        public AutoCompleteTextbox()
        {
            this.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        public List<string> AutoCompleteList
        {
            get { return _list; }
            set
            {
                _list = value ?? new List<string>();
                AutoCompleteStringCollection source = new AutoCompleteStringCollection();
                source.AddRange(_list.ToArray());
                this.AutoCompleteCustomSource = source;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (OnSelectTextEventHandler != null && _list.Contains(this.Text))
            {
                OnSelectTextEventHandler(this.Text);
            }
        }
    }
}
