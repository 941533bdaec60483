using System.Drawing;
using System.Windows.Forms;

namespace XRite.UI.TigerStudio
{
    /// <summary>
    /// A place for a logo whose art is not shipped: it draws only a faint outline where no Image
    /// is set.
    /// </summary>
    public abstract class LogoPlaceholder : PictureBox
    {
        private Color _transparentColor = Color.Empty;

        protected LogoPlaceholder()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// The colour of the logo's art that is drawn transparent.
        /// </summary>
        public Color TransparentColor
        {
            get { return _transparentColor; }
            set
            {
                _transparentColor = value;
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (Image == null)
            {
                using (Pen outline = new Pen(Color.FromArgb(150, 150, 150)) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
                {
                    pe.Graphics.DrawRectangle(outline, 0, 0, Width - 1, Height - 1);
                }
            }
        }
    }

    /// <summary>
    /// The mark shown when a template uses the XRGA calibration space (placeholder: no art).
    /// </summary>
    public class XRGALogo : LogoPlaceholder
    {
    }

    /// <summary>
    /// The small mark shown when a template uses PantoneLIVE colours (placeholder: no art).
    /// </summary>
    public class PantoneLiveLogoVSmall : LogoPlaceholder
    {
    }
}
