using System;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore.Jobs;
using XRite.UI;
using XRite.UI.Scalable.Control;
using XRite.UI.TigerStudio.Buttons;

namespace ATSIICore.UI.ColorBars
{
    /// <summary>
    /// Chooses the sheet edge a colour bar is read at, for a press with numbered ink zones: the
    /// range of zones on top, and a gripper and a tail button below it, the chosen edge's button
    /// selected. A click on a button chooses its edge and raises its event.
    /// </summary>
    public class PnlGripperTailZoneControl : ScalablePanel
    {
        private const int Gap = 6;

        private readonly ScalableLabel _lblZones;
        private readonly BtnGripper _btnGripper;
        private readonly BtnTailEdge _btnTail;

        /// <summary>
        /// Raised after the gripper button chose the gripper edge.
        /// </summary>
        public event Action GripperButtonClicked;
        /// <summary>
        /// Raised after the tail button chose the tail edge.
        /// </summary>
        public event Action TailButtonClicked;

        public PnlGripperTailZoneControl()
        {
            _lblZones = new ScalableLabel
            {
                BackColor = Color.Transparent,
                TextAlign = ContentAlignment.MiddleCenter,
                XRiteFontStyle = EFontStyle.Bold
            };
            _btnGripper = new BtnGripper();
            _btnTail = new BtnTailEdge();
            _btnGripper.Click += (s, e) =>
            {
                SetColorbarLocation(EColorbarLocation.GripperEdge);
                GripperButtonClicked?.Invoke();
            };
            _btnTail.Click += (s, e) =>
            {
                SetColorbarLocation(EColorbarLocation.TailEdge);
                TailButtonClicked?.Invoke();
            };
            Controls.AddRange(new System.Windows.Forms.Control[] { _lblZones, _btnGripper, _btnTail });
            MaximumKey = "30";
            Size = new Size(240, 100);
        }

        /// <summary>
        /// The highest ink zone key of the press (zones are shown as 1 to this key).
        /// </summary>
        public string MaximumKey
        {
            set { _lblZones.Text = "Zones 1 - " + value; }
        }

        /// <summary>
        /// Shows the edge chosen: GripperEdge (Top) or TailEdge (Bottom); another value clears both.
        /// </summary>
        public void SetColorbarLocation(EColorbarLocation location)
        {
            _btnGripper.Selected = location == EColorbarLocation.GripperEdge;
            _btnTail.Selected = location == EColorbarLocation.TailEdge;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int labelHeight = ClientSize.Height / 3;
            int buttonWidth = (ClientSize.Width - Gap) / 2;
            int buttonHeight = Math.Max(0, ClientSize.Height - labelHeight - Gap);
            _lblZones.SetBounds(0, 0, ClientSize.Width, labelHeight);
            _btnGripper.SetBounds(0, labelHeight + Gap, buttonWidth, buttonHeight);
            _btnTail.SetBounds(buttonWidth + Gap, labelHeight + Gap, buttonWidth, buttonHeight);
        }
    }
}
