using Xunit;

namespace HouseClient.Tests.Main
{
    public class TextFilteringTests
    {
        [Fact]
        public void ClearContactWayRemovesWeixinAndPhoneNumbers()
        {
            string text = TextFiltering.ClearContactWay("房东急售，微信号：abc_123 电话138-1234-5678或13812345678，010-12345678");
            Assert.DoesNotContain("微信", text);
            Assert.DoesNotContain("abc_123", text);
            Assert.DoesNotContain("1234", text);
            Assert.StartsWith("房东急售", text);
        }
    }
}
