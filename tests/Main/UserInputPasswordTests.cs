using System.Windows.Forms;
using Xunit;

namespace HouseClient.Tests.Main
{
    public class UserInputPasswordTests
    {
        [Theory]
        [InlineData("123654", true)]
        [InlineData("123456", false)]
        [InlineData("", false)]
        public void OnlyTheFixedPasswordIsAccepted(string password, bool right)
        {
            using (UserInputPassword form = new UserInputPassword())
            {
                form.Show();
                form.Controls.Find("textBox1", true)[0].Text = password;
                ((Button)form.Controls.Find("buttonXP1", true)[0]).PerformClick();
                Assert.Equal(right, form.IsRight);
            }
        }
    }
}
