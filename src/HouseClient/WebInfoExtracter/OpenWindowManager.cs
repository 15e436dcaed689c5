using System.Collections.Generic;
using System.Windows.Forms;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 开着的浏览窗口（关闭时移除）。
    /// </summary>
    public class OpenWindowManager
    {
        private static readonly OpenWindowManager _instance = new OpenWindowManager();

        private readonly List<Form> _forms = new List<Form>();

        public static OpenWindowManager Instance
        {
            get { return _instance; }
        }

        public void AddForm(Form form)
        {
            lock (_forms)
            {
                _forms.Add(form);
            }
            form.FormClosed += (sender, e) =>
            {
                lock (_forms)
                {
                    _forms.Remove(form);
                }
            };
        }
    }
}
