using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HouseClient.Tests.Main
{
    public class PagerTests
    {
        [Theory]
        [InlineData("pbNext_Click", 2)]
        [InlineData("pbLast_Click", 3)]
        [InlineData("pbForward_Click", 1)]
        public void NavigationMovesThePageAndRaisesTheEvent(string button, int page)
        {
            using (Pager pager = new Pager())
            {
                pager.SetPager(3, 25);
                int raised = 0;
                pager.PageIndexChanged += delegate { raised++; };
                typeof(Pager).GetMethod(button, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pager, new object[] { null, EventArgs.Empty });
                Assert.Equal(page, pager.PageIndex);
                Assert.Equal(page == 1 ? 0 : 1, raised);
            }
        }

        [Fact]
        public void DeleteInThePageBoxRemovesOneDigit()
        {
            using (Form form = new Form())
            using (Pager pager = new Pager())
            {
                form.Controls.Add(pager);
                form.Show();
                pager.SetPager(200, 4000);
                TextBox box = (TextBox)pager.Controls.Find("txtPageIndex", true)[0];
                box.Text = "123";
                box.Select(0, 0);
                // The key goes down and up as the window system delivers it.
                MethodInfo wndProc = typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (int msg in new int[] { 0x100, 0x101 })
                {
                    Message m = Message.Create(box.Handle, msg, (IntPtr)(int)Keys.Delete, (IntPtr)1);
                    wndProc.Invoke(box, new object[] { m });
                }
                Assert.Equal("23", box.Text);
            }
        }
    }
}
