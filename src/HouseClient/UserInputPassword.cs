/*
 * A password dialog: the button compares the typed text with a fixed string. On a match it sets
 * IsRight and closes, so callers can check IsRight afterwards. Otherwise it shows an error beside
 * the button and stays open.
 */
using System;
using System.Windows.Forms;

namespace HouseClient
{
    public partial class UserInputPassword : BaseForm
    {
        public bool IsRight = false;
        public UserInputPassword()
        {
            InitializeComponent();
        }

        private void buttonXP1_Click(object sender, EventArgs e)
        {
            if (textBox1.Text == "123654")
            {
                IsRight = true;
                Close();
            }
            else
            {
                ShowError("密码不正确", buttonXP1);
            }
        }
    }
}
