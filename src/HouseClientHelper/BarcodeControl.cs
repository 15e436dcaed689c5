using System;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClientHelper
{
    /// <summary>
    /// 水印设计区中一个物件的选取、拖动和缩放：单击选中（显示右下角的缩放柄），
    /// 可移动时按住拖动，拖缩放柄改大小，选中后按 Del 删除。事件交给静态的回调。
    /// </summary>
    public class BarcodeControl
    {
        public static Action<Control> OnSelectChange;
        public static Action<Control> OnDeleteSelect;
        public static Action<Control> OnControlChanged;

        private const int HandleSize = 7;
        private static BarcodeControl _selected;
        private readonly Control _control;
        private readonly Panel _handle;
        private Point _down;
        private bool _dragging;
        private bool _resizing;

        /// <summary>可否拖动（停靠的色块不可）</summary>
        public bool IsMove = true;
        /// <summary>可否删除</summary>
        public bool IsDelete = true;

        public BarcodeControl(Control control)
        {
            _control = control;
            _handle = new Panel();
            _handle.Size = new Size(HandleSize, HandleSize);
            _handle.BackColor = Color.Blue;
            _handle.Cursor = Cursors.SizeNWSE;
            _handle.Visible = false;
            if (control.Parent != null)
            {
                control.Parent.Controls.Add(_handle);
            }
            control.MouseDown += Control_MouseDown;
            control.MouseMove += Control_MouseMove;
            control.MouseUp += Control_MouseUp;
            control.KeyDown += Control_KeyDown;
            _handle.MouseDown += Handle_MouseDown;
            _handle.MouseMove += Handle_MouseMove;
            _handle.MouseUp += Handle_MouseUp;
            MoveHandles();
        }

        /// <summary>
        /// 把缩放柄放到物件的右下角。
        /// </summary>
        public void MoveHandles()
        {
            _handle.Location = new Point(_control.Right - HandleSize / 2, _control.Bottom - HandleSize / 2);
            _handle.BringToFront();
        }

        /// <summary>
        /// 删除物件及其缩放柄。
        /// </summary>
        public void DeleteCurrent()
        {
            if (_control.Parent != null)
            {
                _control.Parent.Controls.Remove(_handle);
                _control.Parent.Controls.Remove(_control);
            }
            if (_selected == this)
            {
                _selected = null;
            }
            if (OnDeleteSelect != null)
            {
                OnDeleteSelect(_control);
            }
            _handle.Dispose();
            _control.Dispose();
        }

        private void Select()
        {
            if (_selected != null && _selected != this)
            {
                _selected._handle.Visible = false;
            }
            _selected = this;
            _handle.Visible = true;
            MoveHandles();
            _control.Focus();
            if (OnSelectChange != null)
            {
                OnSelectChange(_control);
            }
        }

        private void Changed()
        {
            MoveHandles();
            if (OnControlChanged != null)
            {
                OnControlChanged(_control);
            }
        }

        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            Select();
            _down = e.Location;
            _dragging = IsMove && e.Button == MouseButtons.Left;
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            if (_dragging)
            {
                _control.Left += e.X - _down.X;
                _control.Top += e.Y - _down.Y;
                MoveHandles();
            }
        }

        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            if (_dragging)
            {
                _dragging = false;
                Changed();
            }
        }

        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && IsDelete)
            {
                DeleteCurrent();
            }
        }

        private void Handle_MouseDown(object sender, MouseEventArgs e)
        {
            _down = e.Location;
            _resizing = e.Button == MouseButtons.Left;
        }

        private void Handle_MouseMove(object sender, MouseEventArgs e)
        {
            if (_resizing)
            {
                _control.Width = Math.Max(HandleSize, _control.Width + e.X - _down.X);
                _control.Height = Math.Max(HandleSize, _control.Height + e.Y - _down.Y);
                MoveHandles();
            }
        }

        private void Handle_MouseUp(object sender, MouseEventArgs e)
        {
            if (_resizing)
            {
                _resizing = false;
                Changed();
            }
        }
    }
}
