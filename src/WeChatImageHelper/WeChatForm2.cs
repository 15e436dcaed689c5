using System;

namespace WeChatImageHelper
{
    /// <summary>
    /// The picture window as the house editor opens it (by name, with the user id): WeChatForm1,
    /// which starts the login, or replays what came in while it was closed, each time it is shown.
    /// </summary>
    public class WeChatForm2 : WeChatForm1
    {
        public WeChatForm2(int userId)
        {
            VisibleChanged += (sender, e) => { if (Visible) Start(); };
        }
    }
}
