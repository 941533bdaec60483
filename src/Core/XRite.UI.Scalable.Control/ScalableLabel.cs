using System.Drawing;
using System.Windows.Forms;

namespace XRite.UI.Scalable.Control
{
    /// <summary>
    /// A label in one of the toolkit's fonts, with an optional one-pixel border.
    /// </summary>
    public class ScalableLabel : Label
    {
        private Color _borderColor = Color.Black;
        private bool _paintBorder;
        private EFontSize _fontSize = EFontSize.Large;
        private EFontStyle _fontStyle = EFontStyle.Regular;
        private EFontType _fontType = EFontType.Regular;

        public ScalableLabel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            ApplyXRiteFont();
        }

        #region Border

        /// <summary>
        /// The colour of the border drawn when PaintBorder is set.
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

        /// <summary>
        /// Whether a border is drawn around the label.
        /// </summary>
        public bool PaintBorder
        {
            get { return _paintBorder; }
            set
            {
                _paintBorder = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_paintBorder)
            {
                using (Pen pen = new Pen(_borderColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }

        #endregion

        #region Font

        /// <summary>
        /// The size of the label's font.
        /// </summary>
        public EFontSize XRiteFontSize
        {
            get { return _fontSize; }
            set
            {
                _fontSize = value;
                ApplyXRiteFont();
            }
        }

        /// <summary>
        /// The weight of the label's font.
        /// </summary>
        public EFontStyle XRiteFontStyle
        {
            get { return _fontStyle; }
            set
            {
                _fontStyle = value;
                ApplyXRiteFont();
            }
        }

        /// <summary>
        /// The typeface of the label's font.
        /// </summary>
        public EFontType XRiteFontType
        {
            get { return _fontType; }
            set
            {
                _fontType = value;
                ApplyXRiteFont();
            }
        }

        private void ApplyXRiteFont()
        {
            Font = XRiteFonts.Get(_fontSize, _fontStyle, _fontType);
        }

        #endregion
    }
}
