using System;
using System.Drawing;
using System.Windows.Forms;

namespace WorkerRemind
{
    /// <summary>
    /// Pop-up at the bottom right of the screen with a title and a text; it stays until closed.
    /// Buttons the caller adds go to its bottom right corner.
    /// </summary>
    public class NotifyWindow : Form
    {
        private Label _title;
        private Label _text;
        private Label _close;

        public event EventHandler TitleClicked;
        public event EventHandler TextClicked;

        public NotifyWindow(string title, string text)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(240, 150);
            BackColor = Color.White;
            BackgroundImageLayout = ImageLayout.Stretch;

            _close = new Label();
            _close.Text = "×";
            _close.Size = new Size(16, 16);
            _close.Location = new Point(Width - 22, 6);
            _close.BackColor = Color.Transparent;
            _close.Cursor = Cursors.Hand;
            _close.Click += (sender, e) => Close();

            _title = new Label();
            _title.Text = title;
            _title.Font = new Font(Font, FontStyle.Bold);
            _title.Location = new Point(8, 6);
            _title.Size = new Size(Width - 36, 18);
            _title.BackColor = Color.Transparent;
            _title.Cursor = Cursors.Hand;
            _title.Click += (sender, e) => { if (TitleClicked != null) TitleClicked(this, e); };

            _text = new Label();
            _text.Text = text;
            _text.Location = new Point(8, 30);
            _text.Size = new Size(Width - 16, Height - 68);
            _text.BackColor = Color.Transparent;
            _text.Cursor = Cursors.Hand;
            _text.Click += (sender, e) => { if (TextClicked != null) TextClicked(this, e); };

            Controls.Add(_close);
            Controls.Add(_title);
            Controls.Add(_text);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.SteelBlue, ButtonBorderStyle.Solid);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is Button)
            {
                e.Control.Size = new Size(80, 26);
                e.Control.Location = new Point(Width - e.Control.Width - 8, Height - e.Control.Height - 8);
            }
        }

        public void SetCloseButton(Image image)
        {
            _close.Image = image;
            _close.Text = image == null ? "×" : string.Empty;
        }

        public void SetBackgroudImage(Image image)
        {
            BackgroundImage = image;
        }

        /// <summary>
        /// Shows the window on the owner's thread; reminders call this from their own threads.
        /// Posted whenever the owner has a window: under Mono InvokeRequired is false on every
        /// thread while the owner's Load runs.
        /// </summary>
        public void Notify(Form owner)
        {
            if (owner != null && owner.IsHandleCreated)
            {
                owner.BeginInvoke(new MethodInvoker(() => Notify(null)));
                return;
            }
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width - 2, area.Bottom - Height - 2);
            Show();
        }
    }
}
