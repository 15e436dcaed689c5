using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// A scrolling panel for a row or column of thumbnails. It takes the focus when the mouse
    /// enters it so the wheel scrolls it, and the wheel scrolls sideways when only that is possible.
    /// </summary>
    public class ScrollPanel : Panel
    {
        public ScrollPanel()
        {
            AutoScroll = true;
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            if (!ContainsFocus)
            {
                Focus();
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (HorizontalScroll.Visible && !VerticalScroll.Visible)
            {
                int x = -AutoScrollPosition.X - e.Delta;
                AutoScrollPosition = new System.Drawing.Point(x < 0 ? 0 : x, -AutoScrollPosition.Y);
                return;
            }
            base.OnMouseWheel(e);
        }
    }
}
