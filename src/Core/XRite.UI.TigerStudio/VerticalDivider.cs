using System.Drawing;
using System.Windows.Forms;

namespace XRite.UI.TigerStudio
{
    /// <summary>
    /// A thin vertical line in the control's back colour, drawn down the middle of the control on
    /// its parent's background.
    /// </summary>
    public class VerticalDivider : System.Windows.Forms.Control
    {
        private const int LineWidth = 2;

        public VerticalDivider()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            Size = new Size(LineWidth, 100);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Parent != null ? Parent.BackColor : BackColor);
            using (Brush line = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(line, (Width - LineWidth) / 2, 0, System.Math.Min(LineWidth, Width), Height);
            }
        }
    }
}
