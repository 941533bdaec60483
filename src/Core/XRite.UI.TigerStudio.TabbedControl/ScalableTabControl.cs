using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using XRite.UI.Scalable.Control;

namespace XRite.UI.TigerStudio.TabbedControl
{
    /// <summary>
    /// A row of tabs over a page area: each tab shows one page control, the selected tab's page is
    /// the only one visible. Clicking a tab selects it.
    /// </summary>
    public class ScalableTabControl : ScalablePanel
    {
        private const int HeaderHeight = 40;

        private readonly List<string> _titles = new List<string>();
        private readonly List<System.Windows.Forms.Control> _pages = new List<System.Windows.Forms.Control>();
        private int _selectedTabIndex;
        private int _numberTabPages;
        private Color _activeTabColor = Color.FromArgb(242, 242, 242);
        private Color _inactiveTabColor = Color.FromArgb(196, 204, 210);

        public ScalableTabControl()
        {
            Font = XRiteFonts.Get(EFontSize.Large, EFontStyle.Bold, EFontType.Regular);
        }

        #region Properties

        /// <summary>
        /// The colour of the selected tab.
        /// </summary>
        public Color ActiveTabColor
        {
            get { return _activeTabColor; }
            set
            {
                _activeTabColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The colour of the other tabs.
        /// </summary>
        public Color InactiveTabColor
        {
            get { return _inactiveTabColor; }
            set
            {
                _inactiveTabColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The number of tab places the header is divided into; at least the number of pages.
        /// </summary>
        public int NumberTabPages
        {
            get { return Math.Max(_numberTabPages, _pages.Count); }
            set
            {
                _numberTabPages = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The index of the tab whose page is shown.
        /// </summary>
        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set
            {
                _selectedTabIndex = value;
                for (int i = 0; i < _pages.Count; i++)
                {
                    _pages[i].Visible = i == value;
                }
                Invalidate();
            }
        }

        #endregion

        /// <summary>
        /// Adds a tab with the given title showing the page.
        /// </summary>
        public void AddTabPage(string title, System.Windows.Forms.Control page)
        {
            _titles.Add(title);
            _pages.Add(page);
            page.Visible = _pages.Count - 1 == _selectedTabIndex;
            Controls.Add(page);
            PerformLayout();
            Invalidate();
        }

        #region Layout, painting and clicks

        /// <summary>
        /// Pages keep their size and sit under the header, centred across the control.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            foreach (System.Windows.Forms.Control page in _pages)
            {
                page.Location = new Point(Math.Max(0, (ClientSize.Width - page.Width) / 2), HeaderHeight);
            }
        }

        private Rectangle GetTabRectangle(int index)
        {
            int tabWidth = ClientSize.Width / Math.Max(1, NumberTabPages);
            return new Rectangle(index * tabWidth, 0, tabWidth, HeaderHeight);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < _titles.Count; i++)
            {
                Rectangle tab = GetTabRectangle(i);
                using (Brush brush = new SolidBrush(i == _selectedTabIndex ? _activeTabColor : _inactiveTabColor))
                {
                    e.Graphics.FillRectangle(brush, tab);
                }
                e.Graphics.DrawRectangle(Pens.White, tab.X, tab.Y, tab.Width - 1, tab.Height - 1);
                TextRenderer.DrawText(e.Graphics, _titles[i], Font, tab, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            for (int i = 0; i < _titles.Count; i++)
            {
                if (GetTabRectangle(i).Contains(e.Location))
                {
                    SelectedTabIndex = i;
                    return;
                }
            }
        }

        #endregion
    }
}
