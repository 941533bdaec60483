using System.Drawing;

namespace XRite.UI.TigerStudio.Buttons
{
    /// <summary>
    /// An ordinary action of a form (e.g. Cancel).
    /// </summary>
    public class BtnAction : BtnBase
    {
    }

    /// <summary>
    /// The main action of a form (e.g. Save, OK), drawn on an accent face.
    /// </summary>
    public class BtnActionHighlighted : BtnBase
    {
        protected override Color FaceColor
        {
            get { return Color.FromArgb(0, 114, 190); }
        }

        protected override Color SelectedFaceColor
        {
            get { return Color.FromArgb(0, 78, 140); }
        }
    }

    /// <summary>
    /// Chooses the gripper edge of the sheet; selected while that edge is chosen.
    /// </summary>
    public class BtnGripper : BtnBase
    {
        public BtnGripper()
        {
            Text = "Gripper";
        }
    }

    /// <summary>
    /// Chooses the tail edge of the sheet; selected while that edge is chosen.
    /// </summary>
    public class BtnTailEdge : BtnBase
    {
        public BtnTailEdge()
        {
            Text = "Tail";
        }
    }

    /// <summary>
    /// Opens the ink chooser.
    /// </summary>
    public class BtnInkPicker : BtnBase
    {
        public BtnInkPicker()
        {
            Text = "Inks";
        }
    }

    /// <summary>
    /// Opens the paper chooser.
    /// </summary>
    public class BtnPaperPicker : BtnBase
    {
        public BtnPaperPicker()
        {
            Text = "Paper";
        }
    }

    /// <summary>
    /// Opens an options dialog or runs a check (scoring options, G7 check).
    /// </summary>
    public class BtnScoringOptions : BtnBase
    {
    }
}
