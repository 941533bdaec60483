using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using XRite.UI.Scalable.Control;

namespace XRite.UI.TigerStudio.ListBox
{
    /// <summary>
    /// A scrolling list of ListBoxItems, one per row. Clicking a row makes its item the only
    /// selected one and raises ListBoxItemClicked.
    /// </summary>
    public class ScalableListBox : ScalablePanel
    {
        private const int RowHeight = 40;
        private const int RowPadding = 10;
        private static readonly Color SelectedRowColor = Color.FromArgb(0, 114, 190);
        private static readonly Color TextColor = Color.FromArgb(64, 64, 64);
        private static readonly Color SeparatorColor = Color.FromArgb(214, 218, 222);

        private readonly List<ListBoxItem> _items = new List<ListBoxItem>();
        private readonly VScrollBar _scrollBar;

        /// <summary>
        /// Raised after a click made the clicked item the only selected one.
        /// </summary>
        public event Action<ListBoxItem> ListBoxItemClicked;

        public ScalableListBox()
        {
            // An arrow click scrolls one row.
            _scrollBar = new VScrollBar { Dock = DockStyle.Right, Visible = false, SmallChange = RowHeight };
            // OnPaint draws the rows from the scroll value, so every scroll change needs a
            // repaint.
            _scrollBar.ValueChanged += (s, e) => Invalidate();
            Controls.Add(_scrollBar);
            Font = XRiteFonts.Get(EFontSize.Large, EFontStyle.Regular, EFontType.Regular);
        }

        #region Items

        /// <summary>
        /// Adds an item at the end of the list.
        /// </summary>
        public void AddItem(ListBoxItem item)
        {
            item.Owner = this;
            _items.Add(item);
            UpdateScrollBar();
        }

        /// <summary>
        /// Removes every item.
        /// </summary>
        public void ClearItems()
        {
            foreach (ListBoxItem item in _items)
            {
                item.Owner = null;
            }
            _items.Clear();
            UpdateScrollBar();
        }

        #endregion

        #region Scrolling

        /// <summary>
        /// The scroll bar shows only while the rows are taller than the control.
        /// </summary>
        private void UpdateScrollBar()
        {
            int height = _items.Count * RowHeight;
            // At least one pixel, so a control with no height still gives a valid LargeChange.
            int page = Math.Max(1, ClientSize.Height);
            _scrollBar.Visible = height > page;
            // With Maximum = height - 1 and LargeChange = page, the largest value is height -
            // page. For example, 12 rows (480 px) in 400 px allow 0 to 80, which puts the last row
            // flush with the bottom.
            _scrollBar.Maximum = Math.Max(0, height - 1);
            _scrollBar.LargeChange = page;
            // Pulls the value back after items are removed or the control grows, so the view never
            // scrolls past the last row.
            _scrollBar.Value = Math.Min(_scrollBar.Value, MaxScrollValue);
            Invalidate();
        }

        private int MaxScrollValue
        {
            get { return Math.Max(0, _scrollBar.Maximum - _scrollBar.LargeChange + 1); }
        }

        private int ScrollOffset
        {
            // A hidden scroll bar may keep its old value, and that value is ignored then.
            get { return _scrollBar.Visible ? _scrollBar.Value : 0; }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBar();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (_scrollBar.Visible)
            {
                // One wheel notch (Delta 120) moves one row, 40 px, and a positive Delta scrolls
                // up. Deltas count only in whole notches.
                int value = _scrollBar.Value - e.Delta / 120 * RowHeight;
                _scrollBar.Value = Math.Max(0, Math.Min(MaxScrollValue, value));
            }
        }

        #endregion

        #region Clicks

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // For example, when scrolled by 80, a click at y 30 hits row (30 + 80) / 40 = 2, the
            // third item. Clicks below the last row are ignored.
            int index = (e.Y + ScrollOffset) / RowHeight;
            if (e.Button != MouseButtons.Left || index < 0 || index >= _items.Count)
            {
                return;
            }
            ListBoxItem clicked = _items[index];
            // Selection is single: every other item is cleared before the event, so handlers see
            // the new state.
            foreach (ListBoxItem item in _items)
            {
                item.Selected = item == clicked;
            }
            ListBoxItemClicked?.Invoke(clicked);
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Font markFont = XRiteFonts.Get(EFontSize.Medium, EFontStyle.Bold, EFontType.Regular);
            int width = ClientSize.Width - (_scrollBar.Visible ? _scrollBar.Width : 0);
            // Starts at the first row that reaches into view and stops once a row starts below the
            // bottom.
            int first = ScrollOffset / RowHeight;
            for (int i = first; i < _items.Count; i++)
            {
                Rectangle row = new Rectangle(0, i * RowHeight - ScrollOffset, width, RowHeight);
                if (row.Top > ClientSize.Height)
                {
                    break;
                }
                PaintRow(g, _items[i], row, markFont);
            }
        }

        private void PaintRow(Graphics g, ListBoxItem item, Rectangle row, Font markFont)
        {
            Color textColor = item.Selected ? Color.White : TextColor;
            if (item.Selected)
            {
                using (Brush brush = new SolidBrush(SelectedRowColor))
                {
                    g.FillRectangle(brush, row);
                }
            }
            using (Pen separator = new Pen(SeparatorColor))
            {
                // Bottom is exclusive, so the separator goes on the row's last pixel line.
                g.DrawLine(separator, row.Left, row.Bottom - 1, row.Right, row.Bottom - 1);
            }

            int left = row.Left + RowPadding;
            // An empty color means no swatch. The swatch is 28 px square with 6 px above and
            // below, centred in the 40 px row.
            if (!item.SwatchColor.IsEmpty)
            {
                Rectangle swatch = new Rectangle(left, row.Top + 6, RowHeight - 12, RowHeight - 12);
                using (Brush brush = new SolidBrush(item.SwatchColor))
                {
                    g.FillRectangle(brush, swatch);
                }
                g.DrawRectangle(Pens.DimGray, swatch);
                left = swatch.Right + RowPadding;
            }

            int right = row.Right - RowPadding;
            // Marks are placed from the right: "G7 dynamic" at the edge and "G7" to its left. The
            // name gets the width that remains, never below zero, and is cut with an ellipsis.
            right = PaintMark(g, item.DynamicG7Compatible, "G7 dynamic", markFont, row, right, textColor);
            right = PaintMark(g, item.G7Compatible, "G7", markFont, row, right, textColor);

            Rectangle textArea = new Rectangle(left, row.Top, Math.Max(0, right - left), RowHeight);
            TextRenderer.DrawText(g, item.Name, Font, textArea, textColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        /// <summary>
        /// Draws a framed mark ending at right when shown; returns where the next mark ends.
        /// </summary>
        private static int PaintMark(Graphics g, bool shown, string mark, Font font, Rectangle row, int right, Color color)
        {
            if (!shown)
            {
                return right;
            }
            Size size = TextRenderer.MeasureText(mark, font);
            // The frame pads the text by 6 px in width and 4 px in height and is centred
            // vertically in the row.
            Rectangle box = new Rectangle(right - size.Width - 6, row.Top + (RowHeight - size.Height - 4) / 2, size.Width + 6, size.Height + 4);
            using (Pen pen = new Pen(color))
            {
                g.DrawRectangle(pen, box);
            }
            TextRenderer.DrawText(g, mark, font, box, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            // Leaves a 6 px gap before the next mark.
            return box.Left - 6;
        }

        #endregion
    }
}
