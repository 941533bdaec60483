using System.Drawing;
using System.Windows.Forms;
using XRite.UI.Scalable.Control;

namespace XRite.UI.TigerStudio
{
    /// <summary>
    /// A patch of one colour in a border, or the "no colour" sign (a crossed white patch) when the
    /// swatch is empty. A selected swatch has a thicker border.
    /// </summary>
    public class ColorSwatch : ScalablePanel
    {
        private const int Inset = 3;

        private Color _color = Color.Empty;
        private Color _borderColor = Color.White;
        private bool _emptySwatch;

        /// <summary>
        /// The colour shown. Setting it makes the swatch non-empty.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                _emptySwatch = false;
                Invalidate();
            }
        }

        /// <summary>
        /// Whether the swatch shows that no colour is chosen.
        /// </summary>
        public bool EmptySwatch
        {
            get { return _emptySwatch; }
            set
            {
                _emptySwatch = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The colour of the swatch's border.
        /// </summary>
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle patch = Rectangle.Inflate(ClientRectangle, -Inset, -Inset);
            if (patch.Width <= 0 || patch.Height <= 0)
            {
                return;
            }
            Graphics g = e.Graphics;
            if (_emptySwatch)
            {
                g.FillRectangle(Brushes.White, patch);
                using (Pen cross = new Pen(Color.FromArgb(200, 40, 40), 2))
                {
                    g.DrawLine(cross, patch.Left, patch.Bottom, patch.Right, patch.Top);
                }
            }
            else if (!_color.IsEmpty)
            {
                using (Brush brush = new SolidBrush(_color))
                {
                    g.FillRectangle(brush, patch);
                }
            }
            using (Pen border = new Pen(_borderColor, Selected ? 3 : 1))
            {
                g.DrawRectangle(border, patch);
            }
        }
    }
}
