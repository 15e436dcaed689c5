using System;
using System.Windows.Forms;

namespace HouseClientHelper.Ui.Controls
{
    /// <summary>
    /// One text row of the print poster: a check box with the row's name and a box with its value.
    /// ClickHandler is raised when the user ticks the row or edits the value, never when code sets them.
    /// </summary>
    public class TextBoxCheck : UserControl
    {
        private CheckBox checkBox1;
        private TextBox textBox1;
        private bool isChange = true;
        public EventHandler ClickHandler = null;

        public TextBoxCheck()
        {
            this.checkBox1 = new CheckBox();
            this.textBox1 = new TextBox();
            this.SuspendLayout();
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.Location = new System.Drawing.Point(4, 5);
            this.checkBox1.CheckedChanged += new EventHandler(this.Changed);
            this.textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox1.Location = new System.Drawing.Point(64, 3);
            this.textBox1.Size = new System.Drawing.Size(100, 21);
            this.textBox1.TextChanged += new EventHandler(this.Changed);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.checkBox1);
            this.Size = new System.Drawing.Size(168, 28);
            this.ResumeLayout(false);
        }

        public bool Checked
        {
            get
            {
                return this.checkBox1.Checked;
            }
            set
            {
                this.isChange = false;
                this.checkBox1.Checked = value;
                this.isChange = true;
            }
        }

        public void Initial(string text, string value)
        {
            this.isChange = false;
            this.checkBox1.Text = text;
            this.textBox1.Text = value;
            this.isChange = true;
            // The value box starts after the name, however long the name is.
            int left = this.checkBox1.Left + this.checkBox1.PreferredSize.Width + 2;
            this.textBox1.Width += this.textBox1.Left - left;
            this.textBox1.Left = left;
        }

        public void SetCheck()
        {
            this.Checked = true;
        }

        public string GetText()
        {
            return this.checkBox1.Text;
        }

        public string GetValue()
        {
            return this.textBox1.Text;
        }

        private void Changed(object sender, EventArgs e)
        {
            if (this.isChange && ClickHandler != null)
            {
                ClickHandler(this, e);
            }
        }
    }
}
