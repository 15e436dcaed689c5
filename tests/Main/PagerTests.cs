using System;
using System.Reflection;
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
    }
}
