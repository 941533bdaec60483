using System.Drawing;
using System.Windows.Forms;
using XRite.UI.Scalable.Control;
using XRite.UI.TigerStudio.Buttons;

namespace XRite.UI.TigerStudio.Dialogs
{
    /// <summary>
    /// The scoring options dialog of a template's sheet side: its title, a line naming it, OK and
    /// Cancel.
    /// </summary>
    public class FrmScoringOptions : FrmTemplate
    {
        public FrmScoringOptions()
        {
            // The client area is 520 x 220 with 24 px margins, so the label is 472 wide and Cancel
            // ends at 376 + 120 = 496. Both buttons end at y 200, 20 px above the bottom.
            ClientSize = new Size(520, 220);
            TitleText = "Scoring Options";
            CloseVisible = true;

            ScalableLabel description = new ScalableLabel
            {
                Text = "Options for scoring the sheets printed with this template.",
                Location = new Point(24, TitleStripHeight + 24),
                Size = new Size(472, 48),
                BackColor = Color.Transparent,
                ForeColor = Color.FromArgb(64, 64, 64)
            };
            BtnActionHighlighted ok = new BtnActionHighlighted
            {
                Text = "OK",
                Location = new Point(244, 156),
                Size = new Size(120, 44),
                DialogResult = DialogResult.OK
            };
            BtnAction cancel = new BtnAction
            {
                Text = "Cancel",
                Location = new Point(376, 156),
                Size = new Size(120, 44),
                DialogResult = DialogResult.Cancel
            };
            Controls.AddRange(new System.Windows.Forms.Control[] { description, ok, cancel });
            // Enter clicks OK and Esc clicks Cancel. When the dialog is shown modally, each
            // button's DialogResult closes it with that result.
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
