/*
 * Paging bar that holds a current page and a page count, shows them with first, previous, next and
 * last buttons and a jump box, and raises PageIndexChanged when the user moves to another page.
 * The owner calls SetPager after loading data. SetPager refreshes the labels, the layout and the
 * button states without raising the event. The buttons and key edits write txtPageIndex, whose
 * TextChanged handler parses and clamps the page. The jump box sets the page directly. In both
 * paths ReSetPagesStatus enables the buttons and raises the event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    public partial class Pager : UserControl
    {
        /// <summary>
        /// When false, the next txtPageIndex text change is ignored and the next ReSetPagesStatus
        /// skips the event; ReSetPagesStatus sets it back to true. SetPager clears it so its own
        /// write to the text box is not treated as user navigation.
        /// </summary>
        private bool _isChange = true;

        /// <summary>
        /// Set to true in the constructor and read only by SetPager, so a change shows at the next
        /// SetPager call.
        /// </summary>
        private bool _isAutoHideNav;

        // 只有一页时隐藏翻页栏
        public bool AutoHideNav
        {
            set { _isAutoHideNav = value; }
            get { return _isAutoHideNav; }
        }

        /// <summary>
        /// 设置背景颜色
        /// </summary>
        /// <param name="color"></param>
        public void SetBackColor(int color)
        {
            // color is packed as 0xRRGGBB with full alpha; e.g. 0x336699 gives R 51, G 102, B 153.
            // The panel and the page box copy the color so the bar has one color.
            BackColor = Color.FromArgb(255, (color & 0xff0000) >> 16, (color & 0xff00) >> 8, color & 0xff);
            pnlNav.BackColor = BackColor;
            txtPageIndex.BackColor = BackColor;
        }

        public Pager()
        {
            InitializeComponent();
            // Delete is suppressed here and carried out in txtPageIndex_KeyUp by rewriting Text.
            txtPageIndex.KeyDown += (s, e) => { if (e.KeyCode == Keys.Delete) e.SuppressKeyPress = true; };

            // Starts with no pages and page 1; SetPager later turns the index into 0, or into at
            // least 1.
            _totalPage = 0;
            _pageIndex = 1;
            _isAutoHideNav = true;
        }
        #region events

        /// <summary>
        /// Null while nobody subscribes; ReSetPagesStatus checks for that before invoking.
        /// </summary>
        private EventHandler _pageIndexChanged;

        public event EventHandler PageIndexChanged
        {
            remove { _pageIndexChanged -= value; }
            add { _pageIndexChanged += value; }
        }
        #endregion

        #region Property

        private int _pageIndex;

        public int PageIndex
        {
            // Setting only stores the value; the text box and buttons show it after the next
            // SetPager.
            set { _pageIndex = value; }
            get
            {
                return _pageIndex;
            }
        }

        private int _totalPage;

        public int TotalPage
        {
            // Read-only; only SetPager changes it, and counts below 1 are stored as 0.
            get
            {
                return _totalPage;
            }
        }

        private int _totalRecord;
        #endregion
        /// <summary>
        /// 设置 整页数及总记录数
        /// </summary>
        /// <param name="totalPage"></param>
        /// <param name="totalRecord"></param>
        public void SetPager(int totalPage, int totalRecord)
        {
            SetPager(totalPage, totalRecord, string.Empty);
        }

        /// <summary>
        /// txt is appended after the record count text. A totalPage below 1 makes both the page
        /// count and the index 0; otherwise an index of 0 becomes 1 and any other index is kept.
        /// </summary>
        public void SetPager(int totalPage, int totalRecord, string txt)
        {
            _isChange = false;
            _totalPage = totalPage;
            _totalRecord = totalRecord;

            if (totalPage < 1)
            {
                _totalPage = 0;
                _pageIndex = 0;
            }
            else
            {
                if (_pageIndex == 0)
                    _pageIndex = 1;
            }
            lbTotalPage.Text = totalPage.ToString();
            lblTotolRecord.Text = "共" + totalRecord.ToString() + "条记录" + txt;

            txtPageIndex.Text = _pageIndex.ToString();
            // With one page or none and auto-hide on, the nav panel is hidden and the record label
            // moves to the left edge; otherwise the label sits right after the panel.
            if (totalPage <= 1 && _isAutoHideNav)
            {
                pnlNav.Visible = false;
                lblTotolRecord.Left = 0;
            }
            else
            {
                pnlNav.Visible = true;
                lblTotolRecord.Left = pnlNav.Width;
            }

            // Width fits the record label plus 20 px; e.g. a panel width of 324 and a label width
            // of 59 give 403. The label auto-sizes, so its width already matches the new text.
            this.Width = lblTotolRecord.Left + lblTotolRecord.Width + 20;
            // Runs with _isChange false, so the buttons update but PageIndexChanged does not fire,
            // and the flag is reset afterwards.
            ReSetPagesStatus();
        }

        private void txtPageIndex_TextChanged(object sender, EventArgs e)
        {
            if (_isChange)
            {
                int pageIndex = 1;
                // A failed parse leaves pageIndex 0, so an empty box gives page 1; with 5 pages, a
                // typed 7 becomes 5.
                int.TryParse(txtPageIndex.Text.Trim(), out pageIndex);
                if (pageIndex < 1)
                    pageIndex = 1;
                else if (pageIndex > _totalPage)
                    pageIndex = _totalPage;

                _pageIndex = pageIndex;

                ReSetPagesStatus();
            }
        }

        /// <summary>
        /// Next and Last are enabled only below the last page, First and Previous only above page
        /// 1; e.g. page 1 of 1 disables all four. Then PageIndexChanged is raised with null args,
        /// unless SetPager suppressed it.
        /// </summary>
        private void ReSetPagesStatus()
        {
            bool isenable = false;
            if (_pageIndex < _totalPage)
                isenable = true;

            ibLast.Enabled = isenable;
            ibNext.Enabled = isenable;


            isenable = false;
            if (_pageIndex > 1)
                isenable = true;

            ibForward.Enabled = isenable;
            ibFirst.Enabled = isenable;
            if (_isChange)
            {
                if (_pageIndexChanged != null)
                    _pageIndexChanged(this, null);
            }
            // Re-arms the flag so that later user edits are handled.
            _isChange = true;
        }

        /// <summary>
        /// Each button handler moves _pageIndex only when a move is possible, then writes the box.
        /// Its TextChanged re-parses the same number and raises the event. Writing an unchanged
        /// text raises no TextChanged.
        /// </summary>
        private void pbFirst_Click(object sender, EventArgs e)
        {
            if (_pageIndex != 1)
            {
                _pageIndex = 1;
                txtPageIndex.Text = _pageIndex.ToString();
            }
        }

        private void pbForward_Click(object sender, EventArgs e)
        {
            if (_pageIndex > 1)
            {
                _pageIndex--;
                txtPageIndex.Text = _pageIndex.ToString();
            }
        }

        private void pbNext_Click(object sender, EventArgs e)
        {
            if (_pageIndex < _totalPage)
            {
                _pageIndex++;
                txtPageIndex.Text = _pageIndex.ToString();
            }
        }

        private void pbLast_Click(object sender, EventArgs e)
        {
            if (_pageIndex != _totalPage)
            {
                _pageIndex = _totalPage;
                txtPageIndex.Text = _pageIndex.ToString();
            }
        }

        private void txtPageIndex_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts only the codes 48–57 ('0'–'9') and backspace (8); any other typed character
            // is swallowed.
            if ((e.KeyChar > 47 && e.KeyChar < 58) || e.KeyChar == 8)
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        private void txtPageIndex_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Removes the selection if there is one, else the character right of the caret.
                // The caret is restored because assigning Text moves it. The new Text then passes
                // through txtPageIndex_TextChanged like any other edit.
                if (txtPageIndex.SelectionStart < txtPageIndex.Text.Length)
                {
                    int selStart = txtPageIndex.SelectionStart;
                    if (txtPageIndex.SelectedText.Length > 0)
                    {
                        txtPageIndex.Text = txtPageIndex.Text.Remove(txtPageIndex.SelectionStart, txtPageIndex.SelectionLength);
                        txtPageIndex.SelectionStart = selStart;
                    }
                    else
                    {
                        if (selStart < txtPageIndex.Text.Length)
                        {
                            txtPageIndex.Text = txtPageIndex.Text.Remove(selStart, 1);
                            txtPageIndex.SelectionStart = selStart;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Guards tbPage_TextChanged against re-entry while it rewrites tbPage.Text.
        /// </summary>
        private bool isChangeText = true;

        private void tbPage_TextChanged(object sender, EventArgs e)
        {
            if (isChangeText)
            {
                int page = 0;
                // Text that is not a number clears the box, and clearing an empty box raises no
                // further change. Numbers are clamped to 1..TotalPage; e.g. 9 with 5 pages becomes
                // 5 and the box is rewritten to "5".
                if (int.TryParse(tbPage.Text, out page))
                {
                    if (page < 1)
                    {
                        page = 1;
                    }
                    else if (page > _totalPage)
                    {
                        page = _totalPage;
                    }

                    // Only a real move updates the page and the buttons and, through
                    // ReSetPagesStatus, raises PageIndexChanged; txtPageIndex is not rewritten
                    // here.
                    if (_pageIndex != page)
                    {
                        isChangeText = false;

                        _pageIndex = page;
                        tbPage.Text = page.ToString();

                        ReSetPagesStatus();

                        isChangeText = true;
                    }
                }
                else
                {
                    tbPage.Clear();
                }
            }
        }

        private void pnlNav_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
