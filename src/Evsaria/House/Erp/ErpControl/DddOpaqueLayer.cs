using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Evsaria.House.Erp.ErpControl
{
    /// <summary>
    /// 遮罩层:在控件上盖一层,等待服务器返回期间挡住操作
    /// </summary>
    public static class DddOpaqueLayer
    {
        private static Dictionary<Control, Panel> _layers = new Dictionary<Control, Panel>();

        public static void Show(Control body)
        {
            if (body == null || body.IsDisposed)
            {
                return;
            }
            Panel layer;
            if (!_layers.TryGetValue(body, out layer) || layer.IsDisposed)
            {
                layer = new Panel();
                layer.BackColor = Color.FromArgb(200, 200, 200);
                layer.Cursor = Cursors.WaitCursor;
                layer.Paint += (sender, e) =>
                {
                    TextRenderer.DrawText(e.Graphics, "正在处理,请稍等...", body.Font, ((Control)sender).ClientRectangle, Color.Black,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                };
                _layers[body] = layer;
                body.Controls.Add(layer);
            }
            layer.Bounds = body.ClientRectangle;
            layer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            layer.Visible = true;
            layer.BringToFront();
        }

        public static void Hide(Control body)
        {
            Panel layer;
            if (body != null && _layers.TryGetValue(body, out layer))
            {
                _layers.Remove(body);
                if (!layer.IsDisposed)
                {
                    if (layer.Parent != null)
                    {
                        layer.Parent.Controls.Remove(layer);
                    }
                    layer.Dispose();
                }
            }
        }
    }
}
