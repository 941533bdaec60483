using System.Drawing;
using System.Windows.Forms;

namespace XRite.UI.Scalable.Control
{
    /// <summary>
    /// A container panel that can be shown selected or not: it draws the background image of its
    /// current state over its back colour. Base of the toolkit's panels and list controls.
    /// </summary>
    public class ScalablePanel : UserControl
    {
        private Image _backGroundImageSelected;
        private Image _backGroundImageUnSelected;
        private bool _selected;

        public ScalablePanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            DoubleBuffered = true;
        }

        /// <summary>
        /// The background image shown while the panel is selected (none when null).
        /// </summary>
        public Image BackGroundImageSelected
        {
            get { return _backGroundImageSelected; }
            set
            {
                _backGroundImageSelected = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The background image shown while the panel is not selected (none when null).
        /// </summary>
        public Image BackGroundImageUnSelected
        {
            get { return _backGroundImageUnSelected; }
            set
            {
                _backGroundImageUnSelected = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Whether the panel shows its selected state.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                Invalidate();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Image image = _selected ? _backGroundImageSelected : _backGroundImageUnSelected;
            if (image != null)
            {
                e.Graphics.DrawImage(image, ClientRectangle);
            }
        }
    }
}
