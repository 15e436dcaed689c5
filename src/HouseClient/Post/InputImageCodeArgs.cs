using System.Drawing;

namespace HouseClient
{
    /// <summary>
    /// 网站要求输入验证码时交给界面的内容：哪个发布类（Sender）、验证码图片和提示。
    /// 界面把用户输入的验证码交给 Sender.InputImageCodeCallback，换一张图用 Sender.ReGetImageCode。
    /// </summary>
    public class InputImageCodeArgs
    {
        public InputImageCodeArgs(HousePostBase sender, Image image, string hint)
        {
            Sender = sender;
            Image = image;
            Hint = hint;
        }

        public HousePostBase Sender { get; private set; }

        public Image Image { get; private set; }

        public string Hint { get; private set; }
    }
}
